/*
 * Callback type whose out parameter lets each handler report back whether a retry is wanted.
 */
namespace Zaltario.Fly.Client.UI
{
    /// <summary>
    /// Each handler must assign retry before returning; when several are subscribed, the invoker
    /// sees only the last handler's value.
    /// </summary>
    public delegate void DisconnectedEventHandler(out bool retry);
}
