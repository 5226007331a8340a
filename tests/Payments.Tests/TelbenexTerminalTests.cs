/*
 * Calls the Telbenex SDK's API and intents from the shared Screen activity against the installed
 * TelbenexTerminal stub, then checks what comes back through OnActivityResult. Each test instance
 * installs the stub and points Screen.Answered at its own results list. Answer starts a call on
 * the host's main thread and waits for the next entry. Tests chain calls, building each request
 * from extras of an earlier answer.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.StandIn;
using PL.Telbenex.Smartsdk;
using PL.Telbenex.Smartsdk.Data;
using Stubs.Devices;
using Xunit;
using Void = PL.Telbenex.Smartsdk.Void;

namespace Payments.Tests
{
	/// <summary>001's calls as an app on the host makes them: the Telbenex payment app answers through OnActivityResult.</summary>
	public class TelbenexTerminalTests
	{
		/// <summary>
		/// Filled by Answered; Answer reads it only inside Host.Run.
		/// </summary>
		readonly List<(int Request, int Result, Intent Data)> results = new List<(int, int, Intent)> ();
		readonly Screen activity = Screen.Current;

		public TelbenexTerminalTests ()
		{
			TelbenexTerminal.Install ();
			// Screen is one shared activity, so each test instance replaces Answered to send the
			// answers to its own list.
			activity.Answered = (request, result, data) => results.Add ((request, (int) result, data));
		}

		static Payment NewPayment (double amount, Currency currency) => (Payment) Payment.InvokeBuilder ().ProductAmount (new Java.Lang.Double (amount)).Currency (currency).Build ();

		/// <summary>Runs <paramref name="start"/> on the main thread, as the activity does, and waits for its answer.</summary>
		(int Request, int Result, Intent Data) Answer (Action start)
		{
			// The count is read in the same main-thread run that starts the call, so the answer
			// lands at that index: with two earlier answers, count is 2 and the new one is
			// results[2].
			int count = Host.Run (() => { start (); return results.Count; });
			Assert.True (Host.WaitFor (() => results.Count > count));
			return Host.Run (() => results [count]);
		}

		[Fact]
		public void PaymentIsApprovedAndItsVoidFindsIt ()
		{
			var paid = Answer (() => API.OpenPaymentActivity (activity, NewPayment (12.34, Currency.Rsd), 7));
			// The void names the payment by the auth code, STAN and date time it came back with; 0
			// is what GetIntExtra gives if the STAN extra is absent.
			var voidTr = (Void) Void.InvokeBuilder ().AuthCode (paid.Data.GetStringExtra (Util.IntentVoidAuthCode))
				.STAN (paid.Data.GetIntExtra (Util.IntentVoidStan, 0)).DateTime (paid.Data.GetStringExtra (Util.IntentVoidDateTime)).Build ();
			var voided = Answer (() => API.OpenVoidActivity (activity, voidTr, 8, true));
			var again = Answer (() => API.OpenVoidActivity (activity, voidTr, 9, true));

			Assert.Equal (7, paid.Request);
			Assert.Equal (TransactionProcessingResult.TransactionSuccess, paid.Result);
			Assert.Equal (12.34, paid.Data.GetDoubleExtra (Util.IntentTransactionAmount, 0));
			Assert.Equal ("RSD", paid.Data.GetStringExtra (Util.IntentTransactionCurrency));
			Assert.Equal ((8, TransactionProcessingResult.TransactionSuccess), (voided.Request, voided.Result));
			Assert.Equal (12.34, voided.Data.GetDoubleExtra (Util.IntentTransactionAmount, 0));
			Assert.Equal (TransactionProcessingResult.NoDataFound, again.Result);
		}

		[Fact]
		public void DeclinedCardAndForeignCurrencyAreRefused ()
		{
			// Set before the first payment only; the second, in another currency, is expected to
			// be refused as InvalidCurrency rather than declined.
			TelbenexTerminal.DeclineNext = true;

			var declined = Answer (() => API.OpenPaymentActivity (activity, NewPayment (5, Currency.Rsd), 1));
			var foreign = Answer (() => API.OpenPaymentActivity (activity, NewPayment (5, Currency.Eur), 2));

			Assert.Equal (TransactionProcessingResult.TransactionDeclined, declined.Result);
			Assert.Null (declined.Data.GetStringExtra (Util.IntentVoidAuthCode));
			Assert.Equal (TransactionProcessingResult.InvalidCurrency, foreign.Result);
		}

		/// <summary>A preauthorization started through its intent is completed for less; once completed it can't be cancelled.</summary>
		[Fact]
		public void PreauthorizationIsCompletedOnce ()
		{
			var held = Answer (() => activity.StartActivityForResult (Intents.GetPreauthorizationIntent (
				(Preauthorization) Preauthorization.InvokeBuilder ().ProductAmount (new Java.Lang.Double (50)).Currency (Currency.Rsd).Build (), true), 1));
			string code = held.Data.GetStringExtra (Util.IntentTransferPreauthCode);
			// The completion carries the code from the preauthorization's answer and 45 of the 50
			// held; a cancellation with the same code afterwards is expected to find nothing.
			var completed = Answer (() => activity.StartActivityForResult (Intents.GetPreauthorizationCompletionIntent (
				(PreauthorizationCompletion) PreauthorizationCompletion.InvokeBuilder ().PreauthorizationCode (code).ProductAmount (new Java.Lang.Double (45)).Build (), true), 2));
			var cancelled = Answer (() => activity.StartActivityForResult (Intents.GetPreauthorizationCancellationIntent (
				(PreauthorizationCancellation) PreauthorizationCancellation.InvokeBuilder ().PreauthorizationCode (code).Build (), true), 3));

			Assert.Equal (new [] { TransactionProcessingResult.TransactionSuccess, TransactionProcessingResult.TransactionSuccess, TransactionProcessingResult.NoDataFound },
				new [] { held.Result, completed.Result, cancelled.Result });
			Assert.Equal (45, completed.Data.GetDoubleExtra (Util.IntentTransactionAmount, 0));
		}

		/// <summary>The terminal's POS info reaches the app's own listener.</summary>
		[Fact]
		public void PosInfoReachesTheListener ()
		{
			// The assertions follow the call directly, so the stub is expected to call OnReceive
			// before RegisterPOSInfo returns.
			API.RegisterPOSInfo (activity, activity);

			Assert.Equal (TelbenexTerminal.Tid, activity.Info.TID);
			Assert.Equal ("941", activity.Info.CurrencyCode);
			Assert.Equal (TelbenexTerminal.MerchantName, activity.Info.MerchantData.MerchantName);
		}
	}
}
