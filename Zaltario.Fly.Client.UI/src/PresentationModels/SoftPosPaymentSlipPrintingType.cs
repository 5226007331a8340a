/*
 * Slip printing choice: none, both copies, or only the merchant's or customer's copy.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public enum SoftPosPaymentSlipPrintingType
    {
        None,
        Both,
        MerchantOnly,
        CustomerOnly
    }
}
