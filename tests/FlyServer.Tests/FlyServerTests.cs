using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Xunit;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;

namespace FlyServer.Tests
{
	/// <summary>
	/// 007's ZaltarioFlyServer.ExecuteRequest against the Fly server stand-in, with the stand-in's
	/// own data file: ana (PIN 1111) has every right, marko (PIN 2222) a waiter's few.
	/// </summary>
	public class FlyServerTests : IClassFixture<FlyClientFixture>
	{
		private const long Ana = 1, Marko = 2;
		private readonly FlyClientFixture _Fly;

		public FlyServerTests(FlyClientFixture fly)
		{
			_Fly = fly;
		}

		/// <summary>
		/// The client applies the answer to ClientConfiguration and ClientCache. At an unchanged
		/// revision the answer carries no lists, as the cache-delta test shows.
		/// </summary>
		private GetConfigurationDataResponse LoadConfiguration()
		{
			return _Fly.Execute<GetConfigurationDataResponse>(new GetConfigurationDataRequest(Guid.NewGuid()) { UserId = Ana });
		}

		/// <summary>
		/// Group number 0 opens a new group, and an existing group's number adds to it.
		/// ReturnOrdersAfterIssueOrder fills PreviousOrders, where the tests read the group number
		/// they use next.
		/// </summary>
		private IssueTableOrderResponse Order(long userId, long tableId, int groupNumber, params OrderItem[] items)
		{
			return _Fly.Execute<IssueTableOrderResponse>(new IssueTableOrderRequest(Guid.NewGuid())
			{
				UserId = userId, TableId = tableId, OrderGroupNumber = (short)groupNumber, OrderItems = items.ToList(), ReturnOrdersAfterIssueOrder = true,
			});
		}

		/// <summary>
		/// Item 1 is the espresso; its price is checked against ClientCache.Default.Artikli[1].
		/// </summary>
		private static OrderItem Espresso(double quantity = 1)
		{
			return new OrderItem { ItemId = 1, Quantity = quantity };
		}

		private TableStatus.TableState State(long tableId)
		{
			// RegionId null asks for the tables of every region. Single throws if the table is
			// missing or listed twice.
			var statuses = _Fly.Execute<GetTableStatusesResponse>(new GetTableStatusesRequest(Guid.NewGuid()) { UserId = Ana, RegionId = null });
			return statuses.TableStatuses.Single(s => s.TableId == tableId).State;
		}

		[Fact]
		public void LoginWithRightPinAndWrongPin()
		{
			var right = _Fly.Execute<LoginResponse>(new LoginRequest(Guid.NewGuid()) { Password = "1111" });
			Assert.Equal(LoginResponse.LoginStatus.LoginSuccess, right.Status);
			Assert.Equal(Ana, right.User.Id);
			Assert.Equal("ana", right.User.UserName);
			Assert.True(right.User.Privileges.CanCancelOrdersIssuedByOthers);
			// Login asks for the cache status only, so no lists come with it.
			Assert.Equal(CacheDeltaResponseContents.CacheDeltaSyncStatus, right.Contents);
			Assert.Null(right.Items);

			// Same device and token as the successful login; only the PIN differs, so the status
			// reflects the PIN alone.
			var wrong = _Fly.Execute<LoginResponse>(new LoginRequest(Guid.NewGuid()) { Password = "1112" });
			Assert.Equal(LoginResponse.LoginStatus.WrongPassword, wrong.Status);
			Assert.Null(wrong.User);
		}

		[Fact]
		public void OrderOnATableIsReadBackWithTheTableStatus()
		{
			LoadConfiguration();
			long pricelist = ClientConfiguration.Default.Configuration.ActivePricelistId;
			// Modifier value 1 is the oat milk, priced as cache item 5 further down.
			var cappuccino = new OrderItem { ItemId = 2, Quantity = 1, ModifierValues = new List<ModifierValueReference> { new ModifierValueReference { Id = 1, Quantity = 1, Name = "Oat milk" } } };

			// Espresso goes first, so lines[0] is the two espressos and lines[1] the cappuccino,
			// assuming the server keeps the items in order.
			var issued = Order(Ana, 2, 0, Espresso(2), cappuccino);
			Assert.True(issued.Success, issued.FailureReason);

			var orders = _Fly.Execute<GetAllTableOrdersResponse>(new GetAllTableOrdersRequest(Guid.NewGuid()) { TableId = 2 });
			var group = Assert.Single(orders.Groups);
			Assert.Equal("H2", group.SifraStola);
			Assert.Equal("ana", group.UsernameKorisnikaKreiranja);
			var lines = Assert.Single(group.Orders).Items;
			Assert.Equal(2, lines[0].Quantity);
			// The expected unit price is item 1's price on the active pricelist, cast so both
			// sides compare as doubles. With no discount, the discounted price equals it.
			Assert.Equal((double)ClientCache.Default.Artikli[1].GetPrice(pricelist), lines[0].UnitPrice);
			Assert.Equal(lines[0].UnitPrice, lines[0].UnitDiscountPrice);
			// Oat milk stands for an item of its own, so it is sold as one at that item's price.
			var milk = Assert.Single(lines[1].Modifiers);
			Assert.True(milk.SoldAsItem);
			Assert.Equal((double)ClientCache.Default.Artikli[5].GetPrice(pricelist), milk.TotalPrice);

			Assert.Equal(TableStatus.TableState.Occupied, State(2));
		}

		[Fact]
		public void ReceiptPaidInCashClosesTheTable()
		{
			LoadConfiguration();
			// Two of item 3 plus one espresso on table 1, which no other test uses.
			var group = Assert.Single(Order(Ana, 1, 0, new OrderItem { ItemId = 3, Quantity = 2 }, Espresso()).PreviousOrders);
			// Bill total is the sum of quantity × discounted unit price over every line, e.g. 2 ×
			// price of item 3 + 1 × price of item 1.
			double total = group.Orders.SelectMany(o => o.Items).Sum(l => l.Quantity * l.UnitDiscountPrice);
			// Cash totals live on the shared server, so the test compares the change rather than
			// an absolute amount.
			double cashBefore = CashTakenBy(Ana);

			// CashAmount 20 must cover the total, or the server refuses with "less than the total"
			// as in the next test.
			var receipt = _Fly.Execute<IssueReceiptResponse>(new IssueReceiptRequest(Guid.NewGuid())
			{
				UserId = Ana, TableId = 1, OrderGroupNumber = (short)group.GroupNumber, PaymentSpec = new PaymentSpec { PaymentType = PaymentTypeEnum.Cash, CashAmount = 20 },
				ReturnOrdersAfterIssueReceipt = true, PrintReceiptOnZaltarioFly = true,
			});

			Assert.Equal(IssueReceiptResponse.IssuedStatus.Issued, receipt.Status);
			Assert.Empty(receipt.RemainingOrders);
			Assert.Contains("Total", receipt.ReceiptJson);
			Assert.Equal(TableStatus.TableState.Free, State(1));
			// Six decimal places absorb rounding between the client's sum and the server's.
			Assert.Equal(total, CashTakenBy(Ana) - cashBefore, 6);
		}

		private double CashTakenBy(long userId)
		{
			var status = _Fly.Execute<GetCashRegisterStatusResponse>(new GetCashRegisterStatusRequest(Guid.NewGuid()) { WorkStationId = _Fly.WorkStationId });
			// Sums every cash entry of the user at the fixture's workstation; a user with no
			// entries gives 0.
			return status.UserCashRegisterStatuses.Where(s => s.UserId == userId).Sum(s => s.Cash);
		}

		[Fact]
		public void ReceiptIsRefusedForShortCashAndForAnotherWaitersBill()
		{
			LoadConfiguration();
			var group = Assert.Single(Order(Ana, 5, 0, new OrderItem { ItemId = 4, Quantity = 1 }).PreviousOrders);
			IssueReceiptResponse Pay(long userId, double cash) => _Fly.Execute<IssueReceiptResponse>(new IssueReceiptRequest(Guid.NewGuid())
			{
				UserId = userId, TableId = 5, OrderGroupNumber = (short)group.GroupNumber, PaymentSpec = new PaymentSpec { PaymentType = PaymentTypeEnum.Cash, CashAmount = cash },
			});

			// Short cash is checked while ana, who owns the bill, pays, so only the amount can
			// cause the refusal.
			var shortCash = Pay(Ana, 1);
			Assert.Equal(IssueReceiptResponse.IssuedStatus.NotIssued, shortCash.Status);
			Assert.Contains("less than the total", shortCash.Error);
			// Enough cash this time, so the refusal can only come from marko paying ana's bill.
			var othersBill = Pay(Marko, 100);
			Assert.Equal(IssueReceiptResponse.IssuedStatus.NotIssued, othersBill.Status);
			Assert.Contains("may not issue", othersBill.Error);
			// Neither refused payment changed anything, so the table keeps its order.
			Assert.Equal(TableStatus.TableState.Occupied, State(5));
		}

		[Fact]
		public void TableBalanceLocksTheTableUntilUnlocked()
		{
			LoadConfiguration();
			int number = Assert.Single(Order(Ana, 3, 0, Espresso()).PreviousOrders).GroupNumber;

			Assert.True(_Fly.Execute<TableBalanceResponse>(new TableBalanceRequest(Guid.NewGuid()) { UserId = Ana, TableId = 3, GroupNumber = number }).Success);
			Assert.Equal(TableStatus.TableState.Balance, State(3));
			// An order on a balanced group is refused with Success false, not with an exception.
			Assert.False(Order(Ana, 3, number, Espresso()).Success);

			// marko lacks the right to unlock; the server's error comes back as 007's exception.
			var refused = Assert.Throws<Exception>(() => _Fly.Execute<TableUnlockResponse>(new TableUnlockRequest(Guid.NewGuid()) { UserId = Marko, TableId = 3, GroupNumber = number }));
			Assert.Contains("may not unlock", refused.Message);
			// Ana holds the unlock right; a refusal here would surface as an exception and fail
			// the test.
			_Fly.Execute<TableUnlockResponse>(new TableUnlockRequest(Guid.NewGuid()) { UserId = Ana, TableId = 3, GroupNumber = number });

			Assert.True(Order(Ana, 3, number, Espresso()).Success);
			Assert.Equal(TableStatus.TableState.Occupied, State(3));
		}

		[Fact]
		public void RepeatedRequestIdIsAnsweredFromTheStoredReply()
		{
			LoadConfiguration();
			// Credentials are set on the request itself because it is also written raw to a
			// socket, bypassing Execute.
			var request = new IssueTableOrderRequest(Guid.NewGuid()) { UserId = Ana, TableId = 4, OrderItems = new List<OrderItem> { Espresso() }, DeviceId = FlyClientFixture.DeviceId, AuthenticationToken = _Fly.Token };

			// The first send is answered, but the connection drops before the client's ack.
			using (var tcp = new TcpClient("127.0.0.1", _Fly.Server.Port))
			{
				// The serializer gives the same frame ExecuteRequest would send, and one reply is
				// read back. The using block then closes the socket without acknowledging it.
				var frame = ZaltarioFlyServer.Default.Serializer.Serialize(request);
				tcp.GetStream().Write(frame, 0, frame.Length);
				Assert.IsType<IssueTableOrderResponse>(ZaltarioFlyServer.Default.Serializer.Deserialize(tcp.GetStream(), out _, out _));
			}
			// The same object goes out again with the same request id. Success, together with the
			// single order below, shows the stored reply was returned and the order was not added
			// twice.
			Assert.True(((IssueTableOrderResponse)ZaltarioFlyServer.Default.ExecuteRequest(request)).Success);

			var orders = _Fly.Execute<GetAllTableOrdersResponse>(new GetAllTableOrdersRequest(Guid.NewGuid()) { TableId = 4 });
			Assert.Single(Assert.Single(orders.Groups).Orders);
		}

		[Fact]
		public void CacheDeltaSendsOnlyWhatChangedSinceTheClientsRevision()
		{
			// Clearing the cache resets its revision so the next load is a full one; the
			// workstation is then picked again as the fixture did.
			ClientCache.Default.Clear();
			ClientCache.Default.ChangeCurrentRadnaStanica(_Fly.WorkStationId);

			var full = LoadConfiguration();
			Assert.NotNull(full.Items);
			Assert.Equal(full.Revision, ClientCache.Default.GetCurrentRevision());
			// Regions sort by their Order field; region 1 is expected to hold tables H1 to H3.
			Assert.Equal(new[] { "Hall", "Terrace" }, ClientCache.Default.Reoni.Values.OrderBy(r => r.Order).Select(r => r.Name));
			Assert.Equal(new[] { "H1", "H2", "H3" }, ClientCache.Default.Reoni[1].TableButtons.Select(t => t.Code));

			// Loading again at the same revision brings no items or table buttons, yet the cache
			// keeps its 6 items.
			var again = LoadConfiguration();
			Assert.Null(again.Items);
			Assert.Null(again.TableButtons);
			Assert.Equal(full.Revision, again.Revision);
			Assert.Equal(6, ClientCache.Default.Artikli.Count);
		}

		[Fact]
		public void TooOldClientIsRefusedExceptForCheckVersion()
		{
			// Minimum version 2000 is above the fixture's 1040, so every ordinary request is
			// refused; the using block stops the process.
			using (var strict = new FlyServerProcess("--min-client-version", "2000"))
			{
				// UseServer repoints the shared static client. The finally block sets it back so
				// later tests do not talk to a stopped process.
				_Fly.UseServer(strict);
				try
				{
					var refused = Assert.Throws<IncompatibleVersionException>(() => _Fly.Execute<LoginResponse>(new LoginRequest(Guid.NewGuid()) { Password = "1111" }));
					Assert.Equal(VersionIncompatibilityType.ClientTooOld, refused.IncompatibilityType);
					Assert.Equal(FlyClientFixture.ClientVersion, refused.ActualVersion);
					Assert.Equal(2000, refused.MinimumRequiredVersion);
					Assert.Contains("2000", refused.Message);

					// CheckVersion is still answered, flagging the required update instead of
					// refusing.
					var version = _Fly.Execute<CheckVersionResponse>(new CheckVersionRequest(Guid.NewGuid()) { ClientVersion = FlyClientFixture.ClientVersion });
					Assert.True(version.UpdateRequired);
				}
				finally
				{
					_Fly.UseServer(_Fly.Server);
				}
			}
		}

		[Fact]
		public void UnpairedDeviceIsRefused()
		{
			// The fixture pairs with the device id followed by 4321; "stranger0000" does not fit
			// that pattern and is refused with an exception.
			var pairing = Assert.Throws<Exception>(() => ZaltarioFlyServer.Default.ExecuteRequest(new GetAuthenticationDataRequest(Guid.NewGuid()) { RequestString = "stranger0000" }));
			Assert.Contains("Wrong access code", pairing.Message);

			// An unpaired device's login comes back as a status rather than an exception, unlike
			// the table-status request below.
			var login = (LoginResponse)ZaltarioFlyServer.Default.ExecuteRequest(new LoginRequest(Guid.NewGuid()) { Password = "1111", DeviceId = "stranger" });
			Assert.Equal(LoginResponse.LoginStatus.AccessDenied, login.Status);
			var statuses = Assert.Throws<Exception>(() => ZaltarioFlyServer.Default.ExecuteRequest(new GetTableStatusesRequest(Guid.NewGuid()) { UserId = Ana, DeviceId = "stranger" }));
			Assert.Contains("not paired", statuses.Message);
		}

		[Fact]
		public void RequestRefusedWithAnErrorReachesTheServerAgainWhenRetried()
		{
			// Device "latecomer" is not yet paired, so this first send is refused.
			var request = new GetTableStatusesRequest(Guid.NewGuid()) { UserId = Ana, DeviceId = "latecomer" };
			Assert.Throws<Exception>(() => ZaltarioFlyServer.Default.ExecuteRequest(request));

			// After pairing, the same request object, with the same request id, is sent again. It
			// gets a real answer, so the earlier refusal was not kept as that id's stored reply.
			var pairing = (GetAuthenticationDataResponse)ZaltarioFlyServer.Default.ExecuteRequest(new GetAuthenticationDataRequest(Guid.NewGuid()) { RequestString = "latecomer4321" });
			request.AuthenticationToken = pairing.AuthenticationToken;
			var statuses = (GetTableStatusesResponse)ZaltarioFlyServer.Default.ExecuteRequest(request);
			Assert.NotEmpty(statuses.TableStatuses);
		}
	}
}
