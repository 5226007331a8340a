/*
 * Runs a given action via Invoke; presentation models send UI updates through it.
 */
using System;

namespace MobileFramework.UI
{
    public interface IUIThreadDispatcher
    {
        void Invoke(Action action);
    }
}
