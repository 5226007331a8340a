// Stand-in for the UniPos helper SDK binding (Com.X2dsoft.Uniposhelper), which starts the UniPos
// payment app on a Sunmi device. Only the members the Fly app calls. No payment app runs here:
// StartPayment records the request it was given, and the answer comes back, as on a device,
// through the activity result the host hands to UniPosPaymentManager.FinishPayment.
using Android.Content;

namespace Com.X2dsoft.Uniposhelper
{
    public enum CurrencyHelper
    {
        Rsd = 941
    }

    public class UniPosPaymentRequest
    {
        public double Amount { get; set; }
        public CurrencyHelper Currency { get; set; }
        public string TransactionId { get; set; }
        public string Pin { get; set; }
    }

    public static class UniPosHelper
    {
        public static UniPosPaymentRequest LastPayment { get; private set; }

        public static void StartPayment(Context context, double amount, CurrencyHelper currency, string transactionId, bool refund, double cashback,
            string pin, string password, bool printSlip, bool printMerchantSlip, bool showResult, bool showReceipt, bool askForTip, bool returnReceipt, int timeoutMinutes, bool manualEntry)
        {
            LastPayment = new UniPosPaymentRequest { Amount = amount, Currency = currency, TransactionId = transactionId, Pin = pin };
        }
    }
}
