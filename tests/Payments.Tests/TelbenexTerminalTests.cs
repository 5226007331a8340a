using System.Collections.Generic;
using Android.App;
using Android.Content;
using PL.Telbenex.Smartsdk;
using PL.Telbenex.Smartsdk.Data;
using Stubs.Devices;
using Xunit;

namespace Payments.Tests
{
	/// <summary>001's calls as an app makes them: the Telbenex payment app answers through OnActivityResult.</summary>
	public class TelbenexTerminalTests
	{
		class CallerActivity : Activity, IOnPOSInfoListener
		{
			public readonly List<(int Request, int Result, Intent Data)> Results = new List<(int, int, Intent)> ();
			public POSInfo Info;

			protected override void OnActivityResult (int requestCode, Result resultCode, Intent data) => Results.Add ((requestCode, (int) resultCode, data));
			public void OnReceive (POSInfo info) => Info = info;
		}

		static Payment NewPayment (double amount, Currency currency) => (Payment) Payment.InvokeBuilder ().ProductAmount (new Java.Lang.Double (amount)).Currency (currency).Build ();

		public TelbenexTerminalTests () => TelbenexTerminal.Install ();

		[Fact]
		public void PaymentIsApprovedAndItsVoidFindsIt ()
		{
			var activity = new CallerActivity ();

			API.OpenPaymentActivity (activity, NewPayment (12.34, Currency.Rsd), 7);
			var paid = activity.Results [0];
			var voidTr = (Void) Void.InvokeBuilder ().AuthCode (paid.Data.GetStringExtra (Util.IntentVoidAuthCode))
				.STAN (paid.Data.GetIntExtra (Util.IntentVoidStan, 0)).DateTime (paid.Data.GetStringExtra (Util.IntentVoidDateTime)).Build ();
			API.OpenVoidActivity (activity, voidTr, 8, true);
			API.OpenVoidActivity (activity, voidTr, 9, true);

			Assert.Equal (7, paid.Request);
			Assert.Equal (TransactionProcessingResult.TransactionSuccess, paid.Result);
			Assert.Equal (12.34, paid.Data.GetDoubleExtra (Util.IntentTransactionAmount, 0));
			Assert.Equal ("RSD", paid.Data.GetStringExtra (Util.IntentTransactionCurrency));
			Assert.Equal ((8, TransactionProcessingResult.TransactionSuccess), (activity.Results [1].Request, activity.Results [1].Result));
			Assert.Equal (12.34, activity.Results [1].Data.GetDoubleExtra (Util.IntentTransactionAmount, 0));
			Assert.Equal (TransactionProcessingResult.NoDataFound, activity.Results [2].Result);
		}

		[Fact]
		public void DeclinedCardAndForeignCurrencyAreRefused ()
		{
			var activity = new CallerActivity ();
			TelbenexTerminal.DeclineNext = true;

			API.OpenPaymentActivity (activity, NewPayment (5, Currency.Rsd), 1);
			API.OpenPaymentActivity (activity, NewPayment (5, Currency.Eur), 2);

			Assert.Equal (TransactionProcessingResult.TransactionDeclined, activity.Results [0].Result);
			Assert.Null (activity.Results [0].Data.GetStringExtra (Util.IntentVoidAuthCode));
			Assert.Equal (TransactionProcessingResult.InvalidCurrency, activity.Results [1].Result);
		}

		/// <summary>A preauthorization started through its intent is completed for less; once completed it can't be cancelled.</summary>
		[Fact]
		public void PreauthorizationIsCompletedOnce ()
		{
			var activity = new CallerActivity ();

			activity.StartActivityForResult (Intents.GetPreauthorizationIntent (
				(Preauthorization) Preauthorization.InvokeBuilder ().ProductAmount (new Java.Lang.Double (50)).Currency (Currency.Rsd).Build (), true), 1);
			string code = activity.Results [0].Data.GetStringExtra (Util.IntentTransferPreauthCode);
			activity.StartActivityForResult (Intents.GetPreauthorizationCompletionIntent (
				(PreauthorizationCompletion) PreauthorizationCompletion.InvokeBuilder ().PreauthorizationCode (code).ProductAmount (new Java.Lang.Double (45)).Build (), true), 2);
			activity.StartActivityForResult (Intents.GetPreauthorizationCancellationIntent (
				(PreauthorizationCancellation) PreauthorizationCancellation.InvokeBuilder ().PreauthorizationCode (code).Build (), true), 3);

			Assert.Equal (new [] { TransactionProcessingResult.TransactionSuccess, TransactionProcessingResult.TransactionSuccess, TransactionProcessingResult.NoDataFound },
				activity.Results.ConvertAll (result => result.Result));
			Assert.Equal (45, activity.Results [1].Data.GetDoubleExtra (Util.IntentTransactionAmount, 0));
		}

		/// <summary>The terminal's POS info reaches the app's own listener.</summary>
		[Fact]
		public void PosInfoReachesTheListener ()
		{
			var activity = new CallerActivity ();

			API.RegisterPOSInfo (activity, activity);

			Assert.Equal (TelbenexTerminal.Tid, activity.Info.TID);
			Assert.Equal ("941", activity.Info.CurrencyCode);
			Assert.Equal (TelbenexTerminal.MerchantName, activity.Info.MerchantData.MerchantName);
		}
	}
}
