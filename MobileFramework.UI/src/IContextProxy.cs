/*
 * Exposes a context object, a tag and a dispatcher for UI-thread work.
 */
namespace MobileFramework.UI
{
    public interface IContextProxy
    {
        object Context { get; }
        object Tag { get; }
        IUIThreadDispatcher Dispatcher { get; }
    }
}
