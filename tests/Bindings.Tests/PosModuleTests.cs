/*
 * Drives the bound Java payment classes against handlers registered per JNI class and signature.
 * The test builds config, connector and module, opens the connector, encodes a sale and starts it.
 * The start handler computes a receipt, calls the callback's onComplete synchronously and only
 * then returns NoError, so Response is already set when Start returns. Decoding turns the response
 * container's field dictionary into a SaleRsp whose getters read the same dictionary.
 */
using System.Collections.Generic;
using Android.StandIn;
using Com.Ellevia.Psconnector.Messages;
using Com.Ellevia.Psconnector.Messages.Request;
using Com.Ellevia.Psconnector.Messages.Response;
using Com.Ellevia.Psconnector.Pos;
using Com.Ellevia.Psecr.Config;
using Com.Ellevia.Psecr.Protocol;
using Com.Ellevia.Psecr.Tlv;
using Xunit;

namespace Bindings.Tests
{
	public class PosModuleTests
	{
		/// <summary>The card sale as the Fly app's Pax payment makes it: the terminal's answer comes back through
		/// the app's callback and decodes to a SaleRsp.</summary>
		[Fact]
		public void SaleThroughPosModuleComesBackAsSaleResponse ()
		{
			FakeTerminal.Install ();
			var connector = new PSECRConnector (new PSECRConfig (Android.App.Application.Context, "com.sonoma.cornerstone.ecr.LAUNCH", "com.sonoma.cornerstone"));
			var pos = new PosModule (connector);
			var callback = new Callback ();
			connector.Open ();

			// Arguments match the (JJI) constructor: amount 1234 in hundredths, reference 42 and
			// currency 941.
			var started = pos.Start (new Sale (1234, 42, 941).Encode (), callback);

			Assert.Same (ResultType.NoError, started);
			var sale = Assert.IsType<SaleRsp> (callback.Response);
			Assert.Equal ("00", sale.RspCode);
			Assert.True (sale.Result);
			// 1234 / 100 gives 12 and 1234 % 100 gives 34, formatted with two digits, so "SALE
			// 12.34 (941) CRN 42".
			Assert.Equal ("SALE 12.34 (941) CRN 42", sale.Receipt);
		}

		class Callback : Java.Lang.Object, IResponseCallback
		{
			/// <summary>
			/// Set only by OnComplete; stays null if the terminal never completes, which makes the
			/// IsType assertion fail.
			/// </summary>
			public IMessage Response;

			public void OnComplete (TLVContainer response) => Response = MessageRspDecoder.Decode (response);
			/// <summary>
			/// Errors and timer updates are ignored; a failure shows up only as a missing Response.
			/// </summary>
			public void OnInternalError (ResultType resultType, string message) {}
			public void OnTimerUpdate (int timeout) {}
		}

		/// <summary>The test's own terminal: Java handlers for the calls above, answering a sale for the amount sent.</summary>
		static class FakeTerminal
		{
			/// <summary>
			/// Class names use slashes as JNI does; Pos ends in a slash so class names can be
			/// appended to it.
			/// </summary>
			const string Connector = "com/ellevia/psecr/protocol/PSECRConnector", Pos = "com/ellevia/psconnector/pos/";
			const string Sale = "com/ellevia/psconnector/messages/request/Sale", SaleRsp = "com/ellevia/psconnector/messages/response/SaleRsp";
			/// <summary>
			/// A type descriptor, embedded in the method signatures below.
			/// </summary>
			const string Tlv = "Lcom/ellevia/psecr/tlv/TLVContainer;";
			/// <summary>
			/// The static field handler and start both return this one object, so the field read
			/// and the start result refer to the same Java object.
			/// </summary>
			static readonly JavaObject NoError = Jvm.New (Pos + "ResultType", "NoError");

			static Dictionary<string, object> Fields (object tlv) => (Dictionary<string, object>) ((JavaObject) tlv).State;

			public static void Install ()
			{
				// Keys are a bare descriptor for constructors and "name.descriptor" for methods;
				// constructors other than Sale's return null and keep no state.
				Jvm.Register ("com/ellevia/psecr/config/PSECRConfig", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", call => null);
				Jvm.Register (Connector, "(Lcom/ellevia/psecr/config/PSECRConfig;)V", call => null);
				Jvm.Register (Connector, "open.()V", call => null);
				Jvm.Register (Pos + "PosModule", "(Lcom/ellevia/psecr/protocol/PSECRConnector;)V", call => null);
				Jvm.Register (Pos + "ResultType", "NoError.Lcom/ellevia/psconnector/pos/ResultType;", call => NoError);
				// The constructor's arguments are stored by position under field names that start
				// and the response getters read back.
				Jvm.Register (Sale, "(JJI)V", call => call.This.State = new Dictionary<string, object> {
					["amount"] = call.Args [0], ["crn"] = call.Args [1], ["currency"] = call.Args [2] });
				Jvm.Register (Sale, "encode.()" + Tlv, call => Jvm.New ("com/ellevia/psecr/tlv/TLVContainer", call.This.State));
				Jvm.Register (Pos + "PosModule", "start.(" + Tlv + "Lcom/ellevia/psconnector/pos/ResponseCallback;)Lcom/ellevia/psconnector/pos/ResultType;", call => {
					var request = Fields (call.Args [0]);
					// The amount arrives boxed as a long from the J parameter, so it must be
					// unboxed as long.
					long amount = (long) request ["amount"];
					var response = Jvm.New ("com/ellevia/psecr/tlv/TLVContainer", new Dictionary<string, object> {
						["rsp"] = "00",
						["receipt"] = $"SALE {amount / 100}.{amount % 100:00} ({request ["currency"]}) CRN {request ["crn"]}" });
					Jvm.Call ((JavaObject) call.Args [1], "onComplete.(" + Tlv + ")V", response);
					return NoError;
				});
				Jvm.Register ("com/ellevia/psconnector/messages/MessageRspDecoder", "decode.(" + Tlv + ")Lcom/ellevia/psconnector/messages/Message;",
					call => Jvm.New (SaleRsp, Fields (call.Args [0])));
				Jvm.Register (SaleRsp, "getRspCode.()Ljava/lang/String;", call => Fields (call.This) ["rsp"]);
				// Result is true only when the response code is "00".
				Jvm.Register (SaleRsp, "getResult.()Z", call => (string) Fields (call.This) ["rsp"] == "00");
				Jvm.Register (SaleRsp, "getReceipt.()Ljava/lang/String;", call => Fields (call.This) ["receipt"]);
			}
		}
	}
}
