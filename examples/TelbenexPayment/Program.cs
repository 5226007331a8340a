// The caller's part of 001 (the Telbenex SmartSDK), which no app of the project calls: an activity reads the
// terminal's POS info, takes a card payment for an amount in the terminal's currency and, when asked, voids it.
// It runs against the Telbenex terminal stand-in (stubs/TelbenexTerminal), installed as a device would have it.
//   dotnet run --project examples/TelbenexPayment -- 12.34 [void]
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using PL.Telbenex.Smartsdk;
using PL.Telbenex.Smartsdk.Data;

namespace TelbenexPayment
{
	class PaymentActivity : Activity, IOnPOSInfoListener
	{
		const int PaymentRequest = 1, VoidRequest = 2;
		Currency currency;

		public void Pay (double amount, bool voidAfter)
		{
			API.RegisterPOSInfo (this, this);
			var payment = (Payment) Payment.InvokeBuilder ().ProductAmount (new Java.Lang.Double (amount)).Currency (currency).Build ();
			API.OpenPaymentActivity (this, payment, PaymentRequest);
			if (voidAfter && LastPayment != null) {
				var voidTr = (PL.Telbenex.Smartsdk.Void) PL.Telbenex.Smartsdk.Void.InvokeBuilder ().AuthCode (LastPayment.GetStringExtra (Util.IntentVoidAuthCode))
					.STAN (LastPayment.GetIntExtra (Util.IntentVoidStan, 0)).DateTime (LastPayment.GetStringExtra (Util.IntentVoidDateTime)).Build ();
				API.OpenVoidActivity (this, voidTr, VoidRequest, true);
			}
		}

		public Intent LastPayment { get; private set; }

		public void OnReceive (POSInfo info)
		{
			Console.WriteLine ($"Terminal {info.TID}, merchant {info.MerchantData.MerchantName} ({info.MerchantData.MerchantID}), currency {info.CurrencyName}");
			currency = Currency.ValueOf (info.CurrencyName);
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			string result = typeof (TransactionProcessingResult).GetFields ().First (field => field.IsLiteral && (int) field.GetValue (null) == (int) resultCode).Name;
			Console.WriteLine ($"{(requestCode == PaymentRequest ? "Payment" : "Void")}: {result}, {data.GetDoubleExtra (Util.IntentTransactionAmount, 0):0.00} {data.GetStringExtra (Util.IntentTransactionCurrency)}"
				+ ((int) resultCode == TransactionProcessingResult.TransactionSuccess
					? $", STAN {data.GetIntExtra (Util.IntentVoidStan, 0)}, authorization {data.GetStringExtra (Util.IntentVoidAuthCode)}" : ""));
			if (requestCode == PaymentRequest && (int) resultCode == TransactionProcessingResult.TransactionSuccess)
				LastPayment = data;
		}
	}

	static class Program
	{
		static int Main (string [] args)
		{
			if (args.Length < 1 || !double.TryParse (args [0], NumberStyles.Float, CultureInfo.InvariantCulture, out double amount)) {
				Console.Error.WriteLine ("usage: TelbenexPayment <amount> [void]");
				return 2;
			}
			Stubs.Devices.TelbenexTerminal.Install ();
			new PaymentActivity ().Pay (amount, args.Contains ("void"));
			return 0;
		}
	}
}
