/*
 * Parameterless void callback type; its subscribers receive no arguments at all.
 */
namespace Zaltario.Fly.Client.UI
{
    public delegate void WaitingForEthernetStartedEventHandler();
}
