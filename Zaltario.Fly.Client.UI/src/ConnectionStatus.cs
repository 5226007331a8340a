/*
 * Two-state connection flag; Connected is declared first, so it equals zero and is the default
 * value.
 */
namespace Zaltario.Fly.Client.UI
{
    public enum ConnectionStatus
    {
        Connected,
        Disconnected
    }
}
