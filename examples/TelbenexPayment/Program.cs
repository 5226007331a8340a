// The caller's part of 001 (the Telbenex SmartSDK), which no app of the project calls: an app whose activity
// reads the terminal's POS info, takes a card payment for an amount in the terminal's currency and, when asked,
// voids it. It runs on the Android stand-in's host against the Telbenex terminal stand-in
// (stubs/TelbenexTerminal), installed as a device would have it.
//   dotnet run --project examples/TelbenexPayment -- 12.34 [void]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.StandIn;
using PL.Telbenex.Smartsdk;
using PL.Telbenex.Smartsdk.Data;

namespace TelbenexPayment
{
	class PaymentActivity : Activity, IOnPOSInfoListener
	{
		const int PaymentRequest = 1, VoidRequest = 2;
		public static double Amount;
		public static bool VoidAfter;
		Currency currency;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			API.RegisterPOSInfo (this, this);
			var payment = (Payment) Payment.InvokeBuilder ().ProductAmount (new Java.Lang.Double (Amount)).Currency (currency).Build ();
			API.OpenPaymentActivity (this, payment, PaymentRequest);
		}

		public void OnReceive (POSInfo info)
		{
			Console.WriteLine ($"Terminal {info.TID}, merchant {info.MerchantData.MerchantName} ({info.MerchantData.MerchantID}), currency {info.CurrencyName}");
			currency = Currency.ValueOf (info.CurrencyName);
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			string result = typeof (TransactionProcessingResult).GetFields ().First (field => field.IsLiteral && (int) field.GetValue (null) == (int) resultCode).Name;
			bool approved = (int) resultCode == TransactionProcessingResult.TransactionSuccess;
			Console.WriteLine ($"{(requestCode == PaymentRequest ? "Payment" : "Void")}: {result}, {data.GetDoubleExtra (Util.IntentTransactionAmount, 0):0.00} {data.GetStringExtra (Util.IntentTransactionCurrency)}"
				+ (approved ? $", STAN {data.GetIntExtra (Util.IntentVoidStan, 0)}, authorization {data.GetStringExtra (Util.IntentVoidAuthCode)}" : ""));
			if (requestCode == PaymentRequest && approved && VoidAfter) {
				var voidTr = (PL.Telbenex.Smartsdk.Void) PL.Telbenex.Smartsdk.Void.InvokeBuilder ().AuthCode (data.GetStringExtra (Util.IntentVoidAuthCode))
					.STAN (data.GetIntExtra (Util.IntentVoidStan, 0)).DateTime (data.GetStringExtra (Util.IntentVoidDateTime)).Build ();
				API.OpenVoidActivity (this, voidTr, VoidRequest, true);
			} else
				Finish ();
		}
	}

	static class Program
	{
		static int Main (string [] args)
		{
			if (args.Length < 1 || !double.TryParse (args [0], NumberStyles.Float, CultureInfo.InvariantCulture, out PaymentActivity.Amount)) {
				Console.Error.WriteLine ("usage: TelbenexPayment <amount> [void]");
				return 2;
			}
			PaymentActivity.VoidAfter = args.Contains ("void");
			Stubs.Devices.TelbenexTerminal.Install ();
			Host.Start (typeof (Application), typeof (PaymentActivity), Path.Combine (Path.GetTempPath (), "TelbenexPayment"));
			Host.WaitFor (() => Host.Ended);
			return Host.Crash == null ? 0 : 1;
		}
	}
}
