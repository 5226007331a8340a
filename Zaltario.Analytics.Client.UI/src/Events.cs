/*
 * Connection event delegates and status values; disconnect handlers answer through an out retry
 * flag.
 */
namespace Zaltario.Analytics.Client.UI
{
    public delegate void ConnectedEventHandler();

    public enum ConnectionStatus
    {
        Connected,
        Disconnected
    }

    public delegate void DisconnectedEventHandler(out bool retry);
}
