/*
 * Parameterless void callback type; it passes no arguments to its subscribers.
 */
namespace Zaltario.Fly.Client.UI
{
    public delegate void WaitingForEthernetFinishedEventHandler();
}
