// Stand-in for the Telbenex payment terminal: the Java side of 001 (the SmartSDK library, pl.telbenex.smartsdk)
// and the Telbenex payment app it starts on the device. No terminal runs here. Installed in the Android
// stand-in's JNI dispatcher, it builds the SDK's transactions (Payment, Refund, Void, Preauthorization and
// its completion and cancellation) and their intents, and as the payment app it answers each started intent
// with an activity result: the TransactionProcessingResult as the result code, and the amount, currency,
// STAN, authorization code and date of the transaction as extras. It keeps a journal of what it approved,
// so a void, a completion or a cancellation finds its transaction. POS info is the terminal's own settings.
// A card is approved unless a test asks for the next one to be declined.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.StandIn;
using PL.Telbenex.Smartsdk;

namespace Stubs.Devices
{
	public static class TelbenexTerminal
	{
		const string Sdk = "pl/telbenex/smartsdk/", Tx = "L" + Sdk, Double = "Ljava/lang/Double;", Text = "Ljava/lang/String;";
		const string TransactionType = "transaction_type", VoidLastTransaction = "void_last_transaction";
		/// <summary>ISO 4217 numeric codes of the SDK's currencies.</summary>
		static readonly Dictionary<string, int> CurrencyCodes = new Dictionary<string, int> { ["EUR"] = 978, ["PLN"] = 985, ["RSD"] = 941, ["USD"] = 840 };
		/// <summary>Each transaction class: its transaction type and its builder's setters (name, parameter, intent extra).</summary>
		static readonly (string Class, int Type, (string Name, string Parameter, string Extra) [] Setters) [] Transactions = {
			("Payment", Util.TransactionTypePayment, new [] { ("productAmount", Double, Util.IntentTransactionAmount), ("currency", Tx + "Currency;", Util.IntentTransactionCurrency) }),
			("Refund", Util.TransactionTypeRefund, new [] { ("refundAmount", Double, Util.IntentTransactionAmount), ("currency", Tx + "Currency;", Util.IntentTransactionCurrency) }),
			("Void", Util.TransactionTypeVoid, new [] { ("authCode", Text, Util.IntentVoidAuthCode), ("STAN", "I", Util.IntentVoidStan),
				("dateTime", Text, Util.IntentVoidDateTime), ("voidLastTransactionFlag", "Z", VoidLastTransaction) }),
			("Preauthorization", Util.TransactionTypePreauth, new [] { ("productAmount", Double, Util.IntentTransactionAmount), ("currency", Tx + "Currency;", Util.IntentTransactionCurrency) }),
			("PreauthorizationCompletion", Util.TransactionTypePreauthCompletion, new [] { ("preauthorizationCode", Text, Util.IntentTransferPreauthCode),
				("productAmount", Double, Util.IntentTransactionAmount), ("currency", Tx + "Currency;", Util.IntentTransactionCurrency) }),
			("PreauthorizationCancellation", Util.TransactionTypePreauthCancellation, new [] { ("preauthorizationCode", Text, Util.IntentTransferPreauthCode) }),
		};
		static readonly Dictionary<string, JavaObject> currencies = new Dictionary<string, JavaObject> ();
		static readonly List<Entry> journal = new List<Entry> ();
		static int stan;

		/// <summary>The terminal's settings, as its POS info tells them.</summary>
		public static string Tid { get; set; } = "TBX00001";
		public static string MerchantId { get; set; } = "100200300";
		public static string MerchantName { get; set; } = "Restaurant";
		/// <summary>The currency the terminal's acquirer settles in: the only one it takes.</summary>
		public static string Currency { get; set; } = "RSD";

		/// <summary>Set by a test: the next card presented is declined by its issuer.</summary>
		public static bool DeclineNext { get; set; }

		/// <summary>One approved transaction in the terminal's journal.</summary>
		class Entry
		{
			public int Type, Stan;
			public string AuthCode, DateTime, Currency;
			public double Amount;
			public bool Closed;
		}

		public static void Install ()
		{
			foreach (var code in CurrencyCodes.Keys) {
				currencies [code] = Jvm.New (Sdk + "Currency", code);
				Jvm.Register (Sdk + "Currency", code + "." + Tx + "Currency;", call => currencies [code]);
			}
			Jvm.Register (Sdk + "Currency", "valueOf.(" + Text + ")" + Tx + "Currency;", call => currencies [(string) ((JavaObject) call.Args [0]).State]);
			Jvm.Register (Sdk + "Currency", "code.I", call => CurrencyCodes [(string) call.This.State]);
			foreach (var transaction in Transactions) {
				string builder = Sdk + transaction.Class + "$Builder";
				Jvm.Register (Sdk + transaction.Class, "builder.()L" + builder + ";",
					call => Jvm.New (builder, new Dictionary<string, object> { [TransactionType] = transaction.Type }));
				foreach (var setter in transaction.Setters)
					Jvm.Register (builder, setter.Name + ".(" + setter.Parameter + ")L" + builder + ";", call => {
						((Dictionary<string, object>) call.This.State) [setter.Extra] = call.Args [0] is JavaObject java ? java.State : call.Args [0];
						return call.This;
					});
				Jvm.Register (Sdk + "Intents", "get" + transaction.Class + "Intent.(" + Tx + transaction.Class + ";Z)Landroid/content/Intent;",
					call => ToIntent ((JavaObject) call.Args [0], (bool) call.Args [1]));
			}
			Jvm.Register (Sdk + "Base$BaseBuilder", "build.()" + Tx + "Base;",
				call => Jvm.New (call.This.Class.Replace ("$Builder", ""), new Dictionary<string, object> ((Dictionary<string, object>) call.This.State)));
			foreach (var (open, transaction, signatures) in new [] {
					("openPaymentActivity", "Payment", new [] { "I", "IZ" }), ("openRefundActivity", "Refund", new [] { "I", "IZ" }), ("openVoidActivity", "Void", new [] { "IZ" }) })
				foreach (var signature in signatures)
					Jvm.Register (Sdk + "API", open + ".(Landroid/app/Activity;" + Tx + transaction + ";" + signature + ")V", call => {
						var activity = (Activity) ((JavaObject) call.Args [0]).Peer;
						activity.StartActivityForResult (ToIntent ((JavaObject) call.Args [1], call.Args.Length > 3 && (bool) call.Args [3]), (int) call.Args [2]);
						return null;
					});
			Jvm.Register (Sdk + "API", "registerPOSInfo.(Landroid/content/Context;" + Tx + "OnPOSInfoListener;)V", call => {
				var info = Jvm.New (Sdk + "data/POSInfo", new Dictionary<string, object> {
					["getTID"] = Tid, ["getCurrencyCode"] = CurrencyCodes [Currency].ToString (), ["getCurrencyName"] = Currency,
					["getMerchantData"] = Jvm.New (Sdk + "data/MerchantData", new Dictionary<string, object> { ["getMerchantID"] = MerchantId, ["getMerchantName"] = MerchantName }),
				});
				Jvm.Call ((JavaObject) call.Args [1], "onReceive.(" + Tx + "data/POSInfo;)V", info);
				return null;
			});
			foreach (var getter in new [] { "getTID", "getCurrencyCode", "getCurrencyName" })
				Jvm.Register (Sdk + "data/POSInfo", getter + ".()" + Text, call => ((Dictionary<string, object>) call.This.State) [getter]);
			Jvm.Register (Sdk + "data/POSInfo", "getMerchantData.()" + Tx + "data/MerchantData;", call => ((Dictionary<string, object>) call.This.State) ["getMerchantData"]);
			foreach (var getter in new [] { "getMerchantID", "getMerchantName" })
				Jvm.Register (Sdk + "data/MerchantData", getter + ".()" + Text, call => ((Dictionary<string, object>) call.This.State) [getter]);
			Apps.Install (Util.PaymentCoreEntryPointIntent, Process);
			Apps.Install (Util.PaymentCoreVoidIntent, Process);
		}

		/// <summary>The intent that starts the payment app for a transaction: its fields as extras.</summary>
		static Intent ToIntent (JavaObject transaction, bool skipConfirmationScreen)
		{
			var fields = (Dictionary<string, object>) transaction.State;
			var intent = new Intent ((int) fields [TransactionType] == Util.TransactionTypeVoid ? Util.PaymentCoreVoidIntent : Util.PaymentCoreEntryPointIntent);
			intent.PutExtra (Util.IntentSkipConfirmationScreen, skipConfirmationScreen);
			foreach (var field in fields)
				switch (field.Value) {
				case double value: intent.PutExtra (field.Key, value); break;
				case int value: intent.PutExtra (field.Key, value); break;
				case bool value: intent.PutExtra (field.Key, value); break;
				default: intent.PutExtra (field.Key, (string) field.Value); break;
				}
			return intent;
		}

		/// <summary>The payment app: runs the transaction an intent asks for and answers with its result.</summary>
		static Instrumentation.ActivityResult Process (Intent request)
		{
			int type = request.GetIntExtra (TransactionType, 0);
			double amount = request.GetDoubleExtra (Util.IntentTransactionAmount, 0);
			string currency = request.GetStringExtra (Util.IntentTransactionCurrency) ?? Currency;
			var answer = new Intent ();
			int result;
			lock (journal) {
				Entry found = null;
				if (type == Util.TransactionTypeVoid)
					found = journal.LastOrDefault (entry => (entry.Type == Util.TransactionTypePayment || entry.Type == Util.TransactionTypeRefund)
						&& (request.GetBooleanExtra (VoidLastTransaction, false) ? entry == journal.Last ()
							: entry.AuthCode == request.GetStringExtra (Util.IntentVoidAuthCode) && entry.Stan == request.GetIntExtra (Util.IntentVoidStan, 0)));
				else if (type == Util.TransactionTypePreauthCompletion || type == Util.TransactionTypePreauthCancellation)
					found = journal.Find (entry => entry.Type == Util.TransactionTypePreauth && entry.AuthCode == request.GetStringExtra (Util.IntentTransferPreauthCode));
				if (type == Util.TransactionTypeVoid || type == Util.TransactionTypePreauthCancellation) {
					result = found == null || found.Closed ? TransactionProcessingResult.NoDataFound : TransactionProcessingResult.TransactionSuccess;
					amount = found?.Amount ?? 0;
					currency = found?.Currency ?? currency;
				} else if (type == Util.TransactionTypePreauthCompletion && (found == null || found.Closed))
					result = TransactionProcessingResult.NoDataFound;
				else if (currency != Currency)
					result = TransactionProcessingResult.InvalidCurrency;
				else if (amount <= 0 || amount > (found?.Amount ?? amount))
					result = TransactionProcessingResult.InvalidAmount;
				else if (DeclineNext && found == null) {
					DeclineNext = false;
					result = TransactionProcessingResult.TransactionDeclined;
				} else
					result = TransactionProcessingResult.TransactionSuccess;
				if (result == TransactionProcessingResult.TransactionSuccess) {
					if (found != null)
						found.Closed = true;
					stan++;
					var entry = new Entry { Type = type, Stan = stan, AuthCode = (stan * 7919 % 1000000).ToString ("000000"),
						DateTime = System.DateTime.Now.ToString ("yyyyMMddHHmmss"), Currency = currency, Amount = amount };
					journal.Add (entry);
					answer.PutExtra (Util.IntentVoidStan, entry.Stan).PutExtra (Util.IntentVoidAuthCode, entry.AuthCode).PutExtra (Util.IntentVoidDateTime, entry.DateTime);
					if (type == Util.TransactionTypePreauth)
						answer.PutExtra (Util.IntentTransferPreauthCode, entry.AuthCode);
				}
			}
			answer.PutExtra (Util.IntentTransactionAmount, amount).PutExtra (Util.IntentTransactionCurrency, currency);
			return new Instrumentation.ActivityResult ((Result) result, answer);
		}
	}
}
