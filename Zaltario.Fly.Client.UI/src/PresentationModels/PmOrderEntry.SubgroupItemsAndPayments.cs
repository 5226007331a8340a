/*
 * Presentation-model logic for the order-entry screen: a subgroup of item buttons, each tracking
 * how much of its item the current order holds, plus the receipt-issuing and combined
 * cash-and-card payment dialogs. Item buttons subscribe to the current order's add,
 * quantity-change and remove events and keep a running OrderedQuantity, raising ItemChanged
 * whenever it changes. PmIssueReceipt builds ListPaymentTypes in GetAvailablePaymentTypes, and
 * ItemClick then indexes that same list by position, so the list has to be built before a click
 * arrives. Depending on the chosen type, the flow opens a payment dialog, asks for a guest first,
 * or goes to an optional soft POS payment and the receipt request for the entry mode, then raises
 * RequestClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.PrintingService;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Server.Interface.Types;
using Item = Zaltario.Fly.Server.Interface.Types.Item;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public partial class PmOrderEntry : PmAsyncLoaderAppBase
    {
        public partial class PmGroups : PmBase
        {
            public partial class PmGroup : PmBase
            {
                public partial class PmSubgroup : PmBase
                {
                    public long Id { get; set; }
                    public string Text { get; set; }
                    public int Columns { get; set; }
                    public int Rows { get; set; }

                    /// <summary>
                    /// Looks up the item at a grid position in _Items and returns it only when its
                    /// owning subgroup's Id matches Parent.ActiveSubgroup. An empty position, or an
                    /// item whose subgroup is not the active one, gives null.
                    /// </summary>
                    public PmItem GetItemAt(int position)
                    {
                        PmItem result;
                        if (_Items.TryGetValue(position, out result) && (result.Parent.Id == Parent.ActiveSubgroup.Id))
                            return result;
                        else
                            return null;
                    }

                    /// <summary>
                    /// Reverse lookup of GetItemAt through _ItemPositions. An item that has no
                    /// recorded position gives -1 rather than throwing.
                    /// </summary>
                    public int GetItemPosition(PmItem item)
                    {
                        int result;
                        if (_ItemPositions.TryGetValue(item, out result))
                            return result;
                        else
                            return -1;
                    }

                    /// <summary>
                    /// Reads the _Count field instead of counting _Items, so it only matches the
                    /// dictionary if whatever fills _Items keeps _Count in step.
                    /// </summary>
                    public int ItemCount { get { return _Count; } }

                    /// <summary>
                    /// Makes this subgroup the active one on its parent, which changes the result
                    /// of GetItemAt for every subgroup that shares that parent.
                    /// </summary>
                    public void Click()
                    {
                        Parent.ActiveSubgroup = this;
                    }

                    /// <summary>
                    /// Recomputes Active for every item from the cache and configuration. Because
                    /// the Active setter only notifies on change, items whose state stays the same
                    /// raise no PropertyChanged.
                    /// </summary>
                    internal void RefreshItemsVisibility()
                    {
                        foreach (PmItem item in _Items.Values)
                            item.Active = item.CalcActive();
                    }

                    /// <summary>
                    /// One item button. It reads its availability from the client cache and keeps a
                    /// running count of how much of its item the current order holds.
                    /// </summary>
                    public class PmItem : PmBase
                    {
                        public PmSubgroup Parent { get; private set; }
                        public PmOrderEntry ParentOrderEntry { get; private set; }
                        public long Id { get; set; }
                        public string Text { get; set; }
                        /// <summary>
                        /// Raised by the OrderedQuantity setter with the value before and after a
                        /// real change. Setting the same value raises nothing.
                        /// </summary>
                        public delegate void ItemChangedEventHandler(PmItem sender, decimal oldQuantity, decimal
                        newQuantity);
                        public event ItemChangedEventHandler ItemChanged;

                        /// <summary>
                        /// Parent and ParentOrderEntry are assigned before Init, because Init calls
                        /// CalcActive and subscribes to the order, and both of those need
                        /// ParentOrderEntry.
                        /// </summary>
                        public PmItem(PmOrderEntry parentOrderEntry, PmSubgroup parent, Zaltario.Fly.Client.ServerWrapper.Cache.ClientArtiklButton artikl)
                        {
                            ParentOrderEntry = parentOrderEntry;
                            Parent = parent;
                            Init(artikl);
                        }

                        private void Init(Zaltario.Fly.Client.ServerWrapper.Cache.ClientArtiklButton artikl)
                        {
                            // ButtonText is trimmed, so padded text in the cache does not show on
                            // the button.
                            this.Id = artikl.ArtiklId;
                            this.Text = artikl.ButtonText.Trim();
                            Item item = Zaltario.Fly.Client.ServerWrapper.Cache.ClientCache.Default.Artikli[artikl.ArtiklId];
                            // Goes through the property setter, so PropertyChanged fires when the
                            // cached flag is true.
                            this.IsTemporarilyUnavailable = item.IsTemporarilyUnavailable;
                            this.Active = CalcActive();

                            // Attaches to the CurrentOrder instance that exists at this moment.
                            // OrderedQuantity then changes only through these three handlers, as
                            // deltas against that order.
                            ParentOrderEntry.Orders.CurrentOrder.ItemQuantityChanged += CurrentOrder_ItemQuantityChanged;
                            ParentOrderEntry.Orders.CurrentOrder.ItemAdded += CurrentOrder_OnItemAdded;
                            ParentOrderEntry.Orders.CurrentOrder.AfterItemRemove += CurrentOrder_AfterItemRemove;
                        }

                        /// <summary>
                        /// Decides whether the button can be sold. An inactive cached item is
                        /// always false. Otherwise a price counts only if the item has prices and
                        /// the active price-list price is above zero.
                        /// </summary>
                        public bool CalcActive()
                        {
                            Item item = Zaltario.Fly.Client.ServerWrapper.Cache.ClientCache.Default.Artikli[Id];

                            if (!item.Active)
                                return false;

                            bool priceForArtiklExists =
                                item.Prices.Any() &&
                                (ParentOrderEntry.GetActivePriceListPrice(item) > 0);

                            // In fiscal mode an item without a price is sellable only through a
                            // mandatory modifier that changes the price and is not sold as its own
                            // item. For example, with no price, a mandatory modifier,
                            // ModifiersChangePrice true and ModifierIsSoldAsItem false, the result
                            // is true. Any other combination in this branch is false.
                            if (ClientConfiguration.Default.Configuration.Fiscal && (!priceForArtiklExists))
                            {
                                if (item.Modifiers.Any())
                                {
                                    if (item.Modifiers.Any(e => e.IsMandatory))
                                    {
                                        if (ClientConfiguration.Default.Configuration.ModifiersChangePrice)
                                        {
                                            return !ClientConfiguration.Default.Configuration.ModifierIsSoldAsItem;
                                        }
                                    }

                                }
                                return false;
                            }
                            // Outside fiscal mode, or when a price exists, the price test alone
                            // decides.
                            return priceForArtiklExists;
                        }

                        /// <summary>
                        /// Running total for this item across all order lines that share its Id. It
                        /// is changed only by the order event handlers below, and it notifies
                        /// through ItemChanged rather than NotifyPropertyChanged.
                        /// </summary>
                        public decimal OrderedQuantity
                        {
                            get { return _OrderedQuantity; }
                            set
                            {
                                if (_OrderedQuantity != value)
                                {
                                    decimal oldValue = _OrderedQuantity;
                                    decimal newValue = value;
                                    _OrderedQuantity = value;
                                    if (ItemChanged != null)
                                        ItemChanged(this, oldValue, newValue);
                                }
                            }
                        }

                        /// <summary>
                        /// Formats a non-zero quantity with group separators and up to two decimals
                        /// plus an "x", in the current culture. For example, 2 gives "2x" and 1.5
                        /// gives "1.5x" with a dot separator. Zero gives null, so nothing is shown.
                        /// </summary>
                        public string OrderedQuantityText
                        {
                            get
                            {
                                decimal orderedQuantity = OrderedQuantity;
                                return (orderedQuantity != 0)
                                    ? (orderedQuantity.ToString("#,0.##") + "x")
                                    : null;
                            }
                        }
                        
                        /// <summary>
                        /// Sells exactly one unit. The quantity shown on the button updates only
                        /// when the order raises its add or quantity-change event back to this
                        /// item.
                        /// </summary>
                        public void Click()
                        {
                            ParentOrderEntry.Orders.CurrentOrder.SellItem(Id, 1);
                        }

                        /// <summary>
                        /// Opens editing before the item is sold. No quantity is added here.
                        /// </summary>
                        public void LongClick()
                        {
                            ParentOrderEntry.Orders.CurrentOrder.EditBeforeSelling(Id);
                        }

                        /// <summary>
                        /// Applies only the difference. For example, a line going from 2 to 5 adds
                        /// 3, and a line going from 5 to 1 subtracts 4. Lines for other items are
                        /// ignored by the Id check.
                        /// </summary>
                        private void CurrentOrder_ItemQuantityChanged(PmOrderEntry.PmOrders.PmCurrentOrder sender,
                            PmOrderEntry.PmOrders.PmCurrentOrder.PmItem item, decimal oldQuantity, decimal newQuantity)
                        {
                            if (item.ItemId == this.Id)
                                OrderedQuantity += (newQuantity - oldQuantity);
                        }

                        /// <summary>
                        /// Subtracts the removed line's whole quantity, as read from the item when
                        /// the remove event is handled.
                        /// </summary>
                        private void CurrentOrder_AfterItemRemove(PmOrderEntry.PmOrders.PmCurrentOrder sender,
                            PmOrderEntry.PmOrders.PmCurrentOrder.PmItem item)
                        {
                            if (item.ItemId == this.Id)
                                OrderedQuantity -= item.Quantity;
                        }

                        /// <summary>
                        /// A new line for this item adds its quantity, so several lines of the same
                        /// item add up in one total.
                        /// </summary>
                        private void CurrentOrder_OnItemAdded(PmOrderEntry.PmOrders.PmCurrentOrder sender,
                            PmOrderEntry.PmOrders.PmCurrentOrder.PmItem item)
                        {
                            if (item.ItemId == this.Id)
                                OrderedQuantity += item.Quantity;
                        }

                        private decimal _OrderedQuantity;
                        private bool _IsTemporarilyUnavailable;
                        private bool _Active;

                        /// <summary>
                        /// Initialised from the cache in Init. The setter notifies only on a real
                        /// change.
                        /// </summary>
                        public bool IsTemporarilyUnavailable
                        {
                            get { return _IsTemporarilyUnavailable; }
                            set
                            {
                                if (value != _IsTemporarilyUnavailable)
                                {
                                    _IsTemporarilyUnavailable = value;
                                    NotifyPropertyChanged("IsTemporarilyUnavailable");
                                }
                            }
                        }

                        /// <summary>
                        /// Set from CalcActive in Init and in RefreshItemsVisibility.
                        /// </summary>
                        public bool Active
                        {
                            get { return _Active; }
                            set
                            {
                                if (value != _Active)
                                {
                                    _Active = value;
                                    NotifyPropertyChanged("Active");
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Signature of OrderStatusChanged, raised from the ContainsOrderedItems setter
                    /// with the new flag.
                    /// </summary>
                    public delegate void OrderStatusChangedEventHandler(PmSubgroup sender, bool containsOrderedItems);

                    /// <summary>
                    /// The getter is derived from _TotalOrderedQuantity being above zero, while the
                    /// setter compares and stores _ContainsOrderedItems. On a change, the setter
                    /// raises OrderStatusChanged before PropertyChanged.
                    /// </summary>
                    public bool ContainsOrderedItems
                    {
                        get { return _TotalOrderedQuantity > 0M; }
                        set
                        {
                            if (_ContainsOrderedItems != value)
                            {
                                _ContainsOrderedItems = value;
                                if (OrderStatusChanged != null)
                                    OrderStatusChanged(this, value);
                                NotifyPropertyChanged("ContainsOrderedItems");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receipt-issuing dialog model. It lists the payment types the user may charge and turns a
        /// chosen one into a payment dialog, a guest prompt or a receipt request on Parent.
        /// </summary>
        public class PmIssueReceipt
        {
            public PmOrderEntry Parent { get; private set; }
            public event RequestedCloseHandler RequestClose;
            public delegate void RequestedCloseHandler();

            /// <summary>
            /// True only for entry modes other than free folio, client folio and quick order, when
            /// no table balance has been issued in the active order group and the current order has
            /// no items.
            /// </summary>
            public bool TableBalanceVisible
            {
                get
                {
                    return Parent.OrderEntryMode != EntryMode.FreeFolioOrder &&
                    Parent.OrderEntryMode != EntryMode.ClientFolioOrder &&
                    Parent.OrderEntryMode != EntryMode.QuickOrder &&
                    !Parent.HasTableBalanceBeenIssuedInActiveOrderGroup &&
                    Parent.Orders.CurrentOrder.ItemCount <= 0;
                }
            }

            /// <summary>
            /// Rebuilds ListPaymentTypes in place, so any earlier reference to the list sees the
            /// new contents. The first id that is not -1 decides the branch, in this order:
            /// representation, client, VIP guest, then none. Entries keep the order of the
            /// configured PaymentTypes.
            /// </summary>
            public List<KeyValuePair<PaymentTypeEnum, string>> GetAvailablePaymentTypes()
            {
                if (ListPaymentTypes == null)
                    ListPaymentTypes = new List<KeyValuePair<PaymentTypeEnum, string>>();
                ListPaymentTypes.Clear();
                long idRepre = Parent.Orders.ActiveOrderGroup.IdReprezenta;
                long idKompen = Parent.Orders.ActiveOrderGroup.IdKomitenta;
                long idVIPGuestId = Parent.Orders.ActiveOrderGroup.IdClana;

                // When there is a representation id, the list holds at most one entry: the first
                // configured Representation type, and only if the user may charge representation.
                if (idRepre != -1)
                {
                    PaymentTypeConfiguration representConfig = ClientConfiguration.Default.Configuration.PaymentTypes.Find(x => x.PaymentType == PaymentTypeEnum.Representation);
                    if (representConfig != null && PmApplication.Default.LoggedInUser.Privileges.CanChargeRepresentation)
                    {
                        ListPaymentTypes.Add(new KeyValuePair<PaymentTypeEnum, string>(representConfig.PaymentType, representConfig.Label));
                    }
                }
                else if (idKompen != -1)
                {
                    // With a client, only cash, cheque, credit card, invoice and ETransfer can
                    // appear, each one gated by a privilege.
                    foreach (PaymentTypeConfiguration x in ClientConfiguration.Default.Configuration.PaymentTypes)
                    {
                        // Because && binds tighter than ||, the ETransfer term groups as (type
                        // is ETransfer) && CanChargeCreditCard. ETransfer therefore
                        // requires the credit card right.
                        if ((x.PaymentType == PaymentTypeEnum.Cash && PmApplication.Default.LoggedInUser.Privileges.CanChargeCash) ||
                            (x.PaymentType == PaymentTypeEnum.Cheque && PmApplication.Default.LoggedInUser.Privileges.CanChargeCheque) ||
                            (x.PaymentType == PaymentTypeEnum.CreditCard && PmApplication.Default.LoggedInUser.Privileges.CanChargeCreditCard) ||
                            (x.PaymentType == PaymentTypeEnum.Invoice && PmApplication.Default.LoggedInUser.Privileges.CanChargeInvoice) ||
                            (x.PaymentType == PaymentTypeEnum.ETransfer) && PmApplication.Default.LoggedInUser.Privileges.CanChargeCreditCard)
                        {
                            ListPaymentTypes.Add(new KeyValuePair<PaymentTypeEnum, string>(x.PaymentType, x.Label));
                        }
                    }
                }
                else if (idVIPGuestId != -1)
                {
                    // With a VIP guest id, every listed type is offered that the user holds the
                    // matching privilege for. Combined and CombinedWithInternalCard both use the
                    // same combined-with-internal-card right, and ForeignInvoice uses the invoice
                    // right.
                    foreach (PaymentTypeConfiguration x in ClientConfiguration.Default.Configuration.PaymentTypes)
                    {
                        if (x.PaymentType == PaymentTypeEnum.Cash && PmApplication.Default.LoggedInUser.Privileges.CanChargeCash ||
                            (x.PaymentType == PaymentTypeEnum.Cheque && PmApplication.Default.LoggedInUser.Privileges.CanChargeCheque) ||
                            (x.PaymentType == PaymentTypeEnum.Combined && PmApplication.Default.LoggedInUser.Privileges.CanChargeCombinedWithInternalCard) ||
                            (x.PaymentType == PaymentTypeEnum.CombinedWithInternalCard && PmApplication.Default.LoggedInUser.Privileges.CanChargeCombinedWithInternalCard) ||
                            (x.PaymentType == PaymentTypeEnum.CreditCard && PmApplication.Default.LoggedInUser.Privileges.CanChargeCreditCard) ||
                            (x.PaymentType == PaymentTypeEnum.ForeignInvoice && PmApplication.Default.LoggedInUser.Privileges.CanChargeInvoice) ||
                            (x.PaymentType == PaymentTypeEnum.InternalCard && PmApplication.Default.LoggedInUser.Privileges.CanChargeInternalCard) ||
                            (x.PaymentType == PaymentTypeEnum.Invoice && PmApplication.Default.LoggedInUser.Privileges.CanChargeInvoice) ||
                            (x.PaymentType == PaymentTypeEnum.PaycheckDeduction && PmApplication.Default.LoggedInUser.Privileges.CanChargePaycheckDeduction) ||
                            (x.PaymentType == PaymentTypeEnum.Reception && PmApplication.Default.LoggedInUser.Privileges.CanChargeReception) ||
                            (x.PaymentType == PaymentTypeEnum.Representation && PmApplication.Default.LoggedInUser.Privileges.CanChargeRepresentation) ||
                            (x.PaymentType == PaymentTypeEnum.RepresentationHouse && PmApplication.Default.LoggedInUser.Privileges.CanChargeRepra) ||
                            (x.PaymentType == PaymentTypeEnum.Room && PmApplication.Default.LoggedInUser.Privileges.CanChargeRoom) ||
                            (x.PaymentType == PaymentTypeEnum.ETransfer) && PmApplication.Default.LoggedInUser.Privileges.CanChargeCreditCard
                            )
                        {
                            ListPaymentTypes.Add(new KeyValuePair<PaymentTypeEnum, string>(x.PaymentType, x.Label));
                        }
                    }
                }
                else
                {
                    // With no representation, client or VIP guest, the same privilege table as the
                    // VIP branch applies.
                    foreach (PaymentTypeConfiguration x in ClientConfiguration.Default.Configuration.PaymentTypes)
                    {
                        if (x.PaymentType == PaymentTypeEnum.Cash && PmApplication.Default.LoggedInUser.Privileges.CanChargeCash ||
                            (x.PaymentType == PaymentTypeEnum.Cheque && PmApplication.Default.LoggedInUser.Privileges.CanChargeCheque) ||
                            (x.PaymentType == PaymentTypeEnum.Combined && PmApplication.Default.LoggedInUser.Privileges.CanChargeCombinedWithInternalCard) ||
                            (x.PaymentType == PaymentTypeEnum.CombinedWithInternalCard && PmApplication.Default.LoggedInUser.Privileges.CanChargeCombinedWithInternalCard) ||
                            (x.PaymentType == PaymentTypeEnum.CreditCard && PmApplication.Default.LoggedInUser.Privileges.CanChargeCreditCard) ||
                            (x.PaymentType == PaymentTypeEnum.ForeignInvoice && PmApplication.Default.LoggedInUser.Privileges.CanChargeInvoice) ||
                            (x.PaymentType == PaymentTypeEnum.InternalCard && PmApplication.Default.LoggedInUser.Privileges.CanChargeInternalCard) ||
                            (x.PaymentType == PaymentTypeEnum.Invoice && PmApplication.Default.LoggedInUser.Privileges.CanChargeInvoice) ||
                            (x.PaymentType == PaymentTypeEnum.PaycheckDeduction && PmApplication.Default.LoggedInUser.Privileges.CanChargePaycheckDeduction) ||
                            (x.PaymentType == PaymentTypeEnum.Reception && PmApplication.Default.LoggedInUser.Privileges.CanChargeReception) ||
                            (x.PaymentType == PaymentTypeEnum.Representation && PmApplication.Default.LoggedInUser.Privileges.CanChargeRepresentation) ||
                            (x.PaymentType == PaymentTypeEnum.RepresentationHouse && PmApplication.Default.LoggedInUser.Privileges.CanChargeRepra) ||
                            (x.PaymentType == PaymentTypeEnum.Room && PmApplication.Default.LoggedInUser.Privileges.CanChargeRoom) ||
                            (x.PaymentType == PaymentTypeEnum.ETransfer) && PmApplication.Default.LoggedInUser.Privileges.CanChargeCreditCard
                            )
                        {
                            ListPaymentTypes.Add(new KeyValuePair<PaymentTypeEnum, string>(x.PaymentType, x.Label));
                        }
                    }
                }

                // Returns the field itself, not a copy, so ItemClick positions line up with what
                // was returned.
                return ListPaymentTypes;
            }

            public PmIssueReceipt(PmOrderEntry parent)
            {
                this.Parent = parent;
                // Starts with an empty list, so ItemClick throws on any position until
                // GetAvailablePaymentTypes has filled it.
                ListPaymentTypes = new List<KeyValuePair<PaymentTypeEnum, string>>();
            }

            /// <summary>
            /// The position indexes the list built by the last GetAvailablePaymentTypes call. A
            /// position outside that list throws.
            /// </summary>
            public void ItemClick(int position)
            {
                PaymentTypeEnum paymentType = ListPaymentTypes[position].Key;

                GuestType? guestType = null;
                // Invoice without a client, or Representation without a representation, first asks
                // for a guest of that kind. Receipt issuing continues only through the callback
                // that PmAddGuest receives.
                if (paymentType == PaymentTypeEnum.Invoice && Parent.Orders.ActiveOrderGroup.IdKomitenta == -1)
                {
                    guestType = GuestType.Client;
                }
                if (paymentType == PaymentTypeEnum.Representation && Parent.Orders.ActiveOrderGroup.IdReprezenta == -1)
                {
                    guestType = GuestType.Represent;
                }
                // Combined, internal card and combined-with-internal-card payments each get a
                // fresh dialog model on Parent. The receipt is then left to that dialog, and no
                // guest prompt is shown.
                if (paymentType == PaymentTypeEnum.Combined)
                {
                    Parent.CombinedPayment = new PmCombinedPayment(Parent);
                    Parent.ShowCombinedPaymentDialogRequested();
                }
                else if (paymentType == PaymentTypeEnum.InternalCard)
                {
                    Parent.InternalCardPayment = new PmInternalCardPayment(Parent);
                    Parent.ShowInternalCardPaymentDialogRequested();
                }
                else if (paymentType == PaymentTypeEnum.CombinedWithInternalCard)
                {
                    Parent.CombinedWithInternalCardPayment = new PmCombinedWithInternalCardPayment(Parent);
                    Parent.ShowCombinedWithInternalCardPaymentDialogRequested();
                }
                else
                {
                    // Every other type issues a receipt directly, except in client folio mode,
                    // which throws.
                    if (Parent.OrderEntryMode == EntryMode.ClientFolioOrder)
                        throw new NotImplementedException();
                    else
                    {
                        if (guestType != null)
                        {
                            bool closeWhenFinished = true;
                            // IssueReceiptProcedurePartTwo is passed as the continuation, so it
                            // runs after the guest dialog and the PaymentSpec is built from the
                            // order group as it is at that time.
                            Parent.AddGuest = new PmAddGuest(Parent, IssueReceiptProcedurePartTwo, guestType.Value, closeWhenFinished);
                            Parent.ShowAddGuestDialogRequested();
                        }
                        else
                            IssueReceiptProcedurePartTwo();
                    }
                }

                void IssueReceiptProcedurePartTwo()
                {
                    // Sends the receipt request that fits the entry mode, then raises
                    // RequestClose. Table, free folio and quick order are handled, and any other
                    // mode throws before RequestClose.
                    void IssueReceiptProcedurePartThree(bool closeWhenFinished, PaymentSpec paymentSpec)
                    {
                        switch (Parent.OrderEntryMode)
                        {
                            case EntryMode.TableOrder:
                                Parent.ExecuteRequest(Parent.CreateIssueReceiptRequest(paymentSpec, closeWhenFinished));
                                break;
                            case EntryMode.FreeFolioOrder:
                                Parent.ExecuteRequest(Parent.CreateIssueFolioReceiptRequest(paymentSpec, closeWhenFinished));
                                break;
                            case EntryMode.QuickOrder:
                                Parent.ExecuteRequest(Parent.CreateIssueQuickOrderRequest(paymentSpec, closeWhenFinished));
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        RequestClose();
                    }

                    // Builds the PaymentSpec from the active order group's buyer, client,
                    // representation and VIP guest ids, so it reflects a guest added just before.
                    void startPaymentProcedure()
                    {
                        var paymentSpec = new PaymentSpec
                        {
                            PaymentType = paymentType,
                            BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                            ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                            ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta,
                            InternalCardVipGuestId = Parent.Orders.ActiveOrderGroup.IdClana
                        };

                        // For credit card with soft POS enabled, the amount is previous orders
                        // plus the current order, converted to double. The success callback issues
                        // the receipt. The other callback calls startPaymentProcedure again, so
                        // the same payment is requested once more with a rebuilt spec.
                        if (paymentType == PaymentTypeEnum.CreditCard && PmPreferences.Default.ShouldRequestPaymentFromSoftPos)
                        {
                            var amount = Convert.ToDouble(Parent.Orders.ActiveOrderGroup.PreviousOrdersTotal +
                                Parent.Orders.CurrentOrder.Total);
                            PmApplication.Default.PaymentManager.ProcessPayment(Parent.ContextProxy, PmPreferences.Default.SoftPosPinCode, amount, IPaymentManager.PaymentType.POS,
                                () => IssueReceiptProcedurePartThree(false, paymentSpec),
                                startPaymentProcedure);
                        }
                        else
                        {
                            // Any other case issues the receipt at once. Both paths pass
                            // closeWhenFinished as false.
                            IssueReceiptProcedurePartThree(false, paymentSpec);
                        }
                    }

                    startPaymentProcedure();
                }


            }

            /// <summary>
            /// Closes without issuing anything.
            /// </summary>
            public void CancelClick()
            {
                RequestClose();
            }

            /// <summary>
            /// Asks for a table balance for the current table and active order group number. The
            /// dialog is not closed here.
            /// </summary>
            public void TableBalanceClick()
            {
                Parent.ExecuteRequest(Parent.CreateTableBalanceRequest(Parent.TableId, Parent.Orders.ActiveOrderGroup.Number));
            }

            /// <summary>
            /// Public and mutable, shared between GetAvailablePaymentTypes and ItemClick.
            /// </summary>
            public List<KeyValuePair<PaymentTypeEnum, string>> ListPaymentTypes;
        }

        /// <summary>
        /// Combined cash-and-card payment. Editing Cash or Card recomputes the paid total and the
        /// change. OkClick checks that the order is covered, optionally takes the card share
        /// through soft POS, and sends a Combined receipt request.
        /// </summary>
        public class PmCombinedPayment : PmBase
        {
            public PmOrderEntry Parent { get; private set; }
            public event RequestedCloseHandler RequestClose;
            public delegate void RequestedCloseHandler();

            public PmCombinedPayment(PmOrderEntry parent)
            {
                this.Parent = parent;
                // The amount due is fixed when the dialog is created, from previous orders plus
                // the current order. Later order changes do not update it.
                RequiredAmount = Parent.Orders.ActiveOrderGroup.PreviousOrdersTotal + Parent.Orders.CurrentOrder.Total;
            }

            private decimal _Cash;
            private decimal _Card;
            private decimal _PayedAmount;
            private decimal _RequiredAmount;
            private decimal _AmountToReturn;

            /// <summary>
            /// Any change updates PayedAmount and AmountToReturn through their setters before Cash
            /// itself is notified. Cash has no upper limit, so overpaying produces change.
            /// </summary>
            public decimal Cash
            {
                get { return _Cash; }
                set
                {
                    if (_Cash != value)
                    {
                        _Cash = value;
                        PayedAmount = Cash + Card;
                        AmountToReturn = Math.Max(PayedAmount - RequiredAmount, 0);
                        NotifyPropertyChanged("Cash");
                    }
                }
            }
            /// <summary>
            /// Card is capped at RequiredAmount, so the card share alone never exceeds what is due.
            /// For example, entering 70 when 50 is due stores 50. The comparison with the old value
            /// uses the entry before capping.
            /// </summary>
            public decimal Card
            {
                get { return _Card; }
                set
                {
                    if (_Card != value)
                    {
                        if(value > RequiredAmount)
                        {
                            _Card = RequiredAmount;
                        }
                        else
                        {
                            _Card = value;
                        }
                        PayedAmount = Cash + Card;
                        // Change is never negative. For example, with 50 due, cash 30 and card 30,
                        // PayedAmount is 60 and AmountToReturn is 10.
                        AmountToReturn = Math.Max(PayedAmount - RequiredAmount, 0);
                        NotifyPropertyChanged("Card");
                    }
                }
            }
            public decimal PayedAmount
            {
                get { return _PayedAmount; }
                set
                {
                    if (_PayedAmount != value)
                    {
                        _PayedAmount = value;
                        NotifyPropertyChanged("PayedAmount");
                    }
                }
            }
            public decimal RequiredAmount
            {
                get { return _RequiredAmount; }
                set
                {
                    if (_RequiredAmount != value)
                    {
                        _RequiredAmount = value;
                        NotifyPropertyChanged("RequiredAmount");
                    }
                }
            }
            public decimal AmountToReturn
            {
                get { return _AmountToReturn; }
                set
                {
                    if (_AmountToReturn != value)
                    {
                        _AmountToReturn = value;
                        NotifyPropertyChanged("AmountToReturn");
                    }
                }
            }

            /// <summary>
            /// Refuses with a toast when the payment falls short. Otherwise it issues the receipt,
            /// first charging the card share through soft POS when that share is above zero and
            /// soft POS is enabled.
            /// </summary>
            public void OkClick()
            {
                void issue()
                {
                    double amount = Convert.ToDouble(Card);
                    if (amount > 0 && PmPreferences.Default.ShouldRequestPaymentFromSoftPos)
                        PmApplication.Default.PaymentManager.ProcessPayment(Parent.ContextProxy, PmPreferences.Default.SoftPosPinCode, amount, IPaymentManager.PaymentType.POS,
                            () => IssueCombinedReceipt(),
                            () => issue());
                    else
                        IssueCombinedReceipt();
                }

                if (PayedAmount < RequiredAmount)
                {
                    PmApplication.Default.Toast(Parent.ContextProxy.Context, PmStrings.Default[StringId.PaymentAmountDoesNotCoverTheEntireOrder], true);
                    return;
                }
                issue();
            }

            public void CancelClick()
            {
                RequestClose();
            }

            /// <summary>
            /// Adds the outstanding shortfall to cash. For example, with 50 due and 20 paid, cash
            /// grows by 30. When the order is already covered, it adds zero.
            /// </summary>
            public void AddToCash()
            {
                Cash = Cash + Math.Max(0M, RequiredAmount - PayedAmount);
            }
            /// <summary>
            /// Same as AddToCash, but goes through the Card setter, so the result is still capped
            /// at RequiredAmount.
            /// </summary>
            public void AddToCard()
            {
                Card = Card + (Math.Max(0M, RequiredAmount - PayedAmount));
            }

            /// <summary>
            /// Sends one Combined receipt request chosen by entry mode. Cash is sent net of change:
            /// with 50 due, cash 30 and card 30, it sends 20 cash and 30 card. Client folio mode
            /// throws before RequestClose.
            /// </summary>
            private void IssueCombinedReceipt()
            {
                if (Parent.OrderEntryMode == EntryMode.TableOrder)
                {
                    Parent.ExecuteRequest(Parent.CreateIssueReceiptRequest(new PaymentSpec()
                    {
                        PaymentType = PaymentTypeEnum.Combined,
                        BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                        CombinedCashAmount = Convert.ToDouble(Cash - AmountToReturn),
                        CombinedCardAmount = Convert.ToDouble(Card),
                        ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                        ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta,
                        InternalCardVipGuestId = Parent.Orders.ActiveOrderGroup.IdClana
                    }, false));
                }
                else if (Parent.OrderEntryMode == EntryMode.QuickOrder)
                {
                    Parent.ExecuteRequest(Parent.CreateIssueQuickOrderRequest(new PaymentSpec()
                    {
                        PaymentType = PaymentTypeEnum.Combined,
                        BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                        CombinedCashAmount = Convert.ToDouble(Cash - AmountToReturn),
                        CombinedCardAmount = Convert.ToDouble(Card),
                        ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                        ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta,
                        InternalCardVipGuestId = Parent.Orders.ActiveOrderGroup.IdClana
                    }, false));
                }
                else if (Parent.OrderEntryMode == EntryMode.FreeFolioOrder)
                {
                    Parent.ExecuteRequest(Parent.CreateIssueFolioReceiptRequest(new PaymentSpec()
                    {
                        PaymentType = PaymentTypeEnum.Combined,
                        BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                        CombinedCashAmount = Convert.ToDouble(Cash - AmountToReturn),
                        CombinedCardAmount = Convert.ToDouble(Card),
                        ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                        ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta,
                        InternalCardVipGuestId = Parent.Orders.ActiveOrderGroup.IdClana
                    }, false));
                }
                else if (Parent.OrderEntryMode == EntryMode.ClientFolioOrder)
                {
                    throw new NotImplementedException();
                }
                // Raised after any of the three requests, and also for a mode that matches none of
                // the branches.
                RequestClose();
            }
        }

        public partial class PmCombinedWithInternalCardPayment
        {
            public PmOrderEntry Parent { get; private set; }
            public event RequestedCloseHandler RequestClose;
            public delegate void RequestedCloseHandler();

            public double Cash { get; set; }
            public double Card { get; set; }

            public PmCombinedWithInternalCardPayment(PmOrderEntry parent)
            {
                this.Parent = parent;
            }
        }
    }
}
