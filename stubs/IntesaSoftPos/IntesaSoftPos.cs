// Stand-in for the Intesa SoftPOS app (package com.payten.supercase): the payment app that the Fly app starts
// by intent on a phone that takes cards itself. No such app runs here. Installed among the Android stand-in's
// apps, it answers the intent it is started with (the JSON request in REQUEST_JSON_STRING) with an activity
// result: Ok, and in RESPONSE_JSON_STRING the response status (code "00" approved; a declined card "*" for a
// card (POS) payment, "05" for an instant (IPS) one) with, for an approved one, the receipt data of the
// transaction for the amount it was sent. A card is approved unless a test asks for the next one to be declined.
using System;
using System.Globalization;
using System.Text.Json.Nodes;
using System.Threading;
using Android.App;
using Android.Content;
using Android.StandIn;

namespace Stubs.Devices
{
	public static class IntesaSoftPos
	{
		public const string Package = "com.payten.supercase";
		static int record;

		/// <summary>The terminal's settings, as its receipts tell them.</summary>
		public static string TerminalId { get; set; } = "IS000001";
		public static string MerchantId { get; set; } = "400500600";
		public static string MerchantName { get; set; } = "Restaurant";

		/// <summary>Set by a test: the next card presented is declined by its issuer.</summary>
		public static bool DeclineNext { get; set; }

		public static void Install () => Apps.Install (Package, Pay);

		static Instrumentation.ActivityResult Pay (Intent intent)
		{
			var request = JsonNode.Parse (intent.GetStringExtra ("REQUEST_JSON_STRING")) ["request"];
			bool ips = (string) request ["transactionType"] == "IPS";
			decimal amount = decimal.Parse ((string) request ["amount"], CultureInfo.InvariantCulture) / 100;
			bool declined = DeclineNext || amount <= 0;
			DeclineNext = false;
			var status = new JsonObject { ["code"] = declined ? (ips ? "05" : "*") : "00", ["message"] = declined ? "Declined" : "Approved" };
			if (!declined) {
				int id = Interlocked.Increment (ref record);
				status ["receiptData"] = new JsonObject {
					["amount"] = amount.ToString ("0.00", CultureInfo.InvariantCulture), ["authorizationCode"] = (id * 7919 % 1000000).ToString ("000000"),
					["code"] = "00", ["dateTime"] = DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"), ["isIps"] = ips,
					["merchantId"] = MerchantId, ["merchantName"] = MerchantName, ["message"] = "Approved", ["operationName"] = (string) request ["transactionClass"],
					["recordId"] = id.ToString (), ["response"] = "00", ["rrn"] = id.ToString ("000000000000"), ["status"] = "A", ["terminalId"] = TerminalId,
				}.ToJsonString ();
			}
			var response = new JsonObject { ["response"] = new JsonObject { ["status"] = status, ["paymentIdentificator"] = (string) request ["merchantUniqueID"] } };
			return new Instrumentation.ActivityResult (Result.Ok, new Intent ().PutExtra ("RESPONSE_JSON_STRING", response.ToJsonString ()));
		}
	}
}
