// Stand-in for the PAX payment terminal: the Java side of 015 (the PSECR connector library, com.ellevia.*)
// and the card-terminal app it talks to on the device. No terminal runs here. Installed in the Android
// stand-in's JNI dispatcher, it answers PosModule.Start for a sale, a refund or a preauthorization void
// with the response message of that operation, for the amount, currency and CRN it was sent: approved,
// or declined when a test asks for the next card to be declined. As on the device, Start returns at once
// and the answer comes back on another thread once the card holder has presented the card; a connector
// closed before then loses it (the callback hears of a connection error instead).
using System;
using System.Collections.Generic;
using System.Threading;
using Android.StandIn;

namespace Stubs.Devices
{
	public static class PaxTerminal
	{
		const string Psecr = "com/ellevia/psecr/", Messages = "com/ellevia/psconnector/messages/", Pos = "com/ellevia/psconnector/pos/";
		const string TlvClass = Psecr + "tlv/TLVContainer", Tlv = "L" + TlvClass + ";", ResultType = Pos + "ResultType";
		// The TLV tags of EcrConstants.
		const int TagOperation = 40960, TagCrn = 40961, TagAmount = 40962, TagCurrency = 40963, TagResult = 40964;
		const int TagMessage = 40967, TagReceipt = 40968, TagRrn = 40969, TagResponseCode = 40972;
		/// <summary>How long the card holder takes to present the card.</summary>
		static readonly TimeSpan CardTime = TimeSpan.FromMilliseconds (200);
		/// <summary>The operations answered: request class, its EcrConstants TRX name, response class.</summary>
		static readonly (string Request, string Name, string Response) [] Operations = {
			("Sale", "SALE", "SaleRsp"), ("Refund", "REFUND", "RefundRsp"), ("PreauthVoid", "PREAUTH_VOID", "PreauthVoidRsp"),
		};
		static readonly Dictionary<string, JavaObject> resultTypes = new Dictionary<string, JavaObject> ();
		static long rrn;

		/// <summary>Set by a test: the next card presented is declined by its issuer.</summary>
		public static bool DeclineNext { get; set; }

		class Link
		{
			public bool Open, Busy;
		}

		public static void Install ()
		{
			Jvm.Register (Psecr + "config/PSECRConfig", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", call => null);
			string connector = Psecr + "protocol/PSECRConnector";
			Jvm.Register (connector, "(L" + Psecr + "config/PSECRConfig;)V", call => call.This.State = new Link ());
			Jvm.Register (connector, "open.()V", call => ((Link) call.This.State).Open = true);
			Jvm.Register (connector, "close.()V", call => ((Link) call.This.State).Open = false);
			Jvm.Register (connector, "isConnected.()Z", call => ((Link) call.This.State).Open);
			Jvm.Register (Pos + "PosModule", "(L" + connector + ";)V", call => call.This.State = call.Args [0]);
			Jvm.Register (Pos + "PosModule", "start.(" + Tlv + "L" + Pos + "ResponseCallback;)L" + ResultType + ";",
				call => Start ((Link) ((JavaObject) call.This.State).State, Fields (call.Args [0]), (JavaObject) call.Args [1]));
			foreach (var name in new [] { "NoError", "ConnectionError", "PosBusy" }) {
				resultTypes [name] = Jvm.New (ResultType, name);
				Jvm.Register (ResultType, name + ".L" + ResultType + ";", call => resultTypes [name]);
			}
			foreach (var operation in Operations) {
				string request = Messages + "request/" + operation.Request, response = Messages + "response/" + operation.Response;
				Jvm.Register (request, "(JJI)V", call => call.This.State = new Dictionary<int, object> {
					[TagOperation] = operation.Name, [TagAmount] = call.Args [0], [TagCrn] = call.Args [1], [TagCurrency] = call.Args [2] });
				Jvm.Register (request, "encode.()" + Tlv, call => Jvm.New (TlvClass, new Dictionary<int, object> (Fields (call.This))));
				Jvm.Register (response, "getAmount.()J", call => Fields (call.This) [TagAmount]);
				Jvm.Register (response, "getReceipt.()Ljava/lang/String;", call => Fields (call.This) [TagReceipt]);
			}
			string baseResponse = Messages + "response/BaseResponse";
			Jvm.Register (baseResponse, "getRspCode.()Ljava/lang/String;", call => Fields (call.This) [TagResponseCode]);
			Jvm.Register (baseResponse, "getMessage.()Ljava/lang/String;", call => Fields (call.This) [TagMessage]);
			Jvm.Register (baseResponse, "getResult.()Z", call => Fields (call.This) [TagResult]);
			Jvm.Register (baseResponse, "getCrn.()J", call => Fields (call.This) [TagCrn]);
			Jvm.Register (Messages + "MessageRspDecoder", "decode.(" + Tlv + ")L" + Messages + "Message;", call => {
				var fields = Fields (call.Args [0]);
				var operation = Array.Find (Operations, known => known.Name == (string) fields [TagOperation]);
				return Jvm.New (Messages + "response/" + operation.Response, fields);
			});
		}

		static Dictionary<int, object> Fields (object tlv) => (Dictionary<int, object>) ((JavaObject) tlv).State;

		/// <summary>PosModule.Start: the terminal takes the request if the link is up and it is free, and
		/// answers once the card is presented.</summary>
		static JavaObject Start (Link link, Dictionary<int, object> request, JavaObject callback)
		{
			lock (link) {
				if (!link.Open)
					return resultTypes ["ConnectionError"];
				if (link.Busy)
					return resultTypes ["PosBusy"];
				link.Busy = true;
			}
			new Thread (() => {
				Thread.Sleep (CardTime);
				var response = Authorize (request);
				lock (link) {
					link.Busy = false;
					if (!link.Open) {
						Jvm.Call (callback, "onInternalError.(L" + ResultType + ";Ljava/lang/String;)V", resultTypes ["ConnectionError"], "Connection closed");
						return;
					}
				}
				Jvm.Call (callback, "onComplete.(" + Tlv + ")V", Jvm.New (TlvClass, response));
			}) { IsBackground = true }.Start ();
			return resultTypes ["NoError"];
		}

		/// <summary>What the terminal and the card issuer answer: "00" approved, "13" an amount that is not
		/// above zero, "05" a declined card. The receipt is the slip the terminal prints.</summary>
		static Dictionary<int, object> Authorize (Dictionary<int, object> request)
		{
			long amount = (long) request [TagAmount];
			bool declined = DeclineNext;
			DeclineNext = false;
			var (code, message) = amount <= 0 ? ("13", "INVALID AMOUNT") : declined ? ("05", "DECLINED") : ("00", "APPROVED");
			long reference = Interlocked.Increment (ref rrn);
			var response = new Dictionary<int, object> (request) {
				[TagResponseCode] = code, [TagMessage] = message, [TagResult] = code == "00", [TagRrn] = reference,
			};
			response [TagReceipt] = string.Join ("\n",
				(string) request [TagOperation],
				$"AMOUNT {amount / 100}.{Math.Abs (amount % 100):00} CURRENCY {request [TagCurrency]}",
				$"CRN {request [TagCrn]} RRN {reference:000000}",
				message);
			return response;
		}
	}
}
