// Stand-in for the UniPos helper SDK binding (Com.X2dsoft.Uniposhelper), which starts the UniPos
// payment app on a Sunmi device, and for that app. Only the members the Fly app calls. StartPayment
// starts the UniPos app for a result from the activity it is given; the app stand-in (UniPosApp,
// installed among the Android stand-in's apps) answers for the amount it was sent, and its answer comes
// back, as on a device, through that activity's OnActivityResult, which hands it to
// UniPosPaymentManager.FinishPayment. A card is approved unless a test asks for the next one to be declined.
using Android.App;
using Android.Content;
using Android.StandIn;

namespace Com.X2dsoft.Uniposhelper
{
    public enum CurrencyHelper
    {
        Rsd = 941
    }

    public static class UniPosHelper
    {
        public const string PaymentApp = "com.x2dsoft.unipos";
        public const int RequestCode = 0x554e;

        public static void StartPayment(Context context, double amount, CurrencyHelper currency, string transactionId, bool refund, double cashback,
            string pin, string password, bool printSlip, bool printMerchantSlip, bool showResult, bool showReceipt, bool askForTip, bool returnReceipt, int timeoutMinutes, bool manualEntry)
        {
            var intent = new Intent().SetClassName(PaymentApp, PaymentApp + ".PaymentActivity")
                .PutExtra("amount", amount).PutExtra("currency", (int)currency).PutExtra("transaction_id", transactionId).PutExtra("refund", refund);
            ((Activity)context).StartActivityForResult(intent, RequestCode);
        }
    }
}

namespace Stubs.Devices
{
    /// <summary>The UniPos payment app: status 0 with transaction_approved for an approved card, 0 without it for
    /// a declined one, 3 (rejected) for an amount that is not above zero.</summary>
    public static class UniPosApp
    {
        /// <summary>Set by a test: the next card presented is declined by its issuer.</summary>
        public static bool DeclineNext { get; set; }

        public static void Install() => Apps.Install(Com.X2dsoft.Uniposhelper.UniPosHelper.PaymentApp, Pay);

        static Instrumentation.ActivityResult Pay(Intent request)
        {
            double amount = request.GetDoubleExtra("amount", 0);
            bool approved = amount > 0 && !DeclineNext;
            DeclineNext = false;
            var answer = new Intent().PutExtra("status", amount > 0 ? 0 : 3).PutExtra("transaction_approved", approved)
                .PutExtra("response_code", approved ? "00" : "05").PutExtra("status_text", approved ? "Approved" : amount > 0 ? "Declined" : "Invalid amount")
                .PutExtra("transaction_id", request.GetStringExtra("transaction_id"));
            return new Instrumentation.ActivityResult(Result.Ok, answer);
        }
    }
}
