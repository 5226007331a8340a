/*
 * Sells a given amount through PosModule over an opened PSECRConnector against the installed
 * PaxTerminal stub, then checks the decoded answer. Sell installs the stub, opens the connector
 * and starts an encoded Sale with a Callback. It then waits up to five seconds for the callback's
 * event. A test that wants a refusal sets the static PaxTerminal.DeclineNext first, and the
 * assembly's tests run one at a time so such flags can't reach another test.
 */
using System.Threading;
using Com.Ellevia.Psconnector.Messages;
using Com.Ellevia.Psconnector.Messages.Request;
using Com.Ellevia.Psconnector.Messages.Response;
using Com.Ellevia.Psconnector.Pos;
using Com.Ellevia.Psecr.Config;
using Com.Ellevia.Psecr.Protocol;
using Com.Ellevia.Psecr.Tlv;
using Stubs.Devices;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Payments.Tests
{
	/// <summary>A card sale on the PAX terminal through 015's PosModule, as the Fly app's Pax payment starts it.</summary>
	public class PaxTerminalTests
	{
		class Callback : Java.Lang.Object, IResponseCallback
		{
			public readonly ManualResetEventSlim Done = new ManualResetEventSlim ();
			public IMessage Response;

			public void OnComplete (TLVContainer response)
			{
				// The TLV container is decoded into a typed message (a SaleRsp for a sale) before
				// the event is set, so Response is ready when Wait returns.
				Response = MessageRspDecoder.Decode (response);
				Done.Set ();
			}

			/// <summary>
			/// An internal error releases the wait but leaves Response null, so the IsType
			/// assertions fail instead of the five-second wait.
			/// </summary>
			public void OnInternalError (ResultType resultType, string message) => Done.Set ();

			public void OnTimerUpdate (int timeout) {}
		}

		static (PSECRConnector, ResultType, Callback) Sell (long amount)
		{
			PaxTerminal.Install ();
			var connector = new PSECRConnector (new PSECRConfig (Android.App.Application.Context, "com.sonoma.cornerstone.ecr.LAUNCH", "com.sonoma.cornerstone"));
			var callback = new Callback ();
			connector.Open ();
			var started = new PosModule (connector).Start (new Sale (amount, 42, 941).Encode (), callback);
			Assert.True (callback.Done.Wait (5000));
			return (connector, started, callback);
		}

		[Fact]
		public void SaleIsApprovedForTheAmountAndCurrencySent ()
		{
			var (_, started, callback) = Sell (1234);

			Assert.Same (ResultType.NoError, started);
			var sale = Assert.IsType<SaleRsp> (callback.Response);
			Assert.Equal ("00", sale.RspCode);
			Assert.True (sale.Result);
			Assert.Equal (1234, sale.Amount);
			Assert.Equal (42, sale.Crn);
			Assert.Contains ("AMOUNT 12.34 CURRENCY 941", sale.Receipt);
		}

		[Fact]
		public void DeclinedCardAnswersWithARefusal ()
		{
			PaxTerminal.DeclineNext = true;

			var (_, _, callback) = Sell (500);

			var sale = Assert.IsType<SaleRsp> (callback.Response);
			Assert.NotEqual ("00", sale.RspCode);
			Assert.False (sale.Result);
			Assert.Equal ("DECLINED", sale.Message);
		}
	}
}
