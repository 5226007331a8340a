/*
 * Parameterless void callback type; subscribers get no data about the event beyond its occurrence.
 */
namespace Zaltario.Fly.Client.UI
{
    public delegate void ConnectedEventHandler();
}
