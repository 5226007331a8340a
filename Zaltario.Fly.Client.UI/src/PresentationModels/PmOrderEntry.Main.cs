/*
 * Runs the order entry screen for a table, a folio or a quick order. The constructor reads the
 * opening extras into the mode, table and folio values and builds the orders, groups and receipt
 * models. On its first start the screen sends one request for earlier orders, whose answer goes
 * through ReloadPreviousOrders or ReloadPreviousFolioOrders and then FinishReload, which rebuilds
 * the groups and picks the active one. Each request built here captures the current lines, group
 * number and discount when it is created. On success it shows a toast, queues any receipt on the
 * device printer, and then either closes the screen or reloads the earlier orders. Click handlers
 * mostly raise dialog events for the view or run such requests, and the price helpers combine
 * pricelist rules, guest discounts from ClientCache and the configured discount mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.PrintingService;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    /// <summary>
    /// Main body of the order entry screen: it is opened with the extras OrderManager writes
    /// (orderEntryMode, tableId, tableCode, folioId, folioName, takeaway), loads the table's or
    /// folio's earlier orders, and sends the current order, receipts and the other order requests
    /// through ServerProxy.
    /// </summary>
    public partial class PmOrderEntry : PmAsyncLoaderAppBase
    {
        /// <summary>
        /// Tag for every PmLogger entry written by this class; it holds the class name.
        /// </summary>
        private static string TAG = typeof(PmOrderEntry).Name;

        /// <summary>
        /// When the constructor passes this to SetCommandButtonsVisibility, nothing has assigned it
        /// yet, so the enum's default value is used.
        /// </summary>
        private InputModeType _InputMode;
        private string _OrderInfo;
        /// <summary>
        /// FinishReload assigns HasTableBalanceBeenIssuedInActiveOrderGroup from whichever group it
        /// makes active.
        /// </summary>
        private bool _HasTableBalanceBeenIssuedInActiveOrderGroup;
        /// <summary>
        /// The four ratio values are read from PmPreferences when the screen is built
        /// (LoadScreenRatios). SaveScreenRatios writes them back and saves them.
        /// </summary>
        private float _OrdersScreenRatioPortrait;
        private float _OrdersScreenRatioLandscape;
        private float _SubgroupsScreenRatioPortrait;
        private float _SubgroupsScreenRatioLandscape;
        /// <summary>
        /// This is true only when the "takeaway" extra is exactly "1"; an absent extra or any other
        /// value gives false. Later it changes only through ChangeFolioTakeaway or the answer to a
        /// folio change request.
        /// </summary>
        private bool _Takeaway;
        /// <summary>
        /// This guard makes OnStart send the earlier-orders request only once per screen instance.
        /// It is set before the request goes out, so a second start while the first load is still
        /// running sends nothing more.
        /// </summary>
        private bool _OrdersRequested;

        /// <summary>
        /// The view subscribes to these events to open its dialogs. Each one is raised with
        /// ?.Invoke, so with no subscriber the click does nothing.
        /// </summary>
        public event ShowAddGuestDialogRequestedHandler ShowAddGuestDialogRequested;
        public event ShowbNumberOfGuestsDialogForPaymentRequestedHandler ShowNumberOfGuestsDialogForPaymentRequested;
        public event ShowbNumberOfGuestsDialogRequestedHandler ShowNumberOfGuestsDialogRequested;
        public event ShowItemActionsRequestedHandler ShowItemActionsDialogRequested;
        public event ShowOrderEntryActionsRequestedHandler ShowOrderEntryActionsDialogRequested;
        public event ShowPreviousOrderActionsRequestedHandler ShowPreviousOrderActionsDialogRequested;
        public event ShowSelectVipGuestRequestedHandler ShowSelectVipGuest;
        public event ShowEditOrderItemDialogRequestedHandler ShowEditOrderItemDialogRequested;
        public event ShowEditFolioRequestedHandler ShowEditFolioDialogRequested;
        public event ShowBuyerIdentificationDialogRequestedHandler ShowBuyerIdentificationDialogRequested;
        public event ShowSelectCancellationReasonRequestedHandler ShowSelectCancellationReasonDialogRequested;
        public event ShowAdvancedMenuRequestedHandler ShowAdvancedMenuRequested;
        public event ShowDiscountDialogRequestedHandler ShowDiscountDialogRequested;
        public event ShowPreviousOrderItemDiscountDialogRequestedHandler ShowPreviousOrderItemDiscountDialogRequested;
        public event ShowCustomQuantityDialogRequestedHandler ShowCustomQuantityDialogRequested;
        public event ShowPaymentTypeDialogRequestedHandler ShowPaymentTypeDialogRequested;
        public event ShowCombinedPaymentRequestedHandler ShowCombinedPaymentDialogRequested;
        public event ShowInternalCardPaymentRequestedHandler ShowInternalCardPaymentDialogRequested;
        public event ShowCombinedWithInternalCardPaymentRequestedHandler ShowCombinedWithInternalCardPaymentDialogRequested;
        public event ShowGroupingRequestedHandler ShowGroupingDialogRequested;
        public event ShowEditUnitPriceDialogRequestedHandler ShowEditUintPriceDialogRequested;
        public event ShowSelectGangRequestHandler ShowSelectGangDialogRequested;
        public event SleepScreenRequestedHandler SleepScreenRequested;
        /// <summary>
        /// The constructor subscribes Close to this event, so raising it closes the screen even
        /// when the view adds no handler.
        /// </summary>
        public event Action CloseOrderEntryRequested;
        public event EventHandler ResizeStarted;
        public event EventHandler ResizeCancelled;
        public event EventHandler ResizeApplied;

        /// <summary>
        /// The parameters dictionary may be null; every lookup then behaves as if the extra were
        /// missing.
        /// </summary>
        public PmOrderEntry(IContextProxy context, Dictionary<string, string> parameters)
            : base(context)
        {
            // Returns null for a missing extra, so each caller below decides its own default.
            string Extra(string name) => parameters != null && parameters.TryGetValue(name, out string value) ? value : null;

            // short.Parse throws when this extra is absent or not a number. Unlike the other
            // extras, it must be present.
            OrderEntryMode = (EntryMode)short.Parse(Extra("orderEntryMode"));
            // -1 stands for no table when the extra is absent or cannot be parsed; for example,
            // "12" gives 12 and "x" gives -1.
            TableId = long.TryParse(Extra("tableId"), out long tableId) ? tableId : -1;
            TableCode = Extra("tableCode");
            // A null FolioId means the server does not yet hold a folio for this screen. The first
            // folio order or receipt answer supplies the id.
            FolioId = long.TryParse(Extra("folioId"), out long folioId) ? folioId : (long?)null;
            FolioName = Extra("folioName");
            _Takeaway = Extra("takeaway") == "1";

            PmLogger.Default.Log(TAG, string.Format("PmOrderEntry; mode = {0}, tableId = {1}, folioId = {2}", OrderEntryMode, TableId, FolioId));

            Orders = new PmOrders(this);
            Groups = new PmGroups(this);
            IssueReceipt = new PmIssueReceipt(this);
            // Subscribing here is what lets CloseWhenNoGroupLeft, and any other code that raises
            // the event, close the screen.
            CloseOrderEntryRequested += Close;

            LoadScreenRatios();
            SetCommandButtonsVisibility(_InputMode);
            // Table mode shows the table code in the header; every other mode shows the folio
            // name, which can be null when no folio extra was given.
            OrderInfo = OrderEntryMode == EntryMode.TableOrder ? TableCode : FolioName;
        }

        /// <summary>
        /// The first start loads the earlier orders of the table or folio; a quick order and a new
        /// folio have none.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Only the first start loads data; a restart keeps the orders already on screen.
            if (_OrdersRequested)
                return;
            _OrdersRequested = true;

            if (OrderEntryMode == EntryMode.TableOrder)
                ExecuteRequest(CreateGetTableOrdersRequest());
            else if (FolioId.HasValue && (OrderEntryMode == EntryMode.FreeFolioOrder || OrderEntryMode == EntryMode.ClientFolioOrder))
                ExecuteRequest(CreateGetFolioOrdersRequest());
            else
            {
                // No request runs here, so no server callback will change the load state; it is
                // set directly so the screen leaves its loading state.
                LoadState = DataLoadState.Loaded;
                // The guest-count dialog at opening happens here only for modes that have nothing
                // to load; a table gets the same check after its answer arrives.
                if (ShouldShowNumberOfGuestsAtOpening)
                    ShowNumberOfGuestsDialogRequested?.Invoke();
            }
        }

        private Request CreateGetTableOrdersRequest()
        {
            var request = new GetTableOrdersRequest();
            // The lambda captures the request itself and TableId. ServerProxy reports the outcome
            // through DataLoaded, which leads to OnLoaded below.
            request.OnExecute = () => ServerProxy.Default.GetTableOrders(request, TableId, DataLoaded);
            request.OnLoaded = result =>
            {
                // clearCurrentOrder is false, so any lines entered while the answer was on its way
                // are kept.
                ReloadPreviousOrders(result.Groups, clearCurrentOrder: false);
                // ReloadPreviousOrders sets TableBalanceChanged to true. The first load of an
                // unchanged table is not a change, so it is reset here.
                TableBalanceChanged = false;
                // The guest-count dialog opens only for a table with no order groups, which means
                // a freshly opened table.
                if (Orders.OrderGroupCount == 0 && ShouldShowNumberOfGuestsAtOpening)
                    ShowNumberOfGuestsDialogRequested?.Invoke();
            };
            return request;
        }

        private Request CreateGetFolioOrdersRequest()
        {
            var request = new GetFolioOrdersRequest();
            // OnStart creates this request only when FolioId has a value, so .Value is reached
            // only in that case.
            request.OnExecute = () => ServerProxy.Default.GetFolioOrders(request, FolioId.Value, DataLoaded);
            request.OnLoaded = result => ReloadPreviousFolioOrders(result.Orders, clearCurrentOrder: false);
            return request;
        }

        #region Earlier orders

        /// <summary>
        /// Rebuilds the table's order groups from the server's answer. The group that was active
        /// stays active when it is still there, else the first group, else the new group.
        /// </summary>
        internal void ReloadPreviousOrders(List<GetAllTableOrdersResponse.GroupOrders> groups, bool clearCurrentOrder)
        {
            // The active group is remembered by number before the list is cleared, because the
            // group objects are rebuilt. A new group gives null, so FinishReload then falls back
            // to the first group.
            int? activeNumber = Orders.ActiveOrderGroup.IsNewGroup ? (int?)null : Orders.ActiveOrderGroup.Number;

            // True after an order was sent, because its lines now return as earlier orders and
            // would otherwise appear twice. False on the first load, so that typed lines survive.
            if (clearCurrentOrder)
                Orders.ClearAllOrders();
            else
                Orders.ClearAllOrdersExceptCurrent();

            // A null list is treated as empty. Only the current order then remains, and
            // FinishReload makes the new group active.
            foreach (var g in groups ?? new List<GetAllTableOrdersResponse.GroupOrders>())
            {
                var group = new PmOrders.PmOrderGroup(this, Orders, g.GroupNumber, g.IdClana, g.IdKomitenta, g.IdReprezenta, false, (decimal?)g.Discount, g.HasTableBalanceBeenIssued, g.HasServiceChargeBeenAdded, g.NumberOfGuests);
                AddPreviousOrders(group, g.Orders);
                Orders.AddOrderGroup(group);
            }

            // Only earlier orders count toward the amount, not the unsent current order. For
            // example, two groups with earlier totals 12.50 and 7.50 give 20.00.
            TableAmount = Orders.OrderGroups.Sum(g => g.PreviousOrdersTotal);
            TableBalanceChanged = true;
            FinishReload(activeNumber);
        }

        /// <summary>
        /// A folio is one group; its id is taken over when the folio was new.
        /// </summary>
        internal void ReloadPreviousFolioOrders(List<GetFolioOrdersResponse.FolioOrders> folios, bool clearCurrentOrder)
        {
            int? activeNumber = Orders.ActiveOrderGroup.IsNewGroup ? (int?)null : Orders.ActiveOrderGroup.Number;

            if (clearCurrentOrder)
                Orders.ClearAllOrders();
            else
                Orders.ClearAllOrdersExceptCurrent();

            // The folio answer has no group numbers, so groups are numbered 1, 2, 3… in the order
            // they arrive.
            int number = 0;
            foreach (var f in folios ?? new List<GetFolioOrdersResponse.FolioOrders>())
            {
                var group = new PmOrders.PmOrderGroup(this, Orders, ++number, f.IdClana, f.IdKomitenta, f.IdReprezenta, false, (decimal?)f.Discount, f.HasTableBalanceBeenIssued, f.HasServiceChargeBeenAdded, null);
                AddPreviousOrders(group, f.Orders);
                Orders.AddOrderGroup(group);

                // Each folio overwrites FolioId, so with several folios the last one's id stays. A
                // new folio gets its id here.
                FolioId = f.IdZaduzenja;
                // An empty name from the server does not replace the name already shown.
                if (!string.IsNullOrEmpty(f.NazivGosta))
                    FolioName = f.NazivGosta;
            }

            FinishReload(activeNumber);
        }

        private void AddPreviousOrders(PmOrders.PmOrderGroup group, List<PreviousOrder> orders)
        {
            // Builds the on-screen earlier orders of one group and works out each order's total
            // from its non-cancelled lines.
            foreach (var order in orders ?? new List<PreviousOrder>())
            {
                var pmOrder = new PmOrders.PmOrderGroup.PmPreviousOrder(this, group, order.Id, order.OrderNumber, order.IssuedAt, order.UserId);
                decimal total = 0;

                foreach (var item in order.Items ?? new List<PreviousOrder.Item>())
                {
                    // An item missing from the cache gets an empty name and leaves artikl null, so
                    // its tax percent below is taken as 0.
                    string name = ClientCache.Default.Artikli.TryGetValue(item.ItemId, out Item artikl) ? artikl.Name : string.Empty;
                    var pmItem = new PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem(this, pmOrder, name, item);
                    pmOrder.AddItem(pmItem);

                    // Cancelled lines are still listed but add nothing to the total.
                    if (!item.Cancelled)
                        total += PmOrders.PmCurrentOrder.GetItemPrice(pmItem.UnitTotalDiscountPrice * pmItem.Quantity, (decimal)(artikl?.TaxPercent ?? 0));
                }

                // Lines are summed unrounded and the order total is rounded once, so per-line
                // rounding does not add up across lines.
                pmOrder.Total = Utils.GetRoundedDecimal(total);
                group.AddPreviousOrder(pmOrder);
            }
        }

        private void FinishReload(int? activeNumber)
        {
            // The lookup order is the remembered group by number, then the first group, then the
            // new group. A group that vanished from the answer therefore falls back to the first
            // one.
            PmOrders.PmOrderGroup active = activeNumber.HasValue ? Orders.GetOrderGroupWithNumber(activeNumber.Value) : null;
            if (active == null)
                active = Orders.OrderGroupCount > 0 ? Orders.GetOrderGroupAt(0) : Orders.NewOrderGroup;

            Orders.ActiveOrderGroup = active;
            // The interim-bill state shown always follows the group that ends up active.
            HasTableBalanceBeenIssuedInActiveOrderGroup = active.HasTableBalanceBeenIssued;

            // Each group finishes its own loading before Orders raises its notifications, so
            // listeners see complete groups.
            foreach (var group in Orders.OrderGroups)
                group.Loaded();
            Orders.OnPreviousOrdersLoaded();
            Orders.NotifyGroupsChanged();
            Orders.CurrentOrder.RefreshItems();

            // Button visibility depends on the rebuilt groups, so it is recomputed after every
            // reload and not only in the constructor.
            SetCommandButtonsVisibility(InputMode);
            NotifyPropertyChanged(nameof(IsGroupingVisible));
            NotifyPropertyChanged(nameof(NumberOfGuests));
        }

        #endregion

        #region Current order to the server

        /// <summary>
        /// The lines of the current order as the server takes them.
        /// </summary>
        internal List<OrderItem> GetCurrentOrderItems()
        {
            // Converts the current order's lines from decimal to the double values used by the
            // server types, in the order they appear on screen.
            var items = new List<OrderItem>();

            for (int i = 0; i < Orders.CurrentOrder.ItemCount; i++)
            {
                var item = Orders.CurrentOrder.GetItemAt(i);
                items.Add(new OrderItem
                {
                    ItemId = item.ItemId,
                    Quantity = (double)item.Quantity,
                    UnitPrice = (double)(item.UnitPriceOveride ?? item.UnitPrice),
                    Price = (double)item.TotalDiscountPrice,
                    Discount = (double)item.Discount,
                    IsOnHold = item.IsOnHold,
                    PreparationNote = item.PreparationNote,
                    GangId = item.GangId,
                    ModifierValues = item.Modifiers.GetSelectedModifierValues().Select(v => new ModifierValueReference
                    {
                        Id = v.ValueMeta.Id,
                        Quantity = v.Quantity,
                        Code = v.ValueMeta.Code,
                        Name = v.ValueMeta.Name
                    }).ToList()
                });
            }

            return items;
        }

        /// <summary>
        /// The group a new order goes to: the active one, or the next free number for the new
        /// group.
        /// </summary>
        private short ActiveOrNextGroupNumber()
        {
            // An existing group keeps its own number.
            if (!Orders.ActiveOrderGroup.IsNewGroup)
                return (short)Orders.ActiveOrderGroup.Number;

            // The new group takes one past the highest number in use, not one past the count. For
            // example, groups 1 and 3 give 4, and no groups give 1.
            return (short)(Orders.OrderGroupCount > 0 ? Orders.OrderGroups.Max(x => x.Number) + 1 : 1);
        }

        private double? ActiveGroupDiscount
        {
            // This is read when a request is created, so a request sends the discount in effect at
            // that moment.
            get { return BridgeGroupDiscount.Resolve(Orders.ActiveOrderGroup.ManualySetDiscount, HasGuest, Orders.ActiveOrderGroup.Discount).Value; }
        }

        /// <summary>
        /// Sends the current order of a table; closeWhenFinished closes the screen after it, else
        /// the earlier orders come back and the screen stays open.
        /// </summary>
        private Request CreateIssueTableOrderRequest(bool closeWhenFinished)
        {
            // The group, number, lines and discount are captured now. Edits made between creating
            // and running the request are not sent.
            var group = Orders.ActiveOrderGroup;
            var groupNumber = ActiveOrNextGroupNumber();
            var items = GetCurrentOrderItems();
            var discount = ActiveGroupDiscount;

            var request = new IssueTableOrderRequest();
            // The flag passed as !closeWhenFinished is true exactly when the answer's
            // PreviousOrders are used below.
            request.OnExecute = () => ServerProxy.Default.IssueTableOrder(request, TableId, groupNumber, items, group.IdReprezenta, -1, group.IdKomitenta, discount, !closeWhenFinished, NumberOfGuests, DataLoaded);
            request.OnLoaded = result =>
            {
                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.OrderIssued], true);
                // Printing errors are not shown here (showErrors is false); PrintOnZaltarioFly
                // still logs them.
                PrintOnZaltarioFly(result.ReceiptJson, false);

                if (closeWhenFinished)
                {
                    // When closing, the amount is raised locally instead of by a reload. For
                    // example, 20.00 plus a current order of 8.40 gives 28.40.
                    TableAmount += Orders.CurrentOrder.Total;
                    TableBalanceChanged = true;
                    Close();
                    return;
                }

                // The current order is cleared because its lines now return as earlier orders.
                ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: true);
                // An order sent from the new group comes back as a group with the computed number.
                // ReloadPreviousOrders had chosen the first group, so this selects the new one,
                // and it keeps FinishReload's choice when that number is missing.
                Orders.ActiveOrderGroup = Orders.GetOrderGroupWithNumber(groupNumber) ?? Orders.ActiveOrderGroup;
            };
            request.OnError = OnFailure;
            return request;
        }

        private Request CreateIssueFolioOrderRequest(bool closeWhenFinished)
        {
            var group = Orders.ActiveOrderGroup;
            var items = GetCurrentOrderItems();
            var discount = ActiveGroupDiscount;

            var request = new IssueFolioOrderRequest();
            // FolioId can be null here for a folio the server does not yet hold; the answer then
            // supplies the id.
            request.OnExecute = () => ServerProxy.Default.IssueFolioOrder(request, FolioId, FolioName, items, group.IdReprezenta, -1, group.IdKomitenta, discount, !closeWhenFinished, Takeaway, DataLoaded);
            request.OnLoaded = result =>
            {
                // The id is stored before closing or reloading, so any later request on this
                // screen refers to the same folio.
                FolioId = result.IdZaduzenja;
                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.OrderIssued], true);
                PrintOnZaltarioFly(result.ReceiptJson, false);

                if (closeWhenFinished)
                {
                    Close();
                    return;
                }

                ReloadPreviousFolioOrders(result.PreviousOrders, clearCurrentOrder: true);
            };
            request.OnError = OnFailure;
            return request;
        }

        internal Request CreateIssueReceiptRequest(PaymentSpec paymentSpec, bool closeWhenFinished = false)
        {
            // OnLoaded and OnError are not set in this method; the request goes to
            // IssueTableReceiptInternal together with the payment and the close flag.
            var request = new IssueReceiptRequest();
            var groupNumber = ActiveOrNextGroupNumber();
            var items = GetCurrentOrderItems();
            var discount = ActiveGroupDiscount;
            request.OnExecute = () => ServerProxy.Default.IssueReceipt(request, TableId, groupNumber, NumberOfGuests, paymentSpec, discount, items, true, DataLoaded);
            IssueTableReceiptInternal(request, paymentSpec, closeWhenFinished, null);
            return request;
        }

        internal Request CreateIssueFolioReceiptRequest(PaymentSpec paymentSpec, bool closeWhenFinished = false)
        {
            // The folio counterpart of CreateIssueReceiptRequest. It sends FolioId and FolioName
            // instead of a table and group number, and IssueFolioReceiptInternal handles the rest.
            var request = new IssueFolioReceiptRequest();
            var items = GetCurrentOrderItems();
            var discount = ActiveGroupDiscount;
            request.OnExecute = () => ServerProxy.Default.IssueFolioReceipt(request, FolioId, FolioName, NumberOfGuests, paymentSpec, discount, items, true, Takeaway, DataLoaded);
            IssueFolioReceiptInternal(request, paymentSpec, closeWhenFinished, null);
            return request;
        }

        /// <summary>
        /// A quick order is ordered and paid at once; the screen closes when it is done.
        /// </summary>
        internal Request CreateIssueQuickOrderRequest(PaymentSpec paymentSpec, bool closeWhenFinished = false)
        {
            var request = new IssueQuickOrderRequest();
            var items = GetCurrentOrderItems();
            var discount = ActiveGroupDiscount;
            request.OnExecute = () => ServerProxy.Default.IssueQuickOrder(request, NumberOfGuests, paymentSpec, discount, items, DataLoaded);
            request.OnLoaded = result =>
            {
                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ReceiptIssued], true);
                // Unlike the order paths, showErrors is true, so a printing failure is reported
                // with a toast before the screen closes.
                PrintOnZaltarioFly(result.ReceiptJson, true);
                Close();
            };
            request.OnError = OnFailure;
            return request;
        }

        private Request CreateChangeFolioOrderRequest(string folioName, bool takeaway)
        {
            var group = Orders.ActiveOrderGroup;
            var request = new ChangeFolioOrderRequest();
            // FolioId.Value is used because ChangeFolioTakeaway sends this request only when
            // FolioId has a value.
            request.OnExecute = () => ServerProxy.Default.ChangeFolioOrder(request, FolioId.Value, folioName, group.IdReprezenta, -1, group.IdKomitenta, takeaway, DataLoaded);
            request.OnLoaded = result =>
            {
                // The new name and takeaway flag are applied only after the server accepts them.
                // On failure, OnFailure shows the error and the old values stay.
                FolioName = folioName;
                _Takeaway = takeaway;
                OrderInfo = folioName;
                NotifyPropertyChanged(nameof(Takeaway));
            };
            request.OnError = OnFailure;
            return request;
        }

        /// <summary>
        /// After a request that rebuilds the orders, the screen closes when no group is left; the
        /// manual discount then gives way to the group discount where asked.
        /// </summary>
        private void CloseWhenNoGroupLeft<T>(Request<T> request, bool reapplyGroupDiscount)
        {
            // This wraps the handler already set, so it must be called after OnLoaded is assigned.
            // The original handler runs first, so the group count checked below reflects the
            // rebuilt orders.
            var loaded = request.OnLoaded;
            request.OnLoaded = response =>
            {
                loaded(response);
                // Only table mode closes when no groups are left; a folio screen stays open.
                if (Orders.OrderGroupCount == 0 && OrderEntryMode == EntryMode.TableOrder)
                    CloseOrderEntryRequested?.Invoke();
                else if (reapplyGroupDiscount && HasManualDiscount)
                {
                    ResetManualDiscount();
                    ApplyGroupDiscount();
                }
            };
        }

        private void OnFailure(bool isCommunicationError, Exception error)
        {
            PmApplication.Default.ShowOkDialog(
                ContextProxy.Context,
                isCommunicationError ? $"{PmStrings.Default[StringId.CommunicationError]}{error.Message}" : error.Message,
                PmStrings.Default[StringId.Ok]);
        }

        /// <summary>
        /// Queues each receipt document of the answer on the device printer when printing on the
        /// device is on. False means a document was to be printed and could not be.
        /// </summary>
        internal bool PrintOnZaltarioFly(string receiptJson, bool showErrors)
        {
            // Printing switched off, or no receipt in the answer, counts as success because
            // nothing was due to be printed.
            if (!PmPreferences.Default.PrintOnZaltarioFly || string.IsNullOrEmpty(receiptJson))
                return true;

            try
            {
                // If one document fails, the ones already queued stay queued and the method still
                // returns false.
                foreach (var document in SplitReceiptJson(receiptJson))
                    PrintingServiceService.Default.QueueTextDocument(document);
                return true;
            }
            catch (Exception e)
            {
                PmLogger.Default.Log(TAG, "PrintOnZaltarioFly", e);
                if (showErrors)
                    PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.PrintingFailed], true);
                return false;
            }
        }

        #endregion

        #region Clicks

        public void IssueOrderClick()
        {
            IssueOrder(closeWhenFinished: true);
        }

        /// <summary>
        /// The long click sends the order and keeps the screen open with the orders reloaded.
        /// </summary>
        public void IssueOrderLongClick()
        {
            IssueOrder(closeWhenFinished: false);
        }

        private void IssueOrder(bool closeWhenFinished)
        {
            // An empty current order is refused with a toast, and no request is sent.
            if (Orders.IsCurrentOrderEmpty)
            {
                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.OrderIsEmpty], true);
                return;
            }

            switch (OrderEntryMode)
            {
                case EntryMode.TableOrder:
                    ExecuteRequest(CreateIssueTableOrderRequest(closeWhenFinished));
                    break;
                case EntryMode.FreeFolioOrder:
                case EntryMode.ClientFolioOrder:
                    ExecuteRequest(CreateIssueFolioOrderRequest(closeWhenFinished));
                    break;
                // Any other mode, such as a quick order, is paid at once, so the payment dialog
                // opens instead of an order being sent.
                default:
                    ShowPaymentTypeDialog();
                    break;
            }
        }

        public void CloseOrderClick()
        {
            Close();
        }

        public void FireAllForGroupClick()
        {
            // The active group's number is sent as it stands; for the new group that is whatever
            // Number the new group holds.
            ExecuteRequest(CreateFireAllForGroupRequest(TableId, Orders.ActiveOrderGroup.Number));
        }

        public void UnlockTableClick()
        {
            ExecuteRequest(CreateTableUnlockRequest(TableId, Orders.ActiveOrderGroup.Number));
        }

        /// <summary>
        /// Nothing to pay for (no earlier order in the group and an empty current order) is
        /// refused.
        /// </summary>
        public void IssueReceiptClick()
        {
            // Refused only when both are empty; a group with earlier orders can be paid even with
            // an empty current order.
            if (Orders.IsCurrentOrderEmpty && Orders.ActiveOrderGroup.IsOrderGroupEmpty)
            {
                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.OrderIsEmpty], true);
                return;
            }

            // When the guest count is to be asked at payment, that dialog opens instead of the
            // payment dialog.
            if (IsNumberOfGuestsEnabled && ShouldShowNumberOfGuestsAtPayment)
                ShowNumberOfGuestsDialogForPaymentRequested?.Invoke();
            else
                ShowPaymentTypeDialog();
        }

        public void ShowPaymentTypeDialog()
        {
            // A fresh PmIssueReceipt is made each time, so choices from an earlier payment dialog
            // do not carry over.
            IssueReceipt = new PmIssueReceipt(this);
            ShowPaymentTypeDialogRequested?.Invoke();
        }

        public void DiscountClick(int? itemIndex = null)
        {
            ShowDiscountDialogRequested?.Invoke(itemIndex);
        }

        /// <summary>
        /// Drops the manual group discount; on a table with earlier orders the server recomputes
        /// them.
        /// </summary>
        public void RemoveDiscountClick()
        {
            ResetManualDiscount();

            // On a table, a group with earlier orders needs the server to reprice them. For a new
            // group or a folio, a local refresh of the current lines is enough.
            if (OrderEntryMode == EntryMode.TableOrder && !Orders.ActiveOrderGroup.IsOrderGroupEmpty)
                ExecuteRequest(CreateSetDiscountOnPreviousOrderRequest(TableId, Orders.ActiveOrderGroup.Number, BridgeGroupDiscount.Resolve(false, HasGuest, 0).Value));
            else
                ApplyGroupDiscount();
        }

        public void EditUnitPriceClick(PmOrders.PmCurrentOrder.PmItem item)
        {
            ShowEditUintPriceDialogRequested?.Invoke(item);
        }

        public void AddClientClick()
        {
            AddGuest = new PmAddGuest(this);
            ShowAddGuestDialogRequested?.Invoke();
        }

        public void RemoveClientClick()
        {
            // -1 means no guest, matching the checks in GetDiscountPercentForItem. An existing
            // table group goes through SetActiveOrderGuest; otherwise only the local state changes
            // and the discount is reapplied.
            if (OrderEntryMode == EntryMode.TableOrder && !Orders.ActiveOrderGroup.IsNewGroup)
                SetActiveOrderGuest(-1, GuestType.All);
            else
            {
                InternalSetActiveOrderGuest(-1, GuestType.All);
                ApplyGroupDiscount();
            }
        }

        public void BuyerIdentificationClick()
        {
            ShowBuyerIdentificationDialogRequested?.Invoke();
        }

        public void AdvancedMenuClick()
        {
            ShowAdvancedMenuRequested?.Invoke();
        }

        public void PreviousOrderItemDiscountClick(PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem item)
        {
            ShowPreviousOrderItemDiscountDialogRequested?.Invoke(item);
        }

        public void PreviousOrderItemFireItemClick(PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem item)
        {
            // Fires a single earlier line, sending the table, the active group's number and the
            // line's id.
            ExecuteRequest(CreateFireItemRequest(TableId, Orders.ActiveOrderGroup.Number, item.Id));
        }

        /// <summary>
        /// Asks the server for the gang after gangOrder and puts the lines without a gang in it.
        /// </summary>
        public void NextGangClick(int gangOrder)
        {
            ExecuteRequest(CreateGetNextGangRequest(gangOrder));
        }

        public void ShowNumberOfGuestsDialog()
        {
            ShowNumberOfGuestsDialogRequested?.Invoke();
        }

        public void ShowEditFolioDialog()
        {
            ShowEditFolioDialogRequested?.Invoke();
        }

        /// <summary>
        /// A folio the server already holds is renamed there; a new one keeps the values until
        /// its first order.
        /// </summary>
        public void ChangeFolioTakeaway(string folioName, bool takeaway)
        {
            // Only a folio the server already holds needs a request; otherwise the values are kept
            // locally and go with the first order or receipt.
            if (FolioId.HasValue)
                ExecuteRequest(CreateChangeFolioOrderRequest(folioName, takeaway));
            else
            {
                FolioName = folioName;
                _Takeaway = takeaway;
                OrderInfo = folioName;
                NotifyPropertyChanged(nameof(Takeaway));
            }
        }

        public void SetNumberOfGuest(int numberOfGuests)
        {
            // Sets the count on the active group only; other groups keep their own.
            Orders.ActiveOrderGroup.NumberOfGuests = numberOfGuests;
        }

        public void ShowAlertForNumberOfGuestsMustBeLargerThanZero()
        {
            PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.Error], PmStrings.Default[StringId.NumberOfGuestsMustBeGraterThanZero]);
        }

        public void ShowAlertForPriceMustBeGreaterThenZero()
        {
            PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.Error], PmStrings.Default[StringId.CannotSetItemPriceZero]);
        }

        /// <summary>
        /// The table's result, which the floor plan takes when the screen closes
        /// (PmRegion.OrderEntryResultReceived): its amount after the server's last answer, whether
        /// an answer changed it, and whether an interim bill is out.
        /// </summary>
        public decimal TableAmount { get; private set; }
        public bool TableBalanceChanged { get; private set; }
        public bool TableBalanceIssued
        {
            // True when any group of the table has an interim bill, not only the active group.
            get { return Orders.OrderGroups.Any(g => g.HasTableBalanceBeenIssued); }
        }

        public void Close()
        {
            RequestClose();
        }

        #endregion

        #region Guests, discounts and properties

        public int NumberOfGuests
        {
            // Follows whichever group is active, so FinishReload raises a change notification for
            // it after switching groups.
            get { return Orders.ActiveOrderGroup.NumberOfGuests; }
        }

        internal void NotifyNumberOfGuestsChanged()
        {
            NotifyPropertyChanged(nameof(NumberOfGuests));
        }

        public bool Takeaway
        {
            get { return _Takeaway; }
        }

        public bool TakeawayVisible
        {
            // Takeaway is offered only when the configuration allows it and the screen is in one
            // of the two folio modes.
            get { return ClientConfiguration.Default.Configuration.AllowTakeaway && (OrderEntryMode == EntryMode.FreeFolioOrder || OrderEntryMode == EntryMode.ClientFolioOrder); }
        }

        internal void ResetManualDiscount()
        {
            // Clears the flag and the value together; callers then either refresh locally
            // (ApplyGroupDiscount) or send the new discount to the server.
            Orders.ActiveOrderGroup.ManualySetDiscount = false;
            Orders.ActiveOrderGroup.Discount = 0;
        }

        internal void ApplyGroupDiscount()
        {
            // Lines are repriced first, and then the group's guest name and discount flag are
            // refreshed.
            Orders.CurrentOrder.RefreshItems();
            Orders.ActiveOrderGroup.RefreshGuestName();
            Orders.ActiveOrderGroup.RefreshHasDiscount();
        }

        private void LoadScreenRatios()
        {
            OrdersScreenRatioPortrait = PmPreferences.Default.OrdersScreenRatioPortrait;
            OrdersScreenRatioLandscape = PmPreferences.Default.OrdersScreenRatioLandscape;
            SubgroupsScreenRatioPortrait = PmPreferences.Default.SubgroupsScreenRatioPortrait;
            SubgroupsScreenRatioLandscape = PmPreferences.Default.SubgroupsScreenRatioLandscape;
        }

        private void SaveScreenRatios()
        {
            PmPreferences.Default.OrdersScreenRatioPortrait = OrdersScreenRatioPortrait;
            PmPreferences.Default.OrdersScreenRatioLandscape = OrdersScreenRatioLandscape;
            PmPreferences.Default.SubgroupsScreenRatioPortrait = SubgroupsScreenRatioPortrait;
            PmPreferences.Default.SubgroupsScreenRatioLandscape = SubgroupsScreenRatioLandscape;
            // The values assigned above are persisted only by this Save call.
            PmPreferences.Default.Save();
        }

        #endregion

        #region Prices

        /// <summary>
        /// The price of the pricelist whose rule holds now, else of the active pricelist.
        /// </summary>
        internal decimal GetActivePriceListPrice(Item item)
        {
            // The rule is evaluated at the current local time.
            var rule = PriceListRules.GetActiveRulePriceList(DateTime.Now);
            if (rule.success)
            {
                var price = item.GetPrice(rule.priceListId);
                // A rule price of zero or less is ignored, and the active pricelist's price is
                // used instead.
                if (price > 0)
                    return price;
            }

            return item.GetPrice(ClientConfiguration.Default.Configuration.ActivePricelistId);
        }

        /// <summary>
        /// The unit price of a line: the typed price when there is one, else the pricelist
        /// price. itemDiscount is the guest's discount for the item, which applies when the group
        /// has none.
        /// </summary>
        internal decimal CalculateUnitPrice(Item item, decimal? unitPriceOverride, out decimal itemDiscount)
        {
            // The guest discount is looked up even when a typed price is given, so a typed price
            // is still discounted.
            itemDiscount = GetDiscountPercentForItem(item);
            return unitPriceOverride ?? GetActivePriceListPrice(item);
        }

        /// <summary>
        /// The discount percent of the group's guest (VIP member, client or represent) for the
        /// item's group, else the guest's own discount; 0 without a guest.
        /// </summary>
        internal decimal GetDiscountPercentForItem(Item item)
        {
            // Before Orders exists, or without an active group, there is no guest and the discount
            // is 0.
            var group = Orders?.ActiveOrderGroup;
            if (group == null)
                return 0;

            double? guestDiscount = null;
            List<DiscountForItemGroup> itemGroupDiscounts = null;

            // Only the first id that is not -1 is used, in the order IdClana, then IdKomitenta,
            // then IdReprezenta.
            if (group.IdClana != -1)
            {
                // A guest missing from the cache, or a null cache list, leaves both values null,
                // which leads to a discount of 0.
                var guest = ClientCache.Default.VipGosti?.FirstOrDefault(x => x.Id == group.IdClana);
                guestDiscount = guest?.Discount;
                itemGroupDiscounts = guest?.DiscountsForItemGroups;
            }
            else if (group.IdKomitenta != -1)
            {
                var guest = ClientCache.Default.Komitenti?.FirstOrDefault(x => x.Id == group.IdKomitenta);
                guestDiscount = guest?.Discount;
                itemGroupDiscounts = guest?.DiscountsForItemGroups;
            }
            else if (group.IdReprezenta != -1)
            {
                var guest = ClientCache.Default.Reprezenti?.FirstOrDefault(x => x.Id == group.IdReprezenta);
                guestDiscount = guest?.Discount;
                itemGroupDiscounts = guest?.DiscountsForItemGroups;
            }

            var forItemGroup = itemGroupDiscounts?.FirstOrDefault(x => x.ItemGroupId == item.ItemGroupId);
            // A discount for the item's group takes precedence over the guest's own discount. For
            // example, a guest with 10 and an entry of 15 for this item group gives 15; with no
            // entry for the group it gives 10.
            return (decimal)(forItemGroup?.Discount ?? guestDiscount ?? 0);
        }

        /// <summary>
        /// Applies a discount percent to a unit price and a line total, on the unit price or on
        /// the total as the configuration says.
        /// </summary>
        internal void CalculateDiscountUnitPrice(decimal unitPrice, decimal totalPrice, decimal quantity, decimal discount, out decimal discountUnitPrice, out decimal discountTotalPrice)
        {
            // The percent becomes a multiplier; for example, 10 gives 0.9.
            var factor = 1 - discount / 100;

            // A zero quantity always takes this path, so the division by quantity below never sees
            // zero.
            if (ClientConfiguration.Default.Configuration.DiscountIsCalculatedOnPrice || quantity == 0)
            {
                // On price: the unit price is rounded first and then multiplied. For example, 4.00
                // at 10% for 3 gives a unit price of 3.60 and a total of 10.80.
                discountUnitPrice = Utils.GetRoundedDecimal(unitPrice * factor);
                discountTotalPrice = Utils.GetRoundedDecimal(discountUnitPrice * quantity);
            }
            else
            {
                // On total: the total is discounted and rounded, and the unit price is derived
                // from it without rounding. For example, 12.00 at 10% for 3 gives 10.80 and 3.60.
                discountTotalPrice = Utils.GetRoundedDecimal(totalPrice * factor);
                discountUnitPrice = discountTotalPrice / quantity;
            }
        }

        /// <summary>
        /// What the selected modifier values add to one line, before discount.
        /// </summary>
        internal decimal CalculateModifiersPrice(PmModifiersSelection modifiers, decimal quantity = 1)
        {
            decimal unitPrice;
            // Each modifier item is priced through CalculateUnitPrice with no typed price, so it
            // follows the pricelist rule; the item discount it returns is discarded.
            return modifiers.GetSelectedModifierValues().Sum(v => v.GetSelectedModifierTotalPrice(quantity, modItem => CalculateUnitPrice(modItem, null, out unitPrice)));
        }

        #endregion

        public partial class PmOrders
        {
            public partial class PmOrderGroup
            {
                /// <summary>
                /// An instance field of PmOrderGroup, so each group carries its own value; the
                /// screen's NumberOfGuests reads the active group's count.
                /// </summary>
                private int _NumberOfGuests;
            }
        }
    }
}
