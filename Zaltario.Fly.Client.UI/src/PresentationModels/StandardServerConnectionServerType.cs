/*
 * Primary or secondary server choice; Primary equals zero and is the default.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum StandardServerConnectionServerType
    {
        Primary,
        Secondary
    }
}
