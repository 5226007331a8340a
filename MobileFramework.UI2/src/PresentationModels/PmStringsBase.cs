/*
 * Resolves string ids to text through a host-supplied ResolveStringRequested handler. With no
 * handler attached, the indexer logs the id and returns "#error" instead of throwing.
 */
namespace MobileFramework.UI2.PresentationModels
{
    public class PmStringsBase<TStringId> where TStringId : struct
    {
        public delegate string ResolveStringRequestedEventHandler(TStringId s);

        public event ResolveStringRequestedEventHandler ResolveStringRequested;
        string TAG;

        protected PmStringsBase()
        {
            TAG = GetType().Name;
        }

        public string this[TStringId s]
        {
            get
            {
                if (ResolveStringRequested != null)
                {
                    return ResolveStringRequested(s);
                }
                else
                {
                    PmLogger.Default.Log(TAG, string.Format("ResolveString; Unresolved string: {0}", s));
                    return "#error";
                }
            }
        }
    }
}
