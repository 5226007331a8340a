/*
 * Builds the server requests behind the order-entry screen and exposes the state its view binds
 * to. Each Create...Request method wraps one server call in a typed request whose OnExecute calls
 * ServerProxy with the DataLoaded callback, runs the matching ...Internal step right away, and
 * most then call CloseWhenNoGroupLeft on it. Number-of-guests settings are looked up per
 * OrderEntryMode from the cached client configuration. A guest on the active order group is stored
 * as three ids, where -1 means unset. The InputMode setter switches between order entry and
 * resizing and pushes visibility flags into Orders and Groups, while the four ratio properties
 * clamp pane sizes.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    using System;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using MobileFramework.UI;
    using Zaltario.Fly.Client.ServerWrapper;
    using Cache = Zaltario.Fly.Client.ServerWrapper.Cache;
    using System.Text.Json;

    public partial class PmOrderEntry : PmAsyncLoaderAppBase
    {
        /// <summary>
        /// Serializes the whole document as indented UTF-8 JSON and returns it as a string. The
        /// Flush call matters: Utf8JsonWriter buffers its output, so without it the stream can hold
        /// none or only part of the text when ToArray reads it.
        /// </summary>
        private string JsonDocumentToJsonString(JsonDocument jdoc)
        {
            using (var memoryStream = new MemoryStream())
            {
                var writer = new Utf8JsonWriter(memoryStream, new JsonWriterOptions { Indented = true });
                jdoc.WriteTo(writer);
                writer.Flush();
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Same steps as JsonDocumentToJsonString, but for a single JsonElement, so a sub-tree can
        /// be rendered on its own with the same indentation.
        /// </summary>
        private string JsonElementToJsonString(JsonElement jdoc)
        {
            using (var memoryStream = new MemoryStream())
            {
                var writer = new Utf8JsonWriter(memoryStream, new JsonWriterOptions { Indented = true });
                jdoc.WriteTo(writer);
                writer.Flush();
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Typed request shells: each one only fixes the server response type for Request&lt;T&gt;.
        /// Their behavior comes from the OnExecute delegate that the Create...Request methods
        /// assign.
        /// </summary>
        class GetFolioOrdersRequest : Request<Zaltario.Fly.Server.Interface.Responses.GetFolioOrdersResponse>
        { }

        class IssueFolioOrderRequest : Request<Zaltario.Fly.Server.Interface.Responses.IssueFolioOrderResponse>
        { }

        class IssueFolioReceiptRequest : Request<Zaltario.Fly.Server.Interface.Responses.IssueFolioReceiptResponse>
        { }

        class CancelFolioItemRequest : Request<Zaltario.Fly.Server.Interface.Responses.CancelFolioItemResponse>
        { }

        class CancelFolioOrderRequest : Request<Zaltario.Fly.Server.Interface.Responses.CancelFolioOrderResponse>
        { }

        class SetFolioItemDiscountRequest : Request<Zaltario.Fly.Server.Interface.Responses.SetFolioDiscountResponse>
        { }

        class ChangeFolioOrderRequest : Request<Zaltario.Fly.Server.Interface.Responses.ChangeFolioOrderResponse>
        { }

        class GetTableOrdersRequest : Request<Zaltario.Fly.Server.Interface.Responses.GetAllTableOrdersResponse>
        { }

        class IssueTableOrderRequest : Request<Zaltario.Fly.Server.Interface.Responses.IssueTableOrderResponse>
        { }

        class IssueQuickOrderRequest : Request<Zaltario.Fly.Server.Interface.Responses.IssueQuickOrderResponse>
        { }

        class IssueReceiptRequest : Request<Zaltario.Fly.Server.Interface.Responses.IssueReceiptResponse>
        { }

        class CancelItemRequest : Request<Zaltario.Fly.Server.Interface.Responses.CancelItemResponse>
        { }

        class CancelOrderRequest : Request<Zaltario.Fly.Server.Interface.Responses.CancelOrderResponse>
        { }

        class JoinOrderGroupsRequest : Request<Zaltario.Fly.Server.Interface.Responses.JoinOrderGroupsResponse>
        { }

        class TableBalanceRequest : Request<Zaltario.Fly.Server.Interface.Responses.TableBalanceResponse>
        { }

        class FireAllForGroupRequest : Request<Zaltario.Fly.Server.Interface.Responses.FireAllForGroupResponse>
        { }

        class FireItemRequest : Request<Zaltario.Fly.Server.Interface.Responses.FireItemResponse>
        { }

        /// <summary>
        /// Builds the request that cancels one table order item. OnExecute is only stored here, so
        /// the server call happens later, when the request is executed. CancelItemInternal runs
        /// immediately with the same arguments.
        /// </summary>
        private Request CreateCancelItemRequest(long itemId, long tableId, int groupNumber, Zaltario.Fly.Server.Interface.Types.CancellationReasonTypeEnum cancellationReasonType, string cancellationReason)
        {
            // This is read before the request is built and before CancelItemInternal runs, so it
            // holds the current order's emptiness at that moment. The same snapshot is taken in
            // the three cancel methods below.
            var clearCurrentOrder = Orders.CurrentOrder.ItemCount == 0 ? true : false;

            var request = new CancelItemRequest();
            // The lambda captures itemId, tableId, groupNumber and the reason text. These are
            // values fixed at creation, so the deferred call sends exactly what was passed in
            // here.
            request.OnExecute = () => ServerProxy.Default.CancelItem(request, itemId, tableId, groupNumber, cancellationReason, true, DataLoaded);
            CancelItemInternal(request, itemId, tableId, groupNumber, cancellationReason, clearCurrentOrder);
            // If no order group is left after the cancel, the entry screen asks to be closed; a manual
            // discount is cleared and the group discount is reapplied.
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: true);
            return request;
        }

        /// <summary>
        /// Folio counterpart of CreateCancelItemRequest. The item is addressed by folioId instead
        /// of a table and group number; the rest of the sequence is the same.
        /// </summary>
        private Request CreateCancelFolioItemRequest(long itemId, long folioId, Zaltario.Fly.Server.Interface.Types.CancellationReasonTypeEnum cancellationReasonType, string cancellationReason)
        {
            var clearCurrentOrder = Orders.CurrentOrder.ItemCount == 0 ? true : false;

            var request = new CancelFolioItemRequest();
            request.OnExecute = () => ServerProxy.Default.CancelFolioItem(request, itemId, folioId, cancellationReason, true, DataLoaded);
            CancelFolioItemInternal(request, itemId, folioId, cancellationReason, clearCurrentOrder);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: true);
            return request;
        }

        /// <summary>
        /// Cancels a whole order rather than a single item. It is addressed the same way as
        /// CreateCancelItemRequest and also reapplies the group discount in the closing check.
        /// </summary>
        private Request CreateCancelOrderRequest(long itemId, long tableId, int groupNumber, Zaltario.Fly.Server.Interface.Types.CancellationReasonTypeEnum cancellationReasonType, string cancellationReason)
        {
            var clearCurrentOrder = Orders.CurrentOrder.ItemCount == 0 ? true : false;

            var request = new CancelOrderRequest();
            request.OnExecute = () => ServerProxy.Default.CancelOrder(request, itemId, tableId, groupNumber, cancellationReason, true, DataLoaded);
            CancelOrderInternal(request, itemId, tableId, groupNumber, cancellationReason, clearCurrentOrder);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: true);
            return request;
        }

        /// <summary>
        /// Folio form of CreateCancelOrderRequest, using folioId in place of the table and group.
        /// </summary>
        private Request CreateCancelFolioOrderRequest(long itemId, long folioId, Zaltario.Fly.Server.Interface.Types.CancellationReasonTypeEnum cancellationReasonType, string cancellationReason)
        {
            var clearCurrentOrder = Orders.CurrentOrder.ItemCount == 0 ? true : false;

            var request = new CancelFolioOrderRequest();
            request.OnExecute = () => ServerProxy.Default.CancelFolioOrder(request, itemId, folioId, cancellationReason, true, DataLoaded);
            CancelFolioOrderInternal(request, itemId, folioId, cancellationReason, clearCurrentOrder);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: true);
            return request;
        }

        /// <summary>
        /// Builds the request that merges order groups of one table. Unlike most builders here, it
        /// calls no CloseWhenNoGroupLeft.
        /// </summary>
        private Request CreateJoinGroupsRequest(List<long> groupsToJoin, long tableId)
        {
            var request = new JoinOrderGroupsRequest();
            // The Select over groupsToJoin runs inside the lambda, so the list is read when
            // OnExecute fires, and any change to it before then is what gets sent. Each id becomes
            // one OrderGroup with only GroupId set.
            request.OnExecute = () => ServerProxy.Default.JoinOrderGroups(request, groupsToJoin.Select(g => new Zaltario.Fly.Server.Interface.Requests.JoinOrderGroupsRequest.OrderGroup { GroupId = g }).ToList(), tableId, true, DataLoaded);
            JoinOrderGroupsInternal(groupsToJoin, request, tableId);
            return request;
        }

        /// <summary>
        /// Child presentation models for the parts of the screen. The first group can only be
        /// replaced from inside this class, while the dialog models from PreviousOrderActions on
        /// are settable from outside as well.
        /// </summary>
        public PmOrders Orders { get; private set; }
        public PmGroups Groups { get; private set; }
        public PmIssueReceipt IssueReceipt { get; private set; }
        public PmCombinedPayment CombinedPayment { get; private set; }
        public PmCombinedWithInternalCardPayment CombinedWithInternalCardPayment { get; private set; }
        public PmInternalCardPayment InternalCardPayment { get; private set; }
        public PmEditOrderItem EditOrderItem { get; private set; }
        public PmItemActions ItemActions { get; private set; }
        public PmPreviousOrderActions PreviousOrderActions { get; set; }
        public PmOrderEntryActions OrderEntryActions { get; set; }
        public PmGrouping Grouping { get; set; }
        public PmSelectVipGuest SelectVipGuest { get; set; }
        public PmSelectCancellationReason SelectCancellationReason { get; set; }
        public PmAddGuest AddGuest { get; set; }
        public PmSelectGang SelectGang { get; set; }
        public long TableId { get; private set; }
        public string TableCode { get; private set; }

        /// <summary>
        /// Nullable, so it can stay without a value, whereas the folio request builders below take
        /// a plain long folio id.
        /// </summary>
        public long? FolioId { get; private set; }
        public string FolioName { get; private set; }

        /// <summary>
        /// Each number-of-guests property follows the same shape. The value comes from the
        /// configuration section for the current OrderEntryMode, ClientFolioOrder gets a fixed
        /// answer, and an entry mode not listed throws.
        /// </summary>
        public int DefaultNumberOfGuests
        {
            get
            {
                switch (OrderEntryMode)
                {
                    case EntryMode.TableOrder:
                        return Cache.ClientConfiguration.Default.Configuration.TableOrderNOGConfig.DefaultNumberOfGuests;
                    case EntryMode.QuickOrder:
                        return Cache.ClientConfiguration.Default.Configuration.QuickOrderNOGConfig.DefaultNumberOfGuests;
                    case EntryMode.FreeFolioOrder:
                        return Cache.ClientConfiguration.Default.Configuration.FreeFolioNOGConfig.DefaultNumberOfGuests;
                    case EntryMode.ClientFolioOrder:
                        // Client folio orders always start with one guest, whatever the
                        // configuration says.
                        return 1;
                    default:
                        throw new Exception("Unrecognized entry mode: " + OrderEntryMode.ToString());
                }
            }
        }

        public bool NumberOfGuestsMustBeLargerThanZero
        {
            get
            {
                switch (OrderEntryMode)
                {
                    case EntryMode.TableOrder:
                        return Cache.ClientConfiguration.Default.Configuration.TableOrderNOGConfig.MustBeLargerThanZero;
                    case EntryMode.QuickOrder:
                        return Cache.ClientConfiguration.Default.Configuration.QuickOrderNOGConfig.MustBeLargerThanZero;
                    case EntryMode.FreeFolioOrder:
                        return Cache.ClientConfiguration.Default.Configuration.FreeFolioNOGConfig.MustBeLargerThanZero;
                    case EntryMode.ClientFolioOrder:
                        return false;
                    default:
                        throw new Exception("Unrecognized entry mode: " + OrderEntryMode.ToString());
                }
            }
        }

        /// <summary>
        /// Only table orders can show the guest count. There, visibility reads the same
        /// IsNumberOfGuestsEnabled setting that IsNumberOfGuestsEnabled returns, so for table
        /// orders the two always agree. Quick and free folio orders can have the count enabled in
        /// configuration yet keep it hidden.
        /// </summary>
        public bool IsNumberOfGuestsVisible
        {
            get
            {
                switch (OrderEntryMode)
                {
                    case EntryMode.TableOrder:
                        return Cache.ClientConfiguration.Default.Configuration.TableOrderNOGConfig.IsNumberOfGuestsEnabled;
                    case EntryMode.QuickOrder:
                        return false;
                    case EntryMode.FreeFolioOrder:
                        return false;
                    case EntryMode.ClientFolioOrder:
                        return false;
                    default:
                        throw new Exception("Unrecognized entry mode: " + OrderEntryMode.ToString());
                }
            }
        }

        public bool IsNumberOfGuestsEnabled
        {
            get
            {
                switch (OrderEntryMode)
                {
                    case EntryMode.TableOrder:
                        return Cache.ClientConfiguration.Default.Configuration.TableOrderNOGConfig.IsNumberOfGuestsEnabled;
                    case EntryMode.QuickOrder:
                        return Cache.ClientConfiguration.Default.Configuration.QuickOrderNOGConfig.IsNumberOfGuestsEnabled;
                    case EntryMode.FreeFolioOrder:
                        return Cache.ClientConfiguration.Default.Configuration.FreeFolioNOGConfig.IsNumberOfGuestsEnabled;
                    case EntryMode.ClientFolioOrder:
                        return false;
                    default:
                        throw new Exception("Unrecognized entry mode: " + OrderEntryMode.ToString());
                }
            }
        }

        public bool ShouldShowNumberOfGuestsAtOpening
        {
            get
            {
                switch (OrderEntryMode)
                {
                    case EntryMode.TableOrder:
                        return Cache.ClientConfiguration.Default.Configuration.TableOrderNOGConfig.ShowNumberOfGuestsDialogAtOpening;
                    case EntryMode.QuickOrder:
                        return Cache.ClientConfiguration.Default.Configuration.QuickOrderNOGConfig.ShowNumberOfGuestsDialogAtOpening;
                    case EntryMode.FreeFolioOrder:
                        return Cache.ClientConfiguration.Default.Configuration.FreeFolioNOGConfig.ShowNumberOfGuestsDialogAtOpening;
                    case EntryMode.ClientFolioOrder:
                        return false;
                    default:
                        throw new Exception("Unrecognized entry mode: " + OrderEntryMode.ToString());
                }
            }
        }

        public bool ShouldShowNumberOfGuestsAtPayment
        {
            get
            {
                switch (OrderEntryMode)
                {
                    case EntryMode.TableOrder:
                        return Cache.ClientConfiguration.Default.Configuration.TableOrderNOGConfig.ShowNumberOfGuestsDialogAtPayment;
                    case EntryMode.QuickOrder:
                        return Cache.ClientConfiguration.Default.Configuration.QuickOrderNOGConfig.ShowNumberOfGuestsDialogAtPayment;
                    case EntryMode.FreeFolioOrder:
                        return Cache.ClientConfiguration.Default.Configuration.FreeFolioNOGConfig.ShowNumberOfGuestsDialogAtPayment;
                    case EntryMode.ClientFolioOrder:
                        return false;
                    default:
                        throw new Exception("Unrecognized entry mode: " + OrderEntryMode.ToString());
                }
            }
        }

        public EntryMode OrderEntryMode { get; private set; }

        /// <summary>
        /// Derived from IsLoaded; it raises no change notification of its own here.
        /// </summary>
        public bool IsProgressVisible
        {
            get { return !IsLoaded; }
        }

        /// <summary>
        /// PropertyChanged is raised only when the value actually changes, so writing the same
        /// value again causes no rebinding. OrderInfo below behaves the same way.
        /// </summary>
        public bool HasTableBalanceBeenIssuedInActiveOrderGroup
        {
            get { return _HasTableBalanceBeenIssuedInActiveOrderGroup; }
            set
            {
                if (_HasTableBalanceBeenIssuedInActiveOrderGroup != value)
                {
                    _HasTableBalanceBeenIssuedInActiveOrderGroup = value;
                    NotifyPropertyChanged(nameof(HasTableBalanceBeenIssuedInActiveOrderGroup));
                }
            }
        }

        public string OrderInfo
        {
            set
            {
                if (_OrderInfo != value)
                {
                    _OrderInfo = value;
                    NotifyPropertyChanged(nameof(OrderInfo));
                }
            }

            get => _OrderInfo;
        }

        /// <summary>
        /// Read from the logged-in user's privileges on every access rather than stored.
        /// </summary>
        public bool CanUnlockTableAfterTableBalance
        {
            get { return PmApplication.Default.LoggedInUser.Privileges.CanUnlockTableAfterTableBalance; }
        }

        /// <summary>
        /// Prints the table balance for one group. Its closing check runs with reapplyGroupDiscount
        /// false, unlike the cancel requests.
        /// </summary>
        private Request CreateTableBalanceRequest(long tableId, int groupNumber)
        {
            var request = new TableBalanceRequest();
            request.OnExecute = () => ServerProxy.Default.TableBalance(request, tableId, groupNumber, DataLoaded);
            PrintBalanceRequestInternal(request, tableId, groupNumber);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: false);
            return request;
        }

        /// <summary>
        /// Fires a single item and reapplies the group discount in the closing check. Firing the
        /// whole group below does not reapply it.
        /// </summary>
        private Request CreateFireItemRequest(long tableId, int groupNumber, long itemId)
        {
            var request = new FireItemRequest();
            request.OnExecute = () => ServerProxy.Default.FireItem(request, tableId, groupNumber, itemId, DataLoaded);
            FireItemInternal(request, tableId, groupNumber, itemId);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: true);
            return request;
        }

        private Request CreateFireAllForGroupRequest(long tableId, int groupNumber)
        {
            var request = new FireAllForGroupRequest();
            request.OnExecute = () => ServerProxy.Default.FireAllForGroup(request, tableId, groupNumber, DataLoaded);
            FireAllForGroupInternal(request, tableId, groupNumber);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: false);
            return request;
        }

        /// <summary>
        /// Applies a guest to the active group through the server, and executes the request at
        /// once. Override unit prices are cleared first. The second argument to
        /// BridgeGroupDiscount.Resolve is whether a guest is set (-1 means none), and the resolved
        /// value goes out as the request's discount.
        /// </summary>
        private void SetActiveOrderGuest(long guestId, GuestType guestType)
        {
            Orders.CurrentOrder.ClearOverrideUnitPrices();
            var bgd = BridgeGroupDiscount.Resolve(false, guestId != -1, 0);
            ExecuteRequest(CreateAddGuestToTableRequest(TableId, Orders.ActiveOrderGroup.Number, guestId, guestType, bgd.Value));
        }

        /// <summary>
        /// Sets the guest in local state only. All three ids are reset to -1 first, so at most one
        /// guest kind stays set. A concrete guest type also drops any manual discount and zeroes
        /// the discount, while GuestType.All or any other value only clears the ids and keeps the
        /// discount. Example: Client with id 42 gives IdKomitenta 42, IdClana -1, IdReprezenta -1,
        /// ManualySetDiscount false and Discount 0.
        /// </summary>
        private void InternalSetActiveOrderGuest(long guestId, GuestType guestType)
        {
            void ResetDiscount()
            {
                Orders.ActiveOrderGroup.ManualySetDiscount = false;
                Orders.ActiveOrderGroup.Discount = 0;
            }
            Orders.ActiveOrderGroup.IdClana = -1;
            Orders.ActiveOrderGroup.IdKomitenta = -1;
            Orders.ActiveOrderGroup.IdReprezenta = -1;
            switch (guestType)
            {
                case GuestType.VipGuest:
                    Orders.ActiveOrderGroup.IdClana = guestId;
                    ResetDiscount();
                    break;
                case GuestType.Client:
                    Orders.ActiveOrderGroup.IdKomitenta = guestId;
                    ResetDiscount();
                    break;
                case GuestType.Represent:
                    Orders.ActiveOrderGroup.IdReprezenta = guestId;
                    ResetDiscount();
                    break;
                case GuestType.All:
                    Orders.ActiveOrderGroup.IdClana = -1;
                    Orders.ActiveOrderGroup.IdKomitenta = -1;
                    Orders.ActiveOrderGroup.IdReprezenta = -1;
                    break;
            }
        }

        /// <summary>
        /// Unlike InternalSetActiveOrderGuest, nothing is cleared here. Only the id for the given
        /// type is overwritten, so ids of other guest kinds and the discount stay as they were.
        /// Types other than the three listed change nothing.
        /// </summary>
        private void InternalAddPayingGuest(long guestId, GuestType guestType)
        {
            switch (guestType)
            {
                case GuestType.VipGuest:
                    Orders.ActiveOrderGroup.IdClana = guestId;
                    break;
                case GuestType.Client:
                    Orders.ActiveOrderGroup.IdKomitenta = guestId;
                    break;
                case GuestType.Represent:
                    Orders.ActiveOrderGroup.IdReprezenta = guestId;
                    break;
            }
        }

        private Request CreateAddGuestToTableRequest(long tableId, int orderGroupNumber, long guestId, GuestType guestType, double? discount)
        {
            var request = new AddTableGuestRequest();
            // The cast maps the client GuestType to the server GuestType by underlying numeric
            // value, so both enums must keep the same number for each member.
            request.OnExecute = () => ServerProxy.Default.AddTableGuest(request, tableId, orderGroupNumber, guestId, (Zaltario.Fly.Server.Interface.Types.GuestType)guestType, discount, DataLoaded);
            AddTableGuestInternal(request, tableId, orderGroupNumber, guestId, guestType, discount);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: false);
            return request;
        }

        /// <summary>
        /// Sets the discount on one previous order item of a table group. A null discount is handed
        /// to both the proxy call and SetDiscountInternal as it is.
        /// </summary>
        private Request CreateSetDiscountPreviousOrderItemRequest(long tableId, int orderGroupNumber, long previousOrderItemId, decimal? discount)
        {
            var request = new SetDiscountRequest();
            request.OnExecute = () => ServerProxy.Default.SetDiscountOnPreviousOrderItem(request, tableId, orderGroupNumber, previousOrderItemId, discount, DataLoaded);
            SetDiscountInternal(request, tableId, orderGroupNumber, previousOrderItemId, discount);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: false);
            return request;
        }

        /// <summary>
        /// Folio form of the item discount. Here the discount is a non-nullable decimal, so a value
        /// must always be given; foliodId identifies the folio.
        /// </summary>
        private Request CreateSetDiscountPreviousFolioOrderItemRequest(long foliodId, int orderGroupNumber, long previousOrderItemId, decimal discount)
        {
            var request = new SetFolioItemDiscountRequest();
            request.OnExecute = () => ServerProxy.Default.SetDiscountOnPreviousFolioOrderItem(request, foliodId, orderGroupNumber, previousOrderItemId, discount, DataLoaded);
            SetFolioItemDiscountInternal(request, foliodId, orderGroupNumber, previousOrderItemId, discount);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: false);
            return request;
        }

        /// <summary>
        /// The active group object is captured when the request is built. Its IdReprezenta,
        /// IdKomitenta and IdClana are read only when OnExecute runs, so guest changes made to that
        /// same group in between are the ones sent.
        /// </summary>
        private Request CreateSetDiscountOnPreviousOrderRequest(long tableId, int orderGroupNumber, double? discount)
        {
            var request = new SetDiscountRequest();
            var group = Orders.ActiveOrderGroup;
            request.OnExecute = () => ServerProxy.Default.SetDiscountOnOrderGroup(request, tableId, group.IdReprezenta, group.IdKomitenta, group.IdClana, orderGroupNumber, discount, DataLoaded);
            SetTableDiscountInternal(request, tableId, orderGroupNumber, discount);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: false);
            return request;
        }

        /// <summary>
        /// Unlocks the table group on the server, with the same closing check as the balance
        /// request.
        /// </summary>
        private Request CreateTableUnlockRequest(long tableId, int groupNumber)
        {
            var request = new TableUnlockRequest();
            request.OnExecute = () => ServerProxy.Default.TableUnlock(request, tableId, groupNumber, DataLoaded);
            UnlockTableInternal(request, tableId, groupNumber);
            CloseWhenNoGroupLeft(request, reapplyGroupDiscount: false);
            return request;
        }

        /// <summary>
        /// The logged-in user's id is captured when the request is built, so a later change of user
        /// does not alter this request. No closing check is attached.
        /// </summary>
        private Request CreateGetNextGangRequest(int gangOrder)
        {
            var request = new GetNextGangRequest();
            var userId = PmApplication.Default.LoggedInUser.Id;
            request.OnExecute = () => ServerProxy.Default.GetNextGangRequest(request, gangOrder, userId, DataLoaded);
            GetNextGangInternal(request, gangOrder, userId);
            return request;
        }

        /// <summary>
        /// Each ratio setter clamps the value to the range 0.2 to 0.7 before comparing. For
        /// example, 0.9 becomes 0.7 and 0.05 becomes 0.2, so setting 0.9 while already at 0.7
        /// changes nothing and raises no notification.
        /// </summary>
        public float OrdersScreenRatioLandscape
        {
            get
            {
                return _OrdersScreenRatioLandscape;
            }
            set
            {
                value = Math.Max(Math.Min(value, 0.7f), 0.2f);
                if (_OrdersScreenRatioLandscape != value)
                {
                    _OrdersScreenRatioLandscape = value;
                    NotifyPropertyChanged(nameof(OrdersScreenRatioLandscape));
                }
            }
        }

        public float OrdersScreenRatioPortrait
        {
            get
            {
                return _OrdersScreenRatioPortrait;
            }
            set
            {
                value = Math.Max(Math.Min(value, 0.7f), 0.2f);
                if (_OrdersScreenRatioPortrait != value)
                {
                    _OrdersScreenRatioPortrait = value;
                    NotifyPropertyChanged(nameof(OrdersScreenRatioPortrait));
                }
            }
        }

        /// <summary>
        /// Subgroup ratios are pushed into every group already in Groups._Groups instead of raising
        /// a notification on this object. Groups must therefore be set first, and groups added
        /// later do not get the value from this setter.
        /// </summary>
        public float SubgroupsScreenRatioPortrait
        {
            get
            {
                return _SubgroupsScreenRatioPortrait;
            }
            set
            {
                value = Math.Max(Math.Min(value, 0.7f), 0.2f);
                if (_SubgroupsScreenRatioPortrait != value)
                {
                    _SubgroupsScreenRatioPortrait = value;
                    foreach (PmGroups.PmGroup group in Groups._Groups)
                    {
                        group.SubgroupsScreenRatioPortrait = value;
                    }
                }
            }
        }

        public float SubgroupsScreenRatioLandscape
        {
            get
            {
                return _SubgroupsScreenRatioLandscape;
            }
            set
            {
                value = Math.Max(Math.Min(value, 0.7f), 0.2f);
                if (_SubgroupsScreenRatioLandscape != value)
                {
                    _SubgroupsScreenRatioLandscape = value;
                    foreach (PmGroups.PmGroup group in Groups._Groups)
                    {
                        group.SubgroupsScreenRatioLandscape = value;
                    }
                }
            }
        }

        /// <summary>
        /// These three flags are computed from InputMode and raise no notification themselves.
        /// </summary>
        public bool IsResizeVisible
        {
            get { return InputMode == InputModeType.OrderEntry; }
        }
        public bool IsCancelResizeVisible
        {
            get { return InputMode == InputModeType.Resize; }
        }
        public bool IsApplyResizeVisible
        {
            get { return InputMode == InputModeType.Resize; }
        }
        /// <summary>
        /// Grouping needs at least two order groups to combine.
        /// </summary>
        public bool IsGroupingVisible
        {
            get { return Orders.OrderGroupCount >= 2; }
        }

        public bool IsDiscountVisible
        { 
            get { return PmApplication.Default.LoggedInUser.Privileges.CanSetDiscount; }
        }

        public bool IsManualDiscountVisible
        {
            get { return PmApplication.Default.LoggedInUser.Privileges.CanSetManualDiscount; }
        }

        /// <summary>
        /// True only when the discount was set by hand and is non-zero, so a manual zero counts as
        /// no manual discount.
        /// </summary>
        public bool HasManualDiscount
        { 
            get { return Orders.ActiveOrderGroup.ManualySetDiscount && Orders.ActiveOrderGroup.Discount != 0.0m; }
        }

        /// <summary>
        /// -1 is the no-guest value for each id, so any one of the three being set counts as having
        /// a guest.
        /// </summary>
        public bool HasGuest
        {
            get
            {
                return Orders.ActiveOrderGroup.IdClana != -1 || Orders.ActiveOrderGroup.IdKomitenta != -1 || Orders.ActiveOrderGroup.IdReprezenta != -1;
            }
        }

        /// <summary>
        /// Only switches the mode and raises ResizeStarted. The ratios being edited stay in effect
        /// until CancelResize or ApplyResize.
        /// </summary>
        public void StartResize()
        {
            InputMode = InputModeType.Resize;
            ResizeStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// LoadScreenRatios runs before the mode switch and the event is raised last. Listeners of
        /// ResizeCancelled therefore see the reloaded ratios and order-entry mode.
        /// </summary>
        public void CancelResize()
        {
            LoadScreenRatios();
            InputMode = InputModeType.OrderEntry;
            ResizeCancelled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Mirrors CancelResize: the ratios are saved first, then the mode returns to order entry,
        /// then ResizeApplied is raised.
        /// </summary>
        public void ApplyResize()
        {
            SaveScreenRatios();
            InputMode = InputModeType.OrderEntry;
            ResizeApplied?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A new PmGrouping is built on every call, before the dialog is requested, so the dialog
        /// works on the current Orders state.
        /// </summary>
        public void ShowGrouping()
        {
            Grouping = new PmGrouping(this, Orders);
            ShowGroupingDialogRequested();
        }

        /// <summary>
        /// A new mode is passed on to Groups, then to the Orders flags, then to the command
        /// buttons; setting the same mode again does nothing. The issue-receipt button also needs
        /// the CanIssueOwnReceipts privilege.
        /// </summary>
        private InputModeType InputMode
        {
            get
            {
                return _InputMode;
            }
            set
            {
                if (_InputMode != value)
                {
                    _InputMode = value;
                    Groups.InputMode = value;
                    Orders.IsActionsVisible = value == InputModeType.OrderEntry;
                    Orders.IsApplyResizeVisible = value == InputModeType.Resize;
                    Orders.IsCancelResizeVisible = value == InputModeType.Resize;
                    Orders.IsIssueReceiptVisible = value == InputModeType.OrderEntry && PmApplication.Default.LoggedInUser.Privileges.CanIssueOwnReceipts;
                    SetCommandButtonsVisibility(value);
                    NotifyPropertyChanged(nameof(InputMode));
                }
            }
        }

        /// <summary>
        /// Decides which order command buttons are shown. Outside order entry, every button in this
        /// set is hidden.
        /// </summary>
        private void SetCommandButtonsVisibility(InputModeType mode)
        {
            if (mode == InputModeType.OrderEntry)
            {
                if (OrderEntryMode == EntryMode.TableOrder)
                {
                    // For table orders with hold and fire enabled and something to fire, Fire All
                    // replaces Issue Order. Example: a non-empty order with hold and fire on and
                    // canFireAll true gives Issue false, Fire All true and Close false. An empty
                    // order with hold and fire off gives Issue false, Fire All false and Close
                    // true.
                    bool canFireAll=Orders.CanFireAll(); 
                    Orders.IsIssueOrderVisible = !Orders.IsCurrentOrderEmpty && !(Cache.ClientConfiguration.Default.Configuration.IsHoldAndFireEnabled && canFireAll);
                    Orders.IsFireAllForGroupVisible =  Cache.ClientConfiguration.Default.Configuration.IsHoldAndFireEnabled && canFireAll;
                    // Reads the Fire All flag assigned on the line above, so these two assignments
                    // must stay in this order.
                    Orders.IsCloseOrderVisible = Orders.IsCurrentOrderEmpty && !Orders.IsFireAllForGroupVisible;
                }
                else if (OrderEntryMode == EntryMode.QuickOrder)
                {
                    Orders.IsCloseOrderVisible = true;
                    Orders.IsIssueOrderVisible = false;
                    Orders.IsFireAllForGroupVisible = false;
                }
                else if (OrderEntryMode == EntryMode.FreeFolioOrder)
                {
                    Orders.IsCloseOrderVisible = true;
                    Orders.IsIssueOrderVisible = true;
                    Orders.IsFireAllForGroupVisible = false;
                }
                else if (OrderEntryMode == EntryMode.ClientFolioOrder)
                {
                    Orders.IsCloseOrderVisible = true;
                    Orders.IsIssueOrderVisible = true;
                    Orders.IsFireAllForGroupVisible = false;
                }
                // During order entry, quick gang visibility comes from configuration in every
                // entry mode.
                Orders.IsQuickGangVisible = Cache.ClientConfiguration.Default.Configuration.AllowQuickGang;
            }
            else
            {
                Orders.IsCloseOrderVisible = false;
                Orders.IsIssueOrderVisible = false;
                Orders.IsFireAllForGroupVisible = false;
                Orders.IsQuickGangVisible = false;
            }
        }

        /// <summary>
        /// Plain flag; changing it raises no notification.
        /// </summary>
        public bool AdjustScreenMode { get; set; }
    }
}
