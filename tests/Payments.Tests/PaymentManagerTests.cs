using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using FlyUI.Tests;
using MobileFramework.UI;
using Stubs.Devices;
using Xunit;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Types;

namespace Payments.Tests
{
	/// <summary>
	/// A table's receipt paid by card on each terminal, as PmIssueReceipt asks PmApplication's PaymentManager
	/// for it (the manager the device's maker and model pick), against a fresh Fly server stand-in: the first
	/// card is declined and leaves the receipt unpaid with the app's message; Retry pays it. The SoftPOS
	/// payment is kept in the device's database and its slip printed.
	/// </summary>
	[Collection ("Fly app")]
	public class PaymentManagerTests
	{
		readonly FlyApp _App;

		/// <summary>The order entry screen's part (004 in the field): the screen is the activity the payment
		/// managers are handed, the SoftPOS app is launched from it, and what a payment app hands back to it
		/// goes to the payment manager.</summary>
		class ScreenContext : IContextProxy, IUIThreadDispatcher
		{
			public object Context => Screen.Current;
			public object Tag => Screen.Current;
			public IUIThreadDispatcher Dispatcher => this;

			public void Invoke (Action action)
			{
				lock (this)
					action ();
			}
		}

		public PaymentManagerTests (FlyApp app)
		{
			_App = app;
			_App.UseNewServer ();
			Screen.Current.Answered = (request, result, data) => PmApplication.Default.PaymentManager.FinishPayment (new Instrumentation.ActivityResult (result, data));
			PmApplication.Default.StartActivityForResultWithLaunchIntentRequested -= Launch;
			PmApplication.Default.StartActivityForResultWithLaunchIntentRequested += Launch;
			PmPreferences.Default.ShouldRequestPaymentFromSoftPos = true;
		}

		static void Launch (object context, object launcher, string targetPackageName, string className, string extraName, string extraValue)
		{
			((Activity) launcher).StartActivityForResult (new Intent ().SetClassName (targetPackageName, className).PutExtra (extraName, extraValue), (int) RequestCode.ProcessPayment);
		}

		/// <summary>The device the app runs on: PmApplication picks its payment manager from it once.</summary>
		static void Device (string manufacturer, string model)
		{
			Build.Manufacturer = manufacturer;
			Build.Model = model;
			typeof (PmApplication).GetField ("_PaymentManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (PmApplication.Default, null);
		}

		static (double Cash, double Card) Totals ()
		{
			var status = new PmCashRegisterStatus (new TestContext ());
			status.Start ();
			FlyApp.WaitFor (() => status.IsLoaded, "the cash register report");
			var user = status.Users.SingleOrDefault (u => u.Status.UserId == 1)?.Status;
			return (user?.Cash ?? 0, user?.Card ?? 0);
		}

		static double CardTotal () => Totals ().Card;

		/// <summary>Table 1's order entry on the screen, two espressos (1.80 each) sold, the receipt's payment types shown.</summary>
		PmOrderEntry ReceiptForTwoEspressos (Action closed)
		{
			new OrderManager ().TableOrder (new TestContext (), 1, "T1");
			var orderEntry = new PmOrderEntry (new ScreenContext (), _App.LastExtras);
			orderEntry.Start ();
			FlyApp.WaitFor (() => orderEntry.IsLoaded, "the earlier orders");
			orderEntry.CloseRequested += s => closed ();
			orderEntry.Orders.CurrentOrder.SellItem (1, 2);
			orderEntry.IssueReceiptClick ();
			orderEntry.IssueReceipt.RequestClose += () => { };
			return orderEntry;
		}

		static int PaymentType (PmOrderEntry orderEntry, PaymentTypeEnum type) => orderEntry.IssueReceipt.GetAvailablePaymentTypes ().FindIndex (p => p.Key == type);

		void DeclinedThenPaidByCard (Action declineNextCard)
		{
			double cardBefore = CardTotal ();
			bool closed = false;
			var orderEntry = ReceiptForTwoEspressos (() => closed = true);
			declineNextCard ();

			orderEntry.IssueReceipt.ItemClick (PaymentType (orderEntry, PaymentTypeEnum.CreditCard));
			FlyApp.WaitFor (() => _App.WasShown ("PaymentRejectedMessage"), "the refusal");
			Assert.False (closed);
			Assert.False (_App.WasShown ("ReceiptIssued"));
			Assert.Equal (cardBefore, CardTotal (), 2);

			_App.LastOk ();
			FlyApp.WaitFor (() => closed, "the receipt");
			Assert.True (_App.WasShown ("ReceiptIssued"));
			// Two espressos at 1.80.
			Assert.Equal (cardBefore + 3.6, CardTotal (), 2);
		}

		[Fact]
		public void PaxTerminalPaysTheReceipt ()
		{
			Device ("lephone", "A930");
			PaxTerminal.Install ();
			DeclinedThenPaidByCard (() => PaxTerminal.DeclineNext = true);
		}

		/// <summary>Cash and card: only the card part goes to the terminal; the receipt carries both parts.</summary>
		[Fact]
		public void CombinedPaymentChargesTheCardPartOnTheTerminal ()
		{
			Device ("lephone", "A930");
			PaxTerminal.Install ();
			var before = Totals ();
			bool closed = false;
			var orderEntry = ReceiptForTwoEspressos (() => closed = true);
			orderEntry.ShowCombinedPaymentDialogRequested += () => { };

			orderEntry.IssueReceipt.ItemClick (PaymentType (orderEntry, PaymentTypeEnum.Combined));
			var combined = orderEntry.CombinedPayment;
			combined.RequestClose += () => { };
			combined.Cash = 2;
			combined.AddToCard ();
			combined.OkClick ();
			FlyApp.WaitFor (() => closed, "the receipt");

			var after = Totals ();
			Assert.Equal (before.Cash + 2, after.Cash, 2);
			Assert.Equal (before.Card + 1.6, after.Card, 2);
		}

		[Fact]
		public void UniPosAppPaysTheReceipt ()
		{
			Device ("SUNMI", "P2");
			UniPosApp.Install ();
			DeclinedThenPaidByCard (() => UniPosApp.DeclineNext = true);
		}

		[Fact]
		public void IntesaSoftPosPaysTheReceipt ()
		{
			Device ("samsung", "SM-A525F");
			IntesaSoftPos.Install ();
			var printer = _App.PrintOnDevice ();
			int printed = printer.Received.Length;
			try {
				DeclinedThenPaidByCard (() => IntesaSoftPos.DeclineNext = true);
				FlyApp.WaitFor (() => printer.Received.Length > printed, "the payment slip at the printer");
				Assert.Equal (3.6, new PmTurnover ().GetTransactions ().Last ().Amount, 2);
			} finally {
				_App.PrintOff ();
			}
		}
	}
}
