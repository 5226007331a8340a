/*
 * Screen identifiers numbered implicitly, so GlobalPreferences is zero and also the default.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum ActivityId
    {
        GlobalPreferences,
        CaptureBarcode,
        OrderEntry,
        Regions,
        Login,
        Pairing,
        CashRegisterStatus
    }
}
