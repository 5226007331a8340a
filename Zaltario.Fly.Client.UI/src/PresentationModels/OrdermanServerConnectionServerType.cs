/*
 * Server link type, Ethernet or Radio; Ethernet equals zero and is the default.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum OrdermanServerConnectionServerType
    {
        Ethernet,
        Radio
    }
}
