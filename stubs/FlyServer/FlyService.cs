// Stand-in for the Fly POS server: its state and the answer to each of 006's requests, computed from
// the data file and from what clients sent before. Tables hold open order groups, folios hold their
// orders, receipts close them into the cash register, and orders sent to the kitchen turn into
// "order ready" notifications after the kitchen time from the settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;
using GroupOrders = Zaltario.Fly.Server.Interface.Responses.GetAllTableOrdersResponse.GroupOrders;
using FolioOrders = Zaltario.Fly.Server.Interface.Responses.GetFolioOrdersResponse.FolioOrders;
using Line = Zaltario.Fly.Server.Interface.Types.PreviousOrder.Item;

namespace FlyServer
{
	public class FlyService
	{
		private class WorkOrder
		{
			public long Id, UserId, TableId, Revision;
			public string TableCode;
			public DateTime ReadyAt;
			public bool Read;
		}

		private class CheckerEntry
		{
			public PreviousOrder Order;
			public string Label;
			public DateTime EditedAt;
		}

		private readonly FlyData _Data;
		private readonly ConfigurationData _Config;
		private readonly object _Lock = new object();
		private readonly Dictionary<Guid, byte[]> _Replies = new Dictionary<Guid, byte[]>();
		private readonly Dictionary<long, List<GroupOrders>> _Tables = new Dictionary<long, List<GroupOrders>>();
		private readonly List<FolioOrders> _Folios = new List<FolioOrders>();
		private readonly HashSet<long> _TakeawayFolios = new HashSet<long>();
		private readonly List<WorkOrder> _WorkOrders = new List<WorkOrder>();
		private readonly List<CheckerEntry> _History = new List<CheckerEntry>();
		private long _NextId = 1;
		private long _NotificationRevision;

		public FlyService(FlyData data)
		{
			_Data = data;
			_Config = data.Configuration;
		}

		#region Transport

		/// <summary>
		/// Runs a request once and returns its reply frame; a request id seen before gets the stored
		/// frame back until the client acknowledges it.
		/// </summary>
		public byte[] Execute(Request request, RequestResponseSerializer serializer)
		{
			lock (_Lock)
			{
				if (_Replies.TryGetValue(request.RequestId, out var stored))
					return stored;

				Response response;
				try
				{
					response = Dispatch(request);
				}
				catch (Exception e)
				{
					response = Error(e);
				}
				var reply = serializer.Serialize(response);
				if (request.RequestId != Guid.Empty)
					_Replies[request.RequestId] = reply;
				return reply;
			}
		}

		public void Acknowledge(Guid requestId)
		{
			lock (_Lock)
				_Replies.Remove(requestId);
		}

		public static ErrorResponse Error(Exception e)
		{
			return new ErrorResponse { ExceptionName = e.GetType().Name, ErrorMessage = e.Message, StackTrace = e.StackTrace, InnerException = e.InnerException?.Message };
		}

		private Response Dispatch(Request request)
		{
			if (request is GetAuthenticationDataRequest pairing)
				return Pair(pairing);

			var protectedRequest = (ProtectedRequest)request;
			// The token a device got last, from any server of the venue, is the one that counts.
			bool paired = protectedRequest.DeviceId != null && System.IO.File.Exists(_Data.PairingsFile)
				&& System.IO.File.ReadLines(_Data.PairingsFile).LastOrDefault(l => l.StartsWith(protectedRequest.DeviceId + "\t", StringComparison.Ordinal)) == protectedRequest.DeviceId + "\t" + protectedRequest.AuthenticationToken;
			switch (request)
			{
				case CheckVersionRequest r: return CheckVersion(r);
				case GetUpdateRequest _: return new GetUpdateResponse { Data = System.IO.File.Exists(_Data.Settings.UpdateFile ?? "") ? System.IO.File.ReadAllBytes(_Data.Settings.UpdateFile) : null };
				case LoginRequest r: return Login(r, paired);
			}
			if (!paired)
				throw new UnauthorizedAccessException("This device is not paired with the server.");

			switch (request)
			{
				case GetConfigurationDataRequest r: return Delta(new GetConfigurationDataResponse { ConfigurationData = Configuration() }, r);
				case GetTableStatusesRequest r: return GetTableStatuses(r);
				case GetFolioStatusesRequest r: return GetFolioStatuses(r);
				case GetAllTableOrdersRequest r:
					var tableOrders = Delta(new GetAllTableOrdersResponse(), r);
					tableOrders.Groups.AddRange(Groups(Table(r.TableId).Id));
					return tableOrders;
				case GetFolioOrdersRequest r:
					var folioOrders = Delta(new GetFolioOrdersResponse(), r);
					folioOrders.Orders.Add(Folio(r.FolioId));
					return folioOrders;
				case GetNextGangRequest r: return Delta(new GetNextGangResponse { GangId = NextGang(r.GangOrder) }, r);
				case GetCacheDeltaRequest r: return Delta(new GetCacheDeltaResponse(), r);
				case GetTableOrderGroupsRequest r:
					var numbers = new GetTableOrderGroupsResponse();
					numbers.OrderGroupNumbers.AddRange(Groups(Table(r.TableId).Id).Select(g => (short)g.GroupNumber));
					return numbers;
				case IssueTableOrderRequest r: return IssueTableOrder(r);
				case IssueFolioOrderRequest r: return IssueFolioOrder(r);
				case ChangeFolioOrderRequest r: return ChangeFolioOrder(r);
				case IssueReceiptRequest r: return IssueReceipt(r);
				case IssueFolioReceiptRequest r: return IssueFolioReceipt(r);
				case IssueQuickOrderRequest r: return IssueQuickOrder(r);
				case CancelItemRequest r: return Cancel(r, new CancelItemResponse(), r.UserId, r.TableId, r.GroupNumber, r.ItemId, false, r.CancellationReason, r.PrintReceiptOnZaltarioFly, r.ReturnOrders);
				case CancelOrderRequest r: return Cancel(r, new CancelOrderResponse(), r.UserId, r.TableId, r.GroupNumber, r.ItemId, true, r.CancellationReason, r.PrintReceiptOnZaltarioFly, r.ReturnOrders);
				case CancelFolioItemRequest r: return CancelFolio(r, new CancelFolioItemResponse(), r.UserId, r.FolioId, r.ItemId, false, r.CancellationReason, r.PrintReceiptOnZaltarioFly, r.ReturnOrders);
				case CancelFolioOrderRequest r: return CancelFolio(r, new CancelFolioOrderResponse(), r.UserId, r.FolioId, r.ItemId, true, r.CancellationReason, r.PrintReceiptOnZaltarioFly, r.ReturnOrders);
				case JoinOrderGroupsRequest r: return JoinOrderGroups(r);
				case TransferChargesRequest r: return TransferCharges(r);
				case TableBalanceRequest r: return TableBalance(r);
				case TableUnlockRequest r: return TableUnlock(r);
				case FireItemRequest r: return Fire(new FireItemResponse(), r.UserId, r.TableId, r.GroupNumber, r.ItemId);
				case FireAllForGroupRequest r: return Fire(new FireAllForGroupResponse(), r.UserId, r.TableId, r.GroupNumber, null);
				case AddTableGuestRequest r: return AddTableGuest(r);
				case SetDiscountRequest r: return SetDiscount(r);
				case SetFolioDiscountRequest r: return SetFolioDiscount(r);
				case GetCashRegisterStatusRequest r: return GetCashRegisterStatus(r);
				case GetNotificationsRequest r:
					var notifications = new GetNotificationsResponse();
					notifications.Notifications.AddRange(ReadyOrders(r.UserId, r.Revision));
					return notifications;
				case NotificationReadRequest r:
					WorkOrderById(r.WorkOrderId).Read = true;
					return new NotificationReadResponse { WorkOrderId = r.WorkOrderId };
				case GetWorkOrderStatusRequest r:
					// No response class of its own: the work order comes back as a notification
					// once the kitchen has it ready, and the list stays empty until then.
					var workOrder = WorkOrderById(r.WorkOrderId);
					var status = new GetNotificationsResponse();
					status.Notifications.AddRange(ReadyOrders(workOrder.UserId, 0).Where(n => n.WorkOrderId == workOrder.Id));
					return status;
				case GetCheckerOrdersRequest r: return GetCheckerOrders(r);
				case PingServerRequest _: return new EmptyResponse();
			}
			throw new NotSupportedException("The server does not handle " + request.GetType().Name + ".");
		}

		#endregion

		#region Device, version, login, cache

		private Response Pair(GetAuthenticationDataRequest r)
		{
			// The request string is the device id followed by the venue's access code.
			var code = _Data.Settings.AccessCode ?? "";
			if (r.RequestString == null || r.RequestString.Length <= code.Length || !r.RequestString.EndsWith(code, StringComparison.Ordinal))
				throw new UnauthorizedAccessException("Wrong access code.");

			var deviceId = r.RequestString.Substring(0, r.RequestString.Length - code.Length);
			var token = Guid.NewGuid().ToString("N");
			System.IO.File.AppendAllText(_Data.PairingsFile, deviceId + "\t" + token + Environment.NewLine);
			Console.WriteLine("Paired device {0} ({1}, {2})", deviceId, r.DeviceName, r.DeviceType);
			return new GetAuthenticationDataResponse { AccountName = _Data.Settings.AccountName, AuthenticationToken = token };
		}

		private Response CheckVersion(CheckVersionRequest r)
		{
			var response = new CheckVersionResponse
			{
				UpdateRequired = r.ClientVersion < _Data.Settings.MinimumClientVersion,
				LatestClientVersionCode = _Data.Settings.LatestClientVersionCode,
				LatestClientVersionName = _Data.Settings.LatestClientVersionName,
			};
			response.WorkStations.AddRange(_Data.WorkStations);
			return response;
		}

		private Response Login(LoginRequest r, bool paired)
		{
			var response = Delta(new LoginResponse(), r);
			var user = _Data.Users.FirstOrDefault(u => u.Pin == r.Password);
			if (!paired)
				response.Status = LoginResponse.LoginStatus.AccessDenied;
			else if (user == null || string.IsNullOrEmpty(r.Password))
				response.Status = LoginResponse.LoginStatus.WrongPassword;
			else
			{
				response.Status = LoginResponse.LoginStatus.LoginSuccess;
				response.User = new UserInfo { Id = user.Id, UserName = user.UserName, HasAdminRights = user.HasAdminRights, ShouldSpecifyGuestCount = user.ShouldSpecifyGuestCount, Privileges = user.Privileges };
			}
			return response;
		}

		private ConfigurationData Configuration()
		{
			_Config.ActivePricelistId = ActivePricelist();
			return _Config;
		}

		private long CurrentRevision
		{
			get
			{
				return new[] { _Data.Settings.Revision, MaxRevision(_Data.Items.Select(i => i.Revision)), MaxRevision(_Data.GroupButtons.Select(b => b.Revision)),
					MaxRevision(_Data.SubgroupButtons.Select(b => b.Revision)), MaxRevision(_Data.ItemButtons.Select(b => b.Revision)),
					MaxRevision(_Data.Regions.Select(b => b.Revision)), MaxRevision(_Data.TableButtons.Select(b => b.Revision)) }.Max();
			}
		}

		private static long MaxRevision(IEnumerable<long> revisions)
		{
			return revisions.DefaultIfEmpty(0).Max();
		}

		/// <summary>
		/// Fills the cache part of a reply. A full delta sends each list that changed after the
		/// client's revision and null for the others; status only tells whether the client is behind.
		/// The revision is always sent.
		/// </summary>
		private T Delta<T>(T response, GetCacheDeltaRequest request) where T : GetCacheDeltaResponse
		{
			long revision = CurrentRevision;
			response.Revision = revision;
			response.IsCacheOutOfSync = request.Revision < revision;
			response.ActivePriceListId = ActivePricelist();
			response.Contents = request.CacheRequestMode == CacheRequestMode.RequestCacheDelta ? CacheDeltaResponseContents.CacheDelta
				: request.CacheRequestMode == CacheRequestMode.RequestCacheDeltaStatusOnly ? CacheDeltaResponseContents.CacheDeltaSyncStatus : CacheDeltaResponseContents.Void;

			bool full = request.CacheRequestMode == CacheRequestMode.RequestCacheDelta;
			List<TItem> Changed<TItem>(List<TItem> list, Func<TItem, long> itemRevision)
			{
				long listRevision = itemRevision == null ? _Data.Settings.Revision : MaxRevision(list.Select(itemRevision));
				return full && listRevision > request.Revision ? list : null;
			}
			response.Items = Changed(_Data.Items, i => i.Revision);
			response.GroupButtons = Changed(_Data.GroupButtons, b => b.Revision);
			response.SubgroupButtons = Changed(_Data.SubgroupButtons, b => b.Revision);
			response.ItemButtons = Changed(_Data.ItemButtons, b => b.Revision);
			response.Regions = Changed(_Data.Regions, b => b.Revision);
			response.TableButtons = Changed(_Data.TableButtons, b => b.Revision);
			response.ClientInfos = Changed(_Data.ClientInfos, null);
			response.VipGuestInfos = Changed(_Data.VipGuestInfos, null);
			response.RepresentInfos = Changed(_Data.RepresentInfos, null);
			response.CancellationReasons = Changed(_Data.CancellationReasons, null);
			response.TaxRates = Changed(_Data.TaxRates, null);
			response.Gangs = Changed(_Data.Gangs, null);
			response.PriceListRules = Changed(_Data.PriceListRules, null);
			return response;
		}

		/// <summary>
		/// The price list of the active rule with the highest priority that applies now, else the
		/// default one.
		/// </summary>
		private long ActivePricelist()
		{
			var now = DateTime.Now;
			var rule = _Data.PriceListRules.Where(r => r.Active && RuleApplies(r, now)).OrderByDescending(r => r.Priority).FirstOrDefault();
			return rule?.PriceListId ?? _Config.DefaultPricelistId;
		}

		private static bool RuleApplies(PriceListRule rule, DateTime now)
		{
			bool day = new[] { rule.Sunday, rule.Monday, rule.Tuesday, rule.Wednesday, rule.Thursday, rule.Friday, rule.Saturday }[(int)now.DayOfWeek];
			return day && (rule.ValidFromDate == null || now.Date >= rule.ValidFromDate.Value.Date) && (rule.ValidToDate == null || now.Date <= rule.ValidToDate.Value.Date)
				&& (rule.TimeFrom == null || now.TimeOfDay >= rule.TimeFrom.Value.TimeOfDay) && (rule.TimeTo == null || now.TimeOfDay <= rule.TimeTo.Value.TimeOfDay);
		}

		private long NextGang(int gangOrder)
		{
			var gangs = _Data.Gangs.OrderBy(g => g.Order).ToList();
			// After the last course the last one stays.
			return (gangs.FirstOrDefault(g => g.Order > gangOrder) ?? gangs.LastOrDefault())?.Id ?? 0;
		}

		#endregion

		#region Look-ups

		private FlyUser User(long id)
		{
			return _Data.Users.FirstOrDefault(u => u.Id == id) ?? throw new ArgumentException("Unknown user " + id + ".");
		}

		private TableButton Table(long id)
		{
			return _Data.TableButtons.FirstOrDefault(t => t.Id == id) ?? throw new ArgumentException("Unknown table " + id + ".");
		}

		private Item FindItem(long id)
		{
			return _Data.Items.FirstOrDefault(i => i.Id == id) ?? throw new ArgumentException("Unknown item " + id + ".");
		}

		private FolioOrders Folio(long id)
		{
			return _Folios.FirstOrDefault(f => f.IdZaduzenja == id) ?? throw new ArgumentException("No open folio " + id + ".");
		}

		private WorkOrder WorkOrderById(long id)
		{
			return _WorkOrders.FirstOrDefault(w => w.Id == id) ?? throw new ArgumentException("Unknown work order " + id + ".");
		}

		private List<GroupOrders> Groups(long tableId)
		{
			if (!_Tables.TryGetValue(tableId, out var groups))
				_Tables[tableId] = groups = new List<GroupOrders>();
			return groups;
		}

		private GroupOrders Group(long tableId, long groupNumber)
		{
			return Groups(Table(tableId).Id).FirstOrDefault(g => g.GroupNumber == groupNumber);
		}

		private long WorkStation(ProtectedRequest request)
		{
			long.TryParse(request.WorkStationId, out var id);
			return id;
		}

		#endregion

		#region Pricing

		/// <summary>
		/// A guest's price list and discount win over the venue's; the three ids are the group's or
		/// folio's represent, client (company) and VIP guest.
		/// </summary>
		private (long pricelist, double discount) GuestTerms(long representId, long clientId, long vipGuestId)
		{
			var represent = _Data.RepresentInfos.FirstOrDefault(g => g.Id == representId);
			var client = _Data.ClientInfos.FirstOrDefault(g => g.Id == clientId);
			var vip = _Data.VipGuestInfos.FirstOrDefault(g => g.Id == vipGuestId);
			long pricelist = new[] { represent?.PricelistId ?? 0, client?.PricelistId ?? 0, vip?.PricelistId ?? 0 }.FirstOrDefault(p => p > 0);
			double discount = new[] { represent?.Discount ?? 0, client?.Discount ?? 0, vip?.Discount ?? 0 }.Max();
			return (pricelist > 0 ? pricelist : ActivePricelist(), discount);
		}

		private double Round(double value)
		{
			return Math.Round(value, _Config.CurrencyDecimals, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// One order line priced from the price list, or from the client where prices may be typed
		/// in. Modifier values that stand for an item carry that item's price.
		/// </summary>
		private Line NewLine(OrderItem orderItem, long pricelist)
		{
			var item = FindItem(orderItem.ItemId);
			bool typedPrice = (_Config.CanChangePriceOnEntry || item.MandatoryPriceChange) && orderItem.UnitPrice > 0;
			var line = new Line
			{
				Id = _NextId++,
				ItemId = item.Id,
				UnitPrice = typedPrice ? orderItem.UnitPrice : (double)item.GetPrice(pricelist),
				Quantity = orderItem.Quantity,
				IsOnHold = orderItem.IsOnHold && _Config.IsHoldAndFireEnabled,
				PreparationNote = orderItem.PreparationNote,
				DiscountOverride = orderItem.Discount,
				GangId = orderItem.GangId ?? item.GangId,
				Modifiers = new List<Line.Modifier>(),
			};
			foreach (var selected in orderItem.ModifierValues ?? new List<ModifierValueReference>())
			{
				var value = (item.Modifiers ?? new List<Item.Modifier>()).SelectMany(m => m.Values ?? new List<Item.Modifier.Value>()).FirstOrDefault(v => v.Id == selected.Id);
				var soldItem = value?.ItemId != null ? FindItem(value.ItemId.Value) : null;
				double price = soldItem != null && _Config.ModifiersChangePrice ? (double)soldItem.GetPrice(pricelist) * (value.ItemQuantity ?? 1) * selected.Quantity : 0;
				var modifier = new Line.Modifier { Id = selected.Id, Quantity = selected.Quantity, Name = value?.Name ?? selected.Name, TotalPrice = Round(price), SoldAsItem = soldItem != null && _Config.ModifierIsSoldAsItem };
				if (!modifier.SoldAsItem && !typedPrice)
					line.UnitPrice += modifier.TotalPrice;
				line.Modifiers.Add(modifier);
			}
			return line;
		}

		/// <summary>
		/// The line's own discount (DiscountOverride) wins over the group's (Discount).
		/// </summary>
		private void PriceLine(Line line, double groupDiscount)
		{
			double tax = FindItem(line.ItemId).TaxPercent;
			line.Discount = groupDiscount;
			double factor = 1 - (line.DiscountOverride != 0 ? line.DiscountOverride : line.Discount) / 100;
			line.UnitDiscountPrice = Round(line.UnitPrice * factor);
			line.UnitPriceWithoutTax = _Config.PricesAreWithTax ? Round(line.UnitPrice / (1 + tax / 100)) : line.UnitPrice;
			foreach (var modifier in line.Modifiers)
			{
				modifier.TotalDiscountPrice = Round(modifier.TotalPrice * factor);
				modifier.TotalPriceWithoutTax = _Config.PricesAreWithTax ? Round(modifier.TotalPrice / (1 + tax / 100)) : modifier.TotalPrice;
			}
		}

		private void PriceAll(List<PreviousOrder> orders, double? discount, long representId, long clientId, long vipGuestId)
		{
			double groupDiscount = discount ?? GuestTerms(representId, clientId, vipGuestId).discount;
			foreach (var line in orders.SelectMany(o => o.Items))
				PriceLine(line, groupDiscount);
		}

		private double LineTotal(Line line)
		{
			if (line.Cancelled)
				return 0;
			double total = line.Quantity * (line.UnitDiscountPrice + line.Modifiers.Where(m => m.SoldAsItem).Sum(m => m.TotalDiscountPrice));
			return _Config.PricesAreWithTax ? total : total * (1 + FindItem(line.ItemId).TaxPercent / 100);
		}

		/// <summary>
		/// What the guest pays: the lines, then the service charge, then the round-off rule.
		/// </summary>
		private double Total(IEnumerable<PreviousOrder> orders)
		{
			double total = orders.SelectMany(o => o.Items).Sum(LineTotal);
			if (_Config.ServiceChargeActive)
				total *= 1 + _Config.ServiceChargePercent / 100;
			if (_Config.RoundoffActive && _Config.RoundoffRule > 0)
				total = (_Config.RoundoffToUpperValue ? Math.Ceiling(total / _Config.RoundoffRule - 1e-9) : Math.Round(total / _Config.RoundoffRule, MidpointRounding.AwayFromZero)) * _Config.RoundoffRule;
			return Round(total);
		}

		#endregion

		#region Orders

		/// <summary>
		/// Prices the items as a new order, sends what is not on hold to the kitchen and keeps the
		/// order for the checker.
		/// </summary>
		private PreviousOrder AddOrder(List<PreviousOrder> orders, FlyUser user, List<OrderItem> items, long pricelist, long tableId, string label)
		{
			var order = new PreviousOrder
			{
				Id = _NextId++,
				OrderNumber = _History.Count + 1,
				IssuedAt = DateTime.Now,
				UserId = user.Id,
				Username = user.UserName,
				Items = items.Select(i => NewLine(i, pricelist)).ToList(),
			};
			orders.Add(order);
			_History.Add(new CheckerEntry { Order = order, Label = label, EditedAt = order.IssuedAt });
			SendToKitchen(user.Id, tableId, label, order.Items);
			return order;
		}

		private void SendToKitchen(long userId, long tableId, string label, IEnumerable<Line> lines)
		{
			if (lines.Any(l => !l.IsOnHold && !l.Cancelled))
				_WorkOrders.Add(new WorkOrder { Id = _NextId++, UserId = userId, TableId = tableId, TableCode = label, ReadyAt = DateTime.Now.AddSeconds(_Data.Settings.KitchenSeconds) });
		}

		/// <summary>
		/// Unread "order ready" entries of a user newer than the revision; a work order gets its
		/// revision when the kitchen time has passed.
		/// </summary>
		private List<OrderReadyInfo> ReadyOrders(long userId, long sinceRevision)
		{
			foreach (var workOrder in _WorkOrders.Where(w => w.Revision == 0 && w.ReadyAt <= DateTime.Now))
				workOrder.Revision = ++_NotificationRevision;
			return _WorkOrders.Where(w => w.UserId == userId && w.Revision > sinceRevision && !w.Read)
				.Select(w => new OrderReadyInfo { UserId = w.UserId, Revision = w.Revision, WorkOrderId = w.Id, TableId = w.TableId, TableCode = w.TableCode, DepartmentName = _Data.Settings.KitchenName })
				.ToList();
		}

		private static string Validate(bool allowed, string refusal)
		{
			return allowed ? null : refusal;
		}

		private string CheckItems(List<OrderItem> items)
		{
			if (items == null || items.Count == 0)
				return "The order has no items.";
			foreach (var item in items)
				FindItem(item.ItemId);
			return null;
		}

		private GroupOrders OpenGroup(TableButton table, FlyUser user, long number)
		{
			var groups = Groups(table.Id);
			var group = new GroupOrders
			{
				GroupNumber = number > 0 && groups.All(g => g.GroupNumber != number) ? (int)number : groups.Select(g => g.GroupNumber).DefaultIfEmpty(0).Max() + 1,
				// -1 is the client's "no guest".
				IdClana = -1, IdReprezenta = -1, IdKomitenta = -1,
				IdKorisnikaKreiranja = user.Id,
				UsernameKorisnikaKreiranja = user.UserName,
				VremeKreiranja = DateTime.Now,
				IdStola = table.Id,
				SifraStola = table.Code,
			};
			groups.Add(group);
			return group;
		}

		private static void SetGuest(GroupOrders group, long representId, long clientId, long vipGuestId)
		{
			if (representId > 0) group.IdReprezenta = representId;
			if (clientId > 0) group.IdKomitenta = clientId;
			if (vipGuestId > 0) group.IdClana = vipGuestId;
		}

		private Response IssueTableOrder(IssueTableOrderRequest r)
		{
			var user = User(r.UserId);
			var table = Table(r.TableId);
			var groups = Groups(table.Id);
			var group = groups.FirstOrDefault(g => g.GroupNumber == r.OrderGroupNumber);
			var response = new IssueTableOrderResponse();
			response.FailureReason = Validate(user.Privileges.CanOrder, "The user may not order.")
				?? Validate(user.Privileges.CanOrderOnOthersTables || groups.All(g => g.IdKorisnikaKreiranja == user.Id), "The table is another waiter's.")
				?? Validate(group == null || !group.HasTableBalanceBeenIssued, "The table balance was issued; unlock the table first.")
				?? CheckItems(r.OrderItems);
			if (response.FailureReason == null)
			{
				group ??= OpenGroup(table, user, r.OrderGroupNumber);
				if (r.Discount.HasValue) group.Discount = r.Discount;
				SetGuest(group, r.RepresentId, r.ClientId != 0 ? r.ClientId : r.CompanyId, 0);
				if (r.NumberOfGuests > 0) group.NumberOfGuests = r.NumberOfGuests;
				var order = AddOrder(group.Orders, user, r.OrderItems, GuestTerms(group.IdReprezenta, group.IdKomitenta, group.IdClana).pricelist, table.Id, table.Code);
				PriceAll(group.Orders, group.Discount, group.IdReprezenta, group.IdKomitenta, group.IdClana);
				response.Success = true;
				if (r.PrintReceiptOnZaltarioFly)
					response.ReceiptJson = Document(user, "Order " + order.OrderNumber + ", table " + table.Code, order.Items, null);
			}
			if (r.ReturnOrdersAfterIssueOrder)
				response.PreviousOrders = groups;
			return response;
		}

		private FolioOrders OpenFolio(FlyUser user, string name)
		{
			var folio = new FolioOrders { IdZaduzenja = _NextId++, NazivGosta = name, IdClana = -1, IdReprezenta = -1, IdKomitenta = -1, IdKorisnikaKreiranja = user.Id, UsernameKorisnikaKreiranja = user.UserName, VremeKreiranja = DateTime.Now, Orders = new List<PreviousOrder>() };
			_Folios.Add(folio);
			return folio;
		}

		private void ChangeFolio(FolioOrders folio, string name, long representId, long clientId, bool takeaway)
		{
			if (name != null) folio.NazivGosta = name;
			if (representId > 0) folio.IdReprezenta = representId;
			if (clientId > 0) folio.IdKomitenta = clientId;
			if (takeaway) _TakeawayFolios.Add(folio.IdZaduzenja); else _TakeawayFolios.Remove(folio.IdZaduzenja);
		}

		private Response IssueFolioOrder(IssueFolioOrderRequest r)
		{
			var user = User(r.UserId);
			var folio = r.FolioId.HasValue ? Folio(r.FolioId.Value) : null;
			var response = new IssueFolioOrderResponse();
			response.FailureReason = Validate(user.Privileges.CanOrder, "The user may not order.")
				?? Validate(folio != null || user.Privileges.CanCreateFolios, "The user may not open folios.")
				?? CheckItems(r.OrderItems);
			if (response.FailureReason == null)
			{
				folio ??= OpenFolio(user, r.FolioName);
				ChangeFolio(folio, r.FolioName, r.RepresentId, r.ClientId != 0 ? r.ClientId : r.CompanyId, r.Takeaway);
				if (r.Discount.HasValue) folio.Discount = r.Discount;
				var order = AddOrder(folio.Orders, user, r.OrderItems, GuestTerms(folio.IdReprezenta, folio.IdKomitenta, folio.IdClana).pricelist, 0, folio.NazivGosta);
				PriceAll(folio.Orders, folio.Discount, folio.IdReprezenta, folio.IdKomitenta, folio.IdClana);
				response.Success = true;
				response.IdZaduzenja = folio.IdZaduzenja;
				if (r.PrintReceiptOnZaltarioFly)
					response.ReceiptJson = Document(user, "Order " + order.OrderNumber + ", " + folio.NazivGosta, order.Items, null);
				if (r.ReturnOrdersAfterIssueOrder)
					response.PreviousOrders = new List<FolioOrders> { folio };
			}
			return response;
		}

		private Response ChangeFolioOrder(ChangeFolioOrderRequest r)
		{
			User(r.UserId);
			var folio = Folio(r.FolioId);
			ChangeFolio(folio, r.FolioName, r.RepresentId, r.ClientId != 0 ? r.ClientId : r.CompanyId, r.Takeaway);
			PriceAll(folio.Orders, folio.Discount, folio.IdReprezenta, folio.IdKomitenta, folio.IdClana);
			return new ChangeFolioOrderResponse { Success = true, IdZaduzenja = folio.IdZaduzenja };
		}

		#endregion

		#region Receipts

		private static bool MayCharge(UserInfo.UserPrivileges p, PaymentTypeEnum type)
		{
			switch (type)
			{
				case PaymentTypeEnum.Cash: return p.CanChargeCash;
				case PaymentTypeEnum.CreditCard: return p.CanChargeCreditCard;
				case PaymentTypeEnum.Cheque: return p.CanChargeCheque;
				case PaymentTypeEnum.Invoice:
				case PaymentTypeEnum.ForeignInvoice:
				case PaymentTypeEnum.ETransfer: return p.CanChargeInvoice;
				case PaymentTypeEnum.InternalCard: return p.CanChargeInternalCard;
				case PaymentTypeEnum.Combined: return p.CanChargeCash && p.CanChargeCreditCard;
				case PaymentTypeEnum.Representation: return p.CanChargeRepresentation;
				case PaymentTypeEnum.RepresentationHouse: return p.CanChargeRepra;
				case PaymentTypeEnum.Reception: return p.CanChargeReception;
				case PaymentTypeEnum.CombinedWithInternalCard: return p.CanChargeCombinedWithInternalCard;
				case PaymentTypeEnum.Room: return p.CanChargeRoom;
				case PaymentTypeEnum.PaycheckDeduction: return p.CanChargePaycheckDeduction;
				case PaymentTypeEnum.Unpaid: return p.CanChargeVIPGuest;
			}
			return false;
		}

		/// <summary>
		/// Why a payment can't close a bill of this total, or null. Cash given must cover it, and
		/// the parts of a combined payment must add up to it.
		/// </summary>
		private string CheckPayment(FlyUser user, PaymentSpec payment, double total, bool ownBill)
		{
			if (payment == null)
				return "No payment was given.";
			if (!(ownBill ? user.Privileges.CanIssueOwnReceipts : user.Privileges.CanIssueOtherReceipts))
				return "The user may not issue this receipt.";
			if (!MayCharge(user.Privileges, payment.PaymentType))
				return "The user may not charge " + payment.PaymentType + ".";
			if (payment.PaymentType == PaymentTypeEnum.Cash && payment.CashAmount > 0 && Round(payment.CashAmount) < total)
				return "The cash given is less than the total.";
			if (payment.PaymentType == PaymentTypeEnum.Combined && Round(payment.CombinedCashAmount + payment.CombinedCardAmount) != total)
				return "The parts of the payment don't add up to the total.";
			if (payment.PaymentType == PaymentTypeEnum.CombinedWithInternalCard && Round(payment.CombinedWithInternalCardCashAmount + payment.CombinedWithInternalCardCardAmount) != total)
				return "The parts of the payment don't add up to the total.";
			return null;
		}

		private void TakePayment(ProtectedRequest request, FlyUser user, PaymentSpec payment, double total, bool quick)
		{
			_Data.Payments.Add(new FlyPayment
			{
				WorkStationId = WorkStation(request),
				UserId = user.Id,
				PaymentType = payment.PaymentType,
				Amount = total,
				CashPart = payment.PaymentType == PaymentTypeEnum.Combined ? payment.CombinedCashAmount : payment.CombinedWithInternalCardCashAmount,
				CardPart = payment.PaymentType == PaymentTypeEnum.Combined ? payment.CombinedCardAmount : payment.CombinedWithInternalCardCardAmount,
				Quick = quick,
			});
		}

		private Response IssueReceipt(IssueReceiptRequest r)
		{
			var user = User(r.UserId);
			var table = Table(r.TableId);
			var groups = Groups(table.Id);
			var group = groups.FirstOrDefault(g => g.GroupNumber == r.OrderGroupNumber);
			var response = new IssueReceiptResponse { Status = IssueReceiptResponse.IssuedStatus.NotIssued };
			bool hasItems = r.CurrentOrderItems != null && r.CurrentOrderItems.Count > 0;

			if (hasItems)
			{
				var order = (IssueTableOrderResponse)IssueTableOrder(new IssueTableOrderRequest(Guid.Empty)
				{
					UserId = r.UserId, TableId = r.TableId, OrderGroupNumber = r.OrderGroupNumber, OrderItems = r.CurrentOrderItems,
					Discount = r.Discount, NumberOfGuests = r.GuestCount ?? 0, WorkStationId = r.WorkStationId,
				});
				response.Error = order.FailureReason;
				// The order went into the group of that number, or into a new group added last.
				group = groups.FirstOrDefault(g => g.GroupNumber == r.OrderGroupNumber) ?? groups.Last();
				if (!order.Success)
					return response;
				response.Status = IssueReceiptResponse.IssuedStatus.OnlyOrderIssued;
			}
			if (group == null)
			{
				response.Error ??= "The table has no open orders.";
				return response;
			}

			if (r.Discount.HasValue) group.Discount = r.Discount;
			if (r.GuestCount.HasValue) group.NumberOfGuests = r.GuestCount;
			PriceAll(group.Orders, group.Discount, group.IdReprezenta, group.IdKomitenta, group.IdClana);
			double total = Total(group.Orders);
			response.Error = CheckPayment(user, r.PaymentSpec, total, group.IdKorisnikaKreiranja == user.Id);
			if (response.Error == null)
			{
				TakePayment(r, user, r.PaymentSpec, total, false);
				group.HasServiceChargeBeenAdded = _Config.ServiceChargeActive;
				groups.Remove(group);
				response.Status = IssueReceiptResponse.IssuedStatus.Issued;
				if (r.PrintReceiptOnZaltarioFly)
					response.ReceiptJson = Document(user, "Receipt, table " + table.Code, group.Orders.SelectMany(o => o.Items), Tuple.Create(total, r.PaymentSpec));
			}
			if (r.ReturnOrdersAfterIssueReceipt)
				response.RemainingOrders = groups;
			return response;
		}

		private Response IssueFolioReceipt(IssueFolioReceiptRequest r)
		{
			var user = User(r.UserId);
			var response = new IssueFolioReceiptResponse { Status = IssueFolioReceiptResponse.IssuedStatus.NotIssued };
			var folio = r.FolioId.HasValue ? Folio(r.FolioId.Value) : null;
			if (r.CurrentOrderItems != null && r.CurrentOrderItems.Count > 0)
			{
				var order = (IssueFolioOrderResponse)IssueFolioOrder(new IssueFolioOrderRequest(Guid.Empty)
				{
					UserId = r.UserId, FolioId = r.FolioId, FolioName = r.FolioName, OrderItems = r.CurrentOrderItems, Discount = r.Discount, Takeaway = r.Takeaway,
				});
				response.Error = order.FailureReason;
				if (!order.Success)
					return response;
				folio = Folio(order.IdZaduzenja);
				response.Status = IssueFolioReceiptResponse.IssuedStatus.OnlyOrderIssued;
			}
			if (folio == null)
			{
				response.Error = "The folio has no orders.";
				return response;
			}

			if (r.Discount.HasValue) folio.Discount = r.Discount;
			PriceAll(folio.Orders, folio.Discount, folio.IdReprezenta, folio.IdKomitenta, folio.IdClana);
			double total = Total(folio.Orders);
			response.Error = CheckPayment(user, r.PaymentSpec, total, folio.IdKorisnikaKreiranja == user.Id);
			if (response.Error == null)
			{
				TakePayment(r, user, r.PaymentSpec, total, false);
				_Folios.Remove(folio);
				_TakeawayFolios.Remove(folio.IdZaduzenja);
				response.Status = IssueFolioReceiptResponse.IssuedStatus.Issued;
				if (r.PrintReceiptOnZaltarioFly)
					response.ReceiptJson = Document(user, "Receipt, " + folio.NazivGosta, folio.Orders.SelectMany(o => o.Items), Tuple.Create(total, r.PaymentSpec));
			}
			if (r.ReturnOrdersAfterIssueReceipt)
				response.RemainingOrders = _Folios.Where(f => f == folio).ToList();
			return response;
		}

		private Response IssueQuickOrder(IssueQuickOrderRequest r)
		{
			var user = User(r.UserId);
			var response = new IssueQuickOrderResponse();
			response.FailureReason = Validate(user.Privileges.CanQuickOrder, "The user may not take quick orders.") ?? CheckItems(r.OrderItems);
			if (response.FailureReason != null)
				return response;

			var orders = new List<PreviousOrder>();
			var lines = r.OrderItems.Select(i => NewLine(i, ActivePricelist())).ToList();
			orders.Add(new PreviousOrder { Items = lines });
			PriceAll(orders, r.Discount, 0, 0, 0);
			double total = Total(orders);
			response.FailureReason = CheckPayment(user, r.PaymentSpec, total, true);
			if (response.FailureReason != null)
				return response;

			orders.Clear();
			var order = AddOrder(orders, user, r.OrderItems, ActivePricelist(), 0, "Quick order");
			PriceAll(orders, r.Discount, 0, 0, 0);
			TakePayment(r, user, r.PaymentSpec, total, true);
			response.Success = true;
			if (r.PrintReceiptOnZaltarioFly)
				response.ReceiptJson = Document(user, "Receipt, quick order " + order.OrderNumber, order.Items, Tuple.Create(total, r.PaymentSpec));
			return response;
		}

		#endregion

		#region Cancel, join, transfer, balance, fire, guests, discounts

		/// <summary>
		/// Cancels one line, or every line of one order. Own lines need CanCancelOwnItems/Orders,
		/// others' CanCancelItems/OrdersIssuedByOthers; a bill under a table balance stays locked.
		/// </summary>
		private string CancelLines(ProtectedRequest request, List<PreviousOrder> orders, FlyUser user, long id, bool wholeOrder, bool locked, string reason, string label, out string receiptJson)
		{
			receiptJson = null;
			var order = wholeOrder ? orders.FirstOrDefault(o => o.Id == id) : orders.FirstOrDefault(o => o.Items.Any(l => l.Id == id));
			if (order == null)
				return wholeOrder ? "No such order." : "No such item.";
			var lines = order.Items.Where(l => !l.Cancelled && (wholeOrder || l.Id == id)).ToList();
			bool own = order.UserId == user.Id;
			var p = user.Privileges;
			string refusal = Validate(!locked, "The table balance was issued; unlock the table first.")
				?? Validate(lines.Count > 0, "Already cancelled.")
				?? (wholeOrder ? Validate(p.CanCancelPreviousOrder && (own ? p.CanCancelOwnOrders : p.CanCancelOrdersIssuedByOthers), "The user may not cancel this order.")
					: Validate(p.CanCancelPreviousItem && (own ? p.CanCancelOwnItems : p.CanCancelItemsIssuedByOthers), "The user may not cancel this item."));
			if (refusal != null)
				return refusal;

			double value = lines.Sum(LineTotal);
			foreach (var line in lines)
				line.Cancelled = true;
			_History.First(h => h.Order == order).EditedAt = DateTime.Now;
			_Data.Payments.Add(new FlyPayment { UserId = user.Id, WorkStationId = WorkStation(request), Amount = value, Revoked = true });
			receiptJson = Document(user, "Cancelled, " + label + (string.IsNullOrEmpty(reason) ? "" : ": " + reason), lines, null);
			return null;
		}

		private Response Cancel<T>(ProtectedRequest request, T response, long userId, long tableId, long groupNumber, long id, bool wholeOrder, string reason, bool print, bool returnOrders) where T : Response
		{
			var user = User(userId);
			var group = Group(tableId, groupNumber);
			string receiptJson = null;
			string refusal = group == null ? "No such order group." : CancelLines(request, group.Orders, user, id, wholeOrder, group.HasTableBalanceBeenIssued, reason, "table " + group.SifraStola, out receiptJson);
			var groups = returnOrders ? Groups(tableId) : new List<GroupOrders>();
			if (response is CancelItemResponse item)
			{
				item.SuccessfulCancelation = refusal == null; item.FailureReason = refusal; item.ReceiptJson = print ? receiptJson : null; item.PreviousOrders = groups;
			}
			else if (response is CancelOrderResponse order)
			{
				order.SuccessfulCancelation = refusal == null; order.FailureReason = refusal; order.ReceiptJson = print ? receiptJson : null; order.PreviousOrders = groups;
			}
			return response;
		}

		private Response CancelFolio<T>(ProtectedRequest request, T response, long userId, long folioId, long id, bool wholeOrder, string reason, bool print, bool returnOrders) where T : Response
		{
			var user = User(userId);
			var folio = Folio(folioId);
			string refusal = CancelLines(request, folio.Orders, user, id, wholeOrder, false, reason, folio.NazivGosta, out var receiptJson);
			var folios = returnOrders ? new List<FolioOrders> { folio } : new List<FolioOrders>();
			if (response is CancelFolioItemResponse item)
			{
				item.SuccessfulCancelation = refusal == null; item.FailureReason = refusal; item.ReceiptJson = print ? receiptJson : null; item.PreviousOrders = folios;
			}
			else if (response is CancelFolioOrderResponse order)
			{
				order.SuccessfulCancelation = refusal == null; order.FailureReason = refusal; order.ReceiptJson = print ? receiptJson : null; order.PreviousOrders = folios;
			}
			return response;
		}

		/// <summary>
		/// Merges the listed groups of a table into the one with the lowest number.
		/// </summary>
		private Response JoinOrderGroups(JoinOrderGroupsRequest r)
		{
			var user = User(r.UserId);
			var groups = Groups(Table(r.TableId).Id);
			var joined = (r.OrderGroupsToMerge ?? new List<JoinOrderGroupsRequest.OrderGroup>())
				.Select(g => groups.FirstOrDefault(x => x.GroupNumber == g.GroupId) ?? throw new ArgumentException("No order group " + g.GroupId + " on the table."))
				.Distinct().OrderBy(g => g.GroupNumber).ToList();
			if (joined.Count < 2)
				throw new ArgumentException("Join needs two order groups or more.");
			if (joined.Any(g => g.HasTableBalanceBeenIssued))
				throw new InvalidOperationException("The table balance was issued; unlock the table first.");
			if (!user.Privileges.CanOrderOnOthersTables && joined.Any(g => g.IdKorisnikaKreiranja != user.Id))
				throw new UnauthorizedAccessException("The user may not join another waiter's orders.");

			var target = joined[0];
			foreach (var group in joined.Skip(1))
			{
				target.Orders.AddRange(group.Orders);
				target.NumberOfGuests = (target.NumberOfGuests ?? 0) + (group.NumberOfGuests ?? 0);
				groups.Remove(group);
			}
			PriceAll(target.Orders, target.Discount, target.IdReprezenta, target.IdKomitenta, target.IdClana);
			return new JoinOrderGroupsResponse { NewGroup = target.GroupNumber, PreviousOrders = r.ReturnOrders ? groups : new List<GroupOrders>() };
		}

		/// <summary>
		/// Moves every open group of one table to another, numbered after the groups already there;
		/// the kitchen's work orders follow them.
		/// </summary>
		private Response TransferCharges(TransferChargesRequest r)
		{
			var user = User(r.UserId);
			if (!user.Privileges.CanTransferAllCharges)
				throw new UnauthorizedAccessException("The user may not transfer charges.");
			var from = Table(r.FromTableId);
			var to = Table(r.ToTableId);
			if (from.Id == to.Id)
				throw new ArgumentException("Both tables are the same.");
			var moving = Groups(from.Id);
			if (moving.Count == 0)
				throw new InvalidOperationException("Table " + from.Code + " has no open orders.");
			if (moving.Any(g => g.HasTableBalanceBeenIssued))
				throw new InvalidOperationException("The table balance was issued; unlock the table first.");

			var target = Groups(to.Id);
			foreach (var group in moving)
			{
				group.GroupNumber = target.Select(g => g.GroupNumber).DefaultIfEmpty(0).Max() + 1;
				group.IdStola = to.Id;
				group.SifraStola = to.Code;
				target.Add(group);
			}
			moving.Clear();
			foreach (var workOrder in _WorkOrders.Where(w => w.TableId == from.Id))
			{
				workOrder.TableId = to.Id;
				workOrder.TableCode = to.Code;
			}
			var response = new TransferChargesResponse();
			response.ReadyOrders.AddRange(ReadyOrders(user.Id, 0));
			return response;
		}

		private Response TableBalance(TableBalanceRequest r)
		{
			var user = User(r.UserId);
			var group = Group(r.TableId, r.GroupNumber);
			bool success = group != null && user.Privileges.CanIssueTableBalance && group.Orders.SelectMany(o => o.Items).Any(l => !l.Cancelled);
			if (success)
				group.HasTableBalanceBeenIssued = true;
			return new TableBalanceResponse { Success = success, PreviousOrders = Groups(r.TableId) };
		}

		private Response TableUnlock(TableUnlockRequest r)
		{
			var user = User(r.UserId);
			var group = Group(r.TableId, r.GroupNumber) ?? throw new ArgumentException("No order group " + r.GroupNumber + " on the table.");
			if (!user.Privileges.CanUnlockTableAfterTableBalance)
				throw new UnauthorizedAccessException("The user may not unlock the table.");
			group.HasTableBalanceBeenIssued = false;
			return new TableUnlockResponse { PreviousOrders = Groups(r.TableId) };
		}

		/// <summary>
		/// Sends held lines to the kitchen: one line, or all of the group's when no line is named.
		/// </summary>
		private Response Fire<T>(T response, long userId, long tableId, long groupNumber, long? lineId) where T : Response
		{
			var user = User(userId);
			var group = Group(tableId, groupNumber);
			var lines = group == null ? new List<Line>() : group.Orders.SelectMany(o => o.Items).Where(l => l.IsOnHold && !l.Cancelled && (lineId == null || l.Id == lineId)).ToList();
			foreach (var line in lines)
				line.IsOnHold = false;
			if (lines.Count > 0)
				SendToKitchen(user.Id, tableId, group.SifraStola, lines);

			if (response is FireItemResponse item)
			{
				item.Success = lines.Count > 0; item.PreviousOrders = Groups(tableId);
			}
			else if (response is FireAllForGroupResponse all)
			{
				all.Success = lines.Count > 0; all.PreviousOrders = Groups(tableId);
			}
			return response;
		}

		// Error codes of AddTableGuest and SetDiscount: 0 no error, 1 unknown, 2 table locked, 3 privileges missing.
		// SetFolioDiscount: 0 no error, 1 system error, 2 not allowed, 3 not enough privileges.
		private const int NoError = 0, UnknownError = 1, Locked = 2, NoPrivileges = 3;

		/// <summary>
		/// Attaches a represent, a client or a VIP guest (-1 = none) to a group; their discount
		/// applies unless one is given, and a client becomes the buyer on the fiscal receipt.
		/// </summary>
		private Response AddTableGuest(AddTableGuestRequest r)
		{
			var user = User(r.UserId);
			var group = Group(r.TableId, r.GroupNumber);
			var response = new AddTableGuestResponse { PreviousOrders = Groups(r.TableId) };
			var p = user.Privileges;
			response.Error = group == null ? UnknownError : group.HasTableBalanceBeenIssued ? Locked
				: (r.IdReprezenta > 0 && !p.CanSelectRepresents) || (r.IdKomitenta > 0 && !p.CanSelectGuests) || (r.IdClanaKluba > 0 && !p.CanSelectVipGuests) ? NoPrivileges : NoError;
			if (response.Error != NoError)
				return response;

			group.IdReprezenta = Math.Max(r.IdReprezenta, -1);
			group.IdKomitenta = Math.Max(r.IdKomitenta, -1);
			group.IdClana = Math.Max(r.IdClanaKluba, -1);
			group.Discount = r.Discount;
			PriceAll(group.Orders, group.Discount, group.IdReprezenta, group.IdKomitenta, group.IdClana);
			var client = _Data.ClientInfos.FirstOrDefault(c => c.Id == group.IdKomitenta);
			if (client != null)
				response.BuyerId = new PaymentSpec.BuyerIdentification { Id = client.BarCode, Name = client.Name };
			return response;
		}

		/// <summary>
		/// A discount on one earlier line, or on the whole group when the line id is -1.
		/// </summary>
		private int ApplyDiscount(FlyUser user, List<PreviousOrder> orders, long lineId, double? discount, Action setGroupDiscount)
		{
			if (!user.Privileges.CanSetDiscount)
				return NoPrivileges;
			if (lineId == -1)
			{
				setGroupDiscount();
				return NoError;
			}
			var line = orders.SelectMany(o => o.Items).FirstOrDefault(l => l.Id == lineId);
			if (line == null)
				return UnknownError;
			line.DiscountOverride = discount ?? 0;
			return NoError;
		}

		private Response SetDiscount(SetDiscountRequest r)
		{
			var user = User(r.UserId);
			var group = Group(r.TableId, r.OrderGroupNumber);
			var response = new SetDiscountResponse { PreviousOrders = Groups(r.TableId) };
			response.Error = group == null ? UnknownError : group.HasTableBalanceBeenIssued ? Locked
				: ApplyDiscount(user, group.Orders, r.PreviousOrderItemId, r.Discount, () => group.Discount = r.Discount);
			if (response.Error == NoError)
			{
				SetGuest(group, r.IdReprezenta, r.IdKomitenta, r.IdClanaKluba);
				PriceAll(group.Orders, group.Discount, group.IdReprezenta, group.IdKomitenta, group.IdClana);
			}
			return response;
		}

		private Response SetFolioDiscount(SetFolioDiscountRequest r)
		{
			var user = User(r.UserId);
			var folio = _Folios.FirstOrDefault(f => f.IdZaduzenja == r.FolioId);
			var response = new SetFolioDiscountResponse();
			response.Error = folio == null ? UnknownError : ApplyDiscount(user, folio.Orders, r.PreviousOrderItemId, r.Discount, () => folio.Discount = r.Discount);
			if (response.Error == NoError)
			{
				if (r.IdReprezenta > 0) folio.IdReprezenta = r.IdReprezenta;
				if (r.IdKomitenta > 0) folio.IdKomitenta = r.IdKomitenta;
				if (r.IdClanaKluba > 0) folio.IdClana = r.IdClanaKluba;
				PriceAll(folio.Orders, folio.Discount, folio.IdReprezenta, folio.IdKomitenta, folio.IdClana);
				response.PreviousOrders.Add(folio);
			}
			return response;
		}

		#endregion

		#region Statuses and reports

		/// <summary>
		/// Free, Occupied, or Balance once an interim bill was issued; the user may open a table that
		/// is free or all theirs with CanOrder, and another's with CanOrderOnOthersTables.
		/// </summary>
		private Response GetTableStatuses(GetTableStatusesRequest r)
		{
			var user = User(r.UserId);
			var response = Delta(new GetTableStatusesResponse(), r);
			foreach (var table in _Data.TableButtons.Where(t => r.RegionId == null || t.SchemeId == r.RegionId))
			{
				var groups = Groups(table.Id);
				response.TableStatuses.Add(new TableStatus
				{
					SchemeId = table.SchemeId,
					RegionId = table.RegionId,
					TableId = table.Id,
					State = groups.Count == 0 ? TableStatus.TableState.Free : groups.Any(g => g.HasTableBalanceBeenIssued) ? TableStatus.TableState.Balance : TableStatus.TableState.Occupied,
					HasOpenTableRights = user.Privileges.CanOrder && (user.Privileges.CanOrderOnOthersTables || groups.All(g => g.IdKorisnikaKreiranja == user.Id)),
				});
			}
			response.ReadyOrders.AddRange(ReadyOrders(user.Id, 0));
			return response;
		}

		private Response GetFolioStatuses(GetFolioStatusesRequest r)
		{
			var user = User(r.UserId);
			var response = Delta(new GetFolioStatusesResponse(), r);
			foreach (var folio in _Folios.Where(f => f.IdKorisnikaKreiranja == user.Id ? user.Privileges.CanSeeOwnFolios : user.Privileges.CanSeeOthersFolios))
			{
				double balance = Total(folio.Orders);
				long subOrderingType = _TakeawayFolios.Contains(folio.IdZaduzenja) ? 4 : 0; // 4: takeaway
				if (folio.IdKomitenta <= 0 && folio.IdReprezenta <= 0 && folio.IdClana <= 0)
					response.FreeFolioStatuses.Add(new FreeFolioStatus { Id = folio.IdZaduzenja, UserId = folio.IdKorisnikaKreiranja, UserName = folio.UsernameKorisnikaKreiranja, Balance = balance, Time = folio.VremeKreiranja, Name = folio.NazivGosta, SubOrderingType = subOrderingType });
				else
					response.ClientFolioStatuses.Add(new ClientFolioStatus
					{
						Id = folio.IdZaduzenja, UserId = folio.IdKorisnikaKreiranja, UserName = folio.UsernameKorisnikaKreiranja, Balance = balance, Time = folio.VremeKreiranja, SubOrderingType = subOrderingType,
						ClientId = folio.IdKomitenta > 0 ? folio.IdKomitenta : (long?)null, RepresentId = folio.IdReprezenta > 0 ? folio.IdReprezenta : (long?)null, VipGuestId = folio.IdClana > 0 ? folio.IdClana : (long?)null,
					});
			}
			response.ReadyOrders.AddRange(ReadyOrders(user.Id, 0));
			return response;
		}

		/// <summary>
		/// Takings per waiter at the workstation: receipts in the plain columns, quick orders in the
		/// Block ones, cancelled lines as revoked.
		/// </summary>
		private Response GetCashRegisterStatus(GetCashRegisterStatusRequest r)
		{
			var response = new GetCashRegisterStatusResponse();
			foreach (var payments in _Data.Payments.Where(p => p.WorkStationId == r.WorkStationId).GroupBy(p => p.UserId))
			{
				var user = User(payments.Key);
				var s = new GetCashRegisterStatusResponse.UserCashOrderStatus { UserId = user.Id, Username = user.UserName, UserFullName = user.FullName };
				foreach (var p in payments)
				{
					if (p.Revoked)
					{
						if (p.Quick) s.RevokedBlock += p.Amount; else s.RevokedPayed += p.Amount;
						continue;
					}
					double cash = p.PaymentType == PaymentTypeEnum.Cash ? p.Amount : p.CashPart;
					double card = p.PaymentType == PaymentTypeEnum.CreditCard ? p.Amount : p.CardPart;
					double check = p.PaymentType == PaymentTypeEnum.Cheque ? p.Amount : 0;
					double invoice = p.PaymentType == PaymentTypeEnum.Invoice || p.PaymentType == PaymentTypeEnum.ForeignInvoice ? p.Amount : 0;
					if (p.Quick)
					{
						s.CashBlock += cash; s.CardBlock += card; s.CheckBlock += check; s.InvoiceBlock += invoice; s.PayedBlock += p.Amount;
					}
					else
					{
						s.Cash += cash; s.Card += card; s.Check += check; s.Invoice += invoice; s.Payed += p.Amount;
					}
				}
				s.PayedTotal = s.Payed + s.PayedBlock;
				s.RevokedTotal = s.RevokedPayed + s.RevokedBlock;
				response.UserCashRegisterStatuses.Add(s);
			}
			return response;
		}

		private Response GetCheckerOrders(GetCheckerOrdersRequest r)
		{
			var response = new GetCheckerOrdersResponse { WorkdayId = _Data.Settings.WorkdayId };
			foreach (var entry in _History.Where(h => r.ReturnOrdersSince == null || h.EditedAt >= r.ReturnOrdersSince.Value))
			{
				response.CheckerOrders.Add(new CheckerOrder
				{
					Id = (int)entry.Order.Id, EditedAt = entry.EditedAt, WaiterName = entry.Order.Username, TableLabel = entry.Label,
					TotalAmount = Round(entry.Order.Items.Sum(LineTotal)),
					Items = entry.Order.Items.Select(l => new CheckerOrder.Item { OrderItemId = (int)l.Id, ItemId = (int)l.ItemId, Quantity = l.Quantity, Price = l.UnitDiscountPrice, Cancelled = l.Cancelled }).ToList(),
				});
			}
			return response;
		}

		#endregion

		#region Printed documents

		/// <summary>
		/// A ticket or receipt for the app to print, as the printing service's text document: a
		/// centred title, then one line a row with the text left and the amount right, the text taking
		/// the room the amount leaves.
		/// </summary>
		private string Document(FlyUser user, string title, IEnumerable<Line> lines, Tuple<double, PaymentSpec> payment)
		{
			object Row(int format, params string[] cells) => new { OperationType = "PrintLineOperation", OperationValue = new { FormatIndex = format, CellValues = cells } };
			string Amount(double value) => value.ToString("F" + _Config.CurrencyDecimals, System.Globalization.CultureInfo.InvariantCulture);

			var operations = new List<object> { Row(0, title) };
			foreach (var line in lines)
				operations.Add(Row(1, line.Quantity + " x " + FindItem(line.ItemId).Name + (string.IsNullOrEmpty(line.PreparationNote) ? "" : " (" + line.PreparationNote + ")"), Amount(line.Cancelled ? 0 : line.Quantity * line.UnitDiscountPrice)));
			if (payment != null)
			{
				operations.Add(Row(1, "Total", Amount(payment.Item1)));
				operations.Add(Row(1, _Config.PaymentTypes?.FirstOrDefault(t => t.PaymentType == payment.Item2.PaymentType)?.Label ?? payment.Item2.PaymentType.ToString(), Amount(payment.Item2.CashAmount > 0 ? payment.Item2.CashAmount : payment.Item1)));
			}
			operations.Add(Row(1, user.FullName ?? user.UserName, DateTime.Now.ToString("dd.MM.yyyy HH:mm")));
			return JsonSerializer.Serialize(new { User = user.UserName, Description = title, LineFormats = new[] { @"{\Ac\sb}", @"{\Al}{\Ar\a1}" }, Operations = operations });
		}

		#endregion
	}
}
