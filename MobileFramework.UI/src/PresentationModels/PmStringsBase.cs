/*
 * Maps value-type string identifiers to text by asking the handler subscribed to
 * ResolveStringRequested; with no subscriber, the indexer logs the miss and returns a fixed
 * marker.
 */
namespace MobileFramework.UI.PresentationModels
{
    public class PmStringsBase<TStringId> where TStringId : struct
    {
        public event ResolveStringRequestedEventHandler ResolveStringRequested;

        public delegate string ResolveStringRequestedEventHandler(TStringId s);

        private string TAG;

        protected PmStringsBase()
        {
            TAG = GetType().Name;
        }

        public string this[TStringId s]
        {
            get
            {
                // With several subscribers, only the last handler's return value is used.
                if (ResolveStringRequested != null)
                {
                    return ResolveStringRequested(s);
                }

                PmLogger.Default.Log(TAG, string.Format("ResolveString; Unresolved string: {0}", s));

                return "#error";
            }
        }
    }
}
