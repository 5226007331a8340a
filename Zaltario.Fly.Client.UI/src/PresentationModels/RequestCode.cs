/*
 * Request codes numbered implicitly, from OrderEntry as 0 to ProcessPayment as 4.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum RequestCode
    {
        OrderEntry,
        ReadBarcode,
        Regions,
        Login,
        ProcessPayment
    }
}
