/*
 * Four possible origins of an incoming intent, including NONE.
 */
namespace Zaltario.Analytics.Client.AndroidGui.Zxing
{
    internal enum IntentSource
    {
        NATIVE_APP_INTENT,
        PRODUCT_SEARCH_LINK,
        ZXING_LINK,
        NONE
    }
}
