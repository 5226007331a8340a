/*
 * Presentation models behind the order-entry action menus and modifier selection: a dialog that
 * checks a typed quantity against an item's quantity constraint, action sheets for a current-order
 * item, for a previously sent order item and for the order as a whole, and the modifier data with
 * its selection state. The action classes keep a reference to the parent PmOrderEntry and use the
 * logged-in user's privileges and the client configuration to decide what to enable. Each chosen
 * action is forwarded to the parent or the current order, and then RequestClose is raised.
 * Modifier and Modifier.Value copy server modifier data. PmModifiersSelection keeps one
 * PmSelectedModifier per available modifier, sends select and unselect calls to it by modifier id,
 * and re-raises each child's Changed event as its own.
 */
using MobileFramework.UI.PresentationModels;
using MobileFramework.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Zaltario.Fly.Client.PrintingService;
using Zaltario.Fly.Server.Interface.Types;
using Zaltario.Fly.Client.ServerWrapper.Cache;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public partial class PmOrderEntry : PmAsyncLoaderAppBase
    {
        public partial class PmEditOrderItem : PmBase
        {
            public partial class PmCustomQuantity : PmBase
            {
                /// <summary>
                /// Maps the item's quantity constraint onto the two flags that OkClick reads.
                /// Decimal allows any fraction, IntegerAndHalf allows only a fraction of .5, and
                /// Integer allows neither. Whole numbers pass under every constraint.
                /// </summary>
                public PmCustomQuantity(IContextProxy contextProxy, decimal quantity, Server.Interface.Types.Item.QuantityConstraintType quantityConstraintType)
                {
                    _Context = contextProxy;
                    CustomQuantity = quantity;

                    switch (quantityConstraintType)
                    {
                        case Server.Interface.Types.Item.QuantityConstraintType.Decimal:
                            HalfEnabled = true;
                            DecimalEnabled = true;
                            break;
                        case Server.Interface.Types.Item.QuantityConstraintType.Integer:
                            HalfEnabled = false;
                            DecimalEnabled = false;
                            break;
                        case Server.Interface.Types.Item.QuantityConstraintType.IntegerAndHalf:
                            HalfEnabled = true;
                            DecimalEnabled = false;
                            break;
                    }
                }

                public void CancelClick()
                {
                    RequestClose();
                }

                /// <summary>
                /// Works on the fractional part of the cleaned entry. A whole number is always
                /// accepted, an exact .5 needs HalfEnabled, and any other fraction needs
                /// DecimalEnabled. A rejected value leaves CustomQuantity unchanged and shows a
                /// toast, and OkClicked is not called.
                /// </summary>
                public void OkClick(string text)
                {
                    decimal actualQuantity = default(decimal);
                    actualQuantity = Utils.CleanUpClientEntry(text);
                    // Example: 3 % 1 is 0, so 3 is accepted whatever the constraint.
                    if ((actualQuantity % 1) == 0)
                    {
                        CustomQuantity = actualQuantity;
                        OkClicked();
                        return;
                    }
                    else if ((actualQuantity % 1) == 0.5m)
                    {
                        // Example: 2.5 % 1 is 0.5, which is accepted under Decimal and
                        // IntegerAndHalf and refused under Integer. A decimal remainder keeps the
                        // dividend's sign, so -2.5 % 1 is -0.5 and goes to the last branch
                        // instead.
                        if (HalfEnabled)
                        {
                            CustomQuantity = actualQuantity;
                            OkClicked();
                            return;
                        }
                        else
                        {
                            // Of the three mapped constraints, only Integer leaves HalfEnabled
                            // false, so the integer-only message matches it.
                            PmApplication.Default.Toast(_Context, PmStrings.Default[StringId.ValueMustBeInteger], true);
                            return;
                        }
                    }
                    else
                    {
                        // Example: 2.25 leaves 0.25. Under IntegerAndHalf, DecimalEnabled is false
                        // and HalfEnabled is true, so the integer-or-half toast is shown.
                        if (DecimalEnabled)
                        {
                            CustomQuantity = actualQuantity;
                            OkClicked();
                            return;
                        }
                        else if (HalfEnabled)
                        {
                            PmApplication.Default.Toast(_Context, PmStrings.Default[StringId.ValueMustBeIntegerOrHalf], true);
                            return;
                        }
                        else
                        {
                            PmApplication.Default.Toast(_Context, PmStrings.Default[StringId.ValueMustBeInteger], true);
                            return;
                        }
                    }
                }
            }

            internal delegate void OkClickEventHandler();
        }

        /// <summary>
        /// Action sheet for an item of the current order. Privileges are read once in the
        /// constructor. Display values are copied from the item and refreshed only through
        /// PopulateValues.
        /// </summary>
        public class PmItemActions : PmBase
        {
            public delegate void RequestedCloseHandler();

            /// <summary>
            /// Raised directly, with no null check, after every action except EditItem, so a
            /// handler must be attached before any action method is called.
            /// </summary>
            public event RequestedCloseHandler RequestClose;

            public PmOrderEntry ParentOrderEntry { get; private set; }
            private PmOrders.PmCurrentOrder.PmItem _Item;
            public int ItemIndex { get; set; }

            /// <summary>
            /// Read from the client configuration on every get, with no change notification.
            /// </summary>
            public bool CanChangePriceOnEntry
            {
                get
                {
                    return ClientConfiguration.Default.Configuration.CanChangePriceOnEntry;
                }
            }

            decimal _Quantity;
            /// <summary>
            /// Values of zero or below are ignored and the previous quantity is kept; if the item's
            /// quantity is not positive, the field stays at 0. An accepted change notifies
            /// QuantityText, the formatted display property, not Quantity itself.
            /// </summary>
            internal decimal Quantity
            {
                get { return _Quantity; }
                set
                {
                    if (_Quantity != value)
                    {
                        if (value <= 0)
                        {
                            return;
                        }

                        _Quantity = value;
                        NotifyPropertyChanged(nameof(QuantityText));
                    }
                }
            }
            public string QuantityText
            {
                // Shows up to two decimals, with group separators from the current culture: 1234.5
                // shows as 1,234.5 under en-US, and 2.00 shows as 2.
                get { return _Quantity.ToString("#,0.##"); }
            }

            string _TotalPriceText;
            public string TotalPriceText
            {
                get { return _TotalPriceText; }
                set
                {
                    if (_TotalPriceText != value)
                    {
                        _TotalPriceText = value;
                        NotifyPropertyChanged(nameof(TotalPriceText));
                    }
                }
            }


            string _Name;
            public string Name
            {
                get { return _Name; }
                private set { if (_Name != value) { _Name = value; NotifyPropertyChanged(nameof(Name)); } }
            }

            


            public bool CanCancelItem { get; private set; }
            public bool CanSetDiscount { get; private set; }
            public bool CanSetManualDiscount { get; private set; }

            /// <summary>
            /// The three privilege flags are fixed at construction and do not follow later
            /// privilege changes.
            /// </summary>
            public PmItemActions(PmOrderEntry parentOrderEntry, PmOrders.PmCurrentOrder.PmItem itemToEdit)
            {
                ParentOrderEntry = parentOrderEntry;
                _Item = itemToEdit;
                CanCancelItem = PmApplication.Default.LoggedInUser.Privileges.CanCancelOwnItems;
                CanSetDiscount = PmApplication.Default.LoggedInUser.Privileges.CanSetDiscount;
                CanSetManualDiscount = PmApplication.Default.LoggedInUser.Privileges.CanSetManualDiscount;
                PopulateValues();
            }

            /// <summary>
            /// Copies quantity, price text and name from the item and recomputes the item's
            /// position in the current order. Runs at construction and again in the callback after
            /// an edit.
            /// </summary>
            private void PopulateValues()
            {
                Quantity = _Item.Quantity;
                TotalPriceText = _Item.TotalPriceText;
                Name = _Item.Name;
                ItemIndex = ParentOrderEntry.Orders.CurrentOrder.IndexOfItem(_Item);
            }

            public void CancelItem()
            {
                // The item is removed from the current order before the sheet asks to close.
                ParentOrderEntry.Orders.CurrentOrder.RemoveItem(_Item);
                RequestClose();
            }

            public void Discount()
            {
                // Passes the position stored by PopulateValues, not the item object.
                ParentOrderEntry.DiscountClick(ItemIndex);
                RequestClose();
            }

            public void EditUnitPrice()
            {
                ParentOrderEntry.EditUnitPriceClick(_Item);
                RequestClose();
            }

            /// <summary>
            /// Does not raise RequestClose, so the sheet stays open. The callback passed to
            /// EditFromItemActions reruns PopulateValues, which refreshes quantity, price, name and
            /// index.
            /// </summary>
            public void EditItem()
            {
                _Item.EditFromItemActions(() =>
                {
                    PopulateValues();
                });
            }

            public void EditGang()
            {
                // The gang model is set on the parent before the dialog request, so the model is
                // already in place when the request is made.
                ParentOrderEntry.SelectGang = new PmSelectGang(_Item);
                ParentOrderEntry.ShowSelectGangDialogRequested();
                RequestClose();
            }
        }

        /// <summary>
        /// Action sheet for an item of a previously sent order. All enable flags and display texts
        /// are computed once in Initialize, from the item, its parent order, the active order group
        /// and the user's privileges.
        /// </summary>
        public class PmPreviousOrderActions : PmBase
        {
            public delegate void RequestedCloseHandler();

            public event RequestedCloseHandler RequestClose;

            public PmOrderEntry ParentOrderEntry { get; private set; }

            private PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem _Item;

            public bool CanCancelItem { get; private set; }
            public bool CanCancelOrder { get; private set; }
            public bool CanRepeatOrder { get; private set; }
            public bool CanRepeatItem { get; private set; }
            public bool CanIssueDiscount { get; private set; }
            public bool IsFireItemVisible
            {
                get;
                private set;
            }

            public PmPreviousOrderActions(PmOrderEntry parentOrderEntry, PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem itemToEdit)
            {
                ParentOrderEntry = parentOrderEntry;

                _Item = itemToEdit;

                Initialize();
            }

            private void Initialize()
            {
                // The checks run in order and the first failing one decides: a cancelled item, a
                // missing CanCancelPreviousItem privilege or an issued table balance each give
                // false. Otherwise the answer depends on whether the logged-in user issued the
                // parent order. Example: an uncancelled item on an open table, issued by another
                // user, can be cancelled only with CanCancelItemsIssuedByOthers.
                bool CalcCanCancelItem()
                {
                    if (_Item.Cancelled)
                    {
                        return false;
                    }

                    if (!PmApplication.Default.LoggedInUser.Privileges.CanCancelPreviousItem)
                    {
                        return false;
                    }

                    if (ParentOrderEntry.Orders.ActiveOrderGroup.HasTableBalanceBeenIssued)
                    {
                        return false;
                    }

                    if (_Item.Parent.IssuedUserId == PmApplication.Default.LoggedInUser.Id)
                    {
                        return PmApplication.Default.LoggedInUser.Privileges.CanCancelOwnItems;
                    }
                    else
                    {
                        return PmApplication.Default.LoggedInUser.Privileges.CanCancelItemsIssuedByOthers;
                    }
                }

                // Same pattern at order level. The order needs at least one active item, the
                // CanCancelPreviousOrder privilege and no issued table balance. After that, the
                // own-orders or others'-orders privilege applies, depending on who issued the
                // order.
                bool CalcCanCancelOrder()
                {
                    if (!_Item.Parent.HasActiveItems())
                    {
                        return false;
                    }

                    if (!PmApplication.Default.LoggedInUser.Privileges.CanCancelPreviousOrder)
                    {
                        return false;
                    }

                    if (ParentOrderEntry.Orders.ActiveOrderGroup.HasTableBalanceBeenIssued)
                    {
                        return false;
                    }

                    if (_Item.Parent.IssuedUserId == PmApplication.Default.LoggedInUser.Id)
                    {
                        return PmApplication.Default.LoggedInUser.Privileges.CanCancelOwnOrders;
                    }
                    else
                    {
                        return PmApplication.Default.LoggedInUser.Privileges.CanCancelOrdersIssuedByOthers;
                    }
                }
                TotalPriceText = _Item.TotalPriceText;
                QuantityText = _Item.QuantityText;
                Name = _Item.Name;
                // Once the table balance has been issued, repeating items, repeating orders and
                // issuing discounts are all disabled.
                var canRepeat = !ParentOrderEntry.Orders.ActiveOrderGroup.HasTableBalanceBeenIssued;
                CanRepeatItem = canRepeat;
                CanRepeatOrder = canRepeat;
                // Example: an uncancelled item on an open table still needs the CanSetDiscount
                // privilege before a discount is offered.
                CanIssueDiscount = !_Item.Cancelled && PmApplication.Default.LoggedInUser.Privileges.CanSetDiscount && canRepeat;
                // Firing is offered only for items on hold, and only when hold-and-fire is enabled
                // in the client configuration.
                IsFireItemVisible = ClientConfiguration.Default.Configuration.IsHoldAndFireEnabled && _Item.IsOnHold;
                CanCancelItem = CalcCanCancelItem();
                CanCancelOrder = CalcCanCancelOrder();
                
            }
            /// <summary>
            /// The cancellation-reason model is set on the parent before the dialog is requested.
            /// The sheet closes even when CanCancelItem is false, and then nothing else happens.
            /// </summary>
            public void CancelItem()
            {
                if (CanCancelItem)
                {
                    // The item is identified by its own Id together with the parent's table and
                    // folio ids, under the CancelItem reason type.
                    ParentOrderEntry.SelectCancellationReason = new PmSelectCancellationReason(ParentOrderEntry, _Item.Id, ParentOrderEntry.TableId, ParentOrderEntry.FolioId, CancellationReasonTypeEnum.CancelItem);
                    ParentOrderEntry.ShowSelectCancellationReasonDialogRequested();
                }
                RequestClose();
            }

            /// <summary>
            /// Same shape as CancelItem: guarded by CanCancelOrder, and the sheet closes in either
            /// case.
            /// </summary>
            public void CancelOrder()
            {
                if (CanCancelOrder)
                {
                    // The id of the order the item belongs to is sent; the Order reason type marks
                    // that the whole order is being cancelled.
                    ParentOrderEntry.SelectCancellationReason = new PmSelectCancellationReason(ParentOrderEntry, _Item.Parent.OrderId, ParentOrderEntry.TableId, ParentOrderEntry.FolioId, CancellationReasonTypeEnum.CancelOrder);
                    ParentOrderEntry.ShowSelectCancellationReasonDialogRequested();
                }

                RequestClose();
            }

            /// <summary>
            /// Hands this item to SellPreviousOrderItem on the current order. No flag is checked
            /// here, CanRepeatItem included.
            /// </summary>
            public void RepeatItem()
            {
                ParentOrderEntry.Orders.CurrentOrder.SellPreviousOrderItem(_Item);
                RequestClose();
            }

            public void RepeatOrder()
            {
                // Every item of the parent order that was not cancelled is sold again in index
                // order.
                for (int i = 0; i < _Item.Parent.ItemCount; i++)
                {
                    // Items are read by position up to the parent's ItemCount, so the item this
                    // sheet was opened for is repeated as well when it is not cancelled. As in
                    // RepeatItem, no flag is checked.
                    var itemToRepeat = _Item.Parent.GetItemAt(i);
                    if (!itemToRepeat.Cancelled)
                        ParentOrderEntry.Orders.CurrentOrder.SellPreviousOrderItem(itemToRepeat);
                }
                RequestClose();
            }

            string _QuantityText;
            public string QuantityText
            {
                get { return _QuantityText; }
                set { NotifyPropertyChanged(nameof(QuantityText)); _QuantityText = value; }
            }

            string _TotalPriceText;
            public string TotalPriceText
            {
                get { return _TotalPriceText; }
                set { NotifyPropertyChanged(nameof(TotalPriceText)); _TotalPriceText = value; }
            }

            string _Name;
            public string Name
            {
                get { return _Name; }
                private set { if (_Name != value) { _Name = value; NotifyPropertyChanged(nameof(Name)); } }
            }

            /// <summary>
            /// Forwards the item object to the parent's previous-order discount handler, then
            /// closes. CanIssueDiscount is not consulted here.
            /// </summary>
            public void DiscountItem()
            {
                ParentOrderEntry.PreviousOrderItemDiscountClick(_Item);
                RequestClose();
            }

            /// <summary>
            /// Forwarded to the parent whether or not IsFireItemVisible is true.
            /// </summary>
            public void FireItem()
            {
                ParentOrderEntry.PreviousOrderItemFireItemClick(_Item);
                RequestClose();
            }
        }

        /// <summary>
        /// Order-level action sheet. Each click forwards to one parent method and then raises
        /// RequestClose. The visibility properties are evaluated on every read from the parent's
        /// current state and the user's privileges, and they raise no change notifications.
        /// </summary>
        public class PmOrderEntryActions : PmBase
        {
            public delegate void RequestedCloseHandler();

            public event RequestedCloseHandler RequestClose;

            public PmOrderEntry ParentOrderEntry { get; private set; }

            public PmOrderEntryActions(PmOrderEntry parentOrderEntry)
            {
                ParentOrderEntry = parentOrderEntry;
                Initialize();
            }

            /// <summary>
            /// Empty; the sheet keeps no state of its own beyond ParentOrderEntry.
            /// </summary>
            private void Initialize()
            {
            }

            public void DiscountClick()
            {
                // Passes null where PmItemActions.Discount passes an item index, so the parent
                // receives no item position.
                ParentOrderEntry.DiscountClick(null);
                RequestClose();
            }

            public void CancelDiscountClick()
            {
                ParentOrderEntry.RemoveDiscountClick();
                RequestClose();
            }

            public void RemoveClientClick()
            {
                ParentOrderEntry.RemoveClientClick();
                RequestClose();
            }

            /// <summary>
            /// Guarded by AddClientVisible. When the guard fails, nothing is called and the sheet
            /// does not close, unlike the unguarded actions, which always close.
            /// </summary>
            public void AddClientClick()
            {
                if (AddClientVisible)
                {
                    ParentOrderEntry.AddClientClick();
                    RequestClose();
                }
            }

            /// <summary>
            /// Same guard pattern on BuyerIdentificationVisible: when it is hidden, there is no
            /// call and no close.
            /// </summary>
            public void BuyerIdentificationClick()
            {
                if (BuyerIdentificationVisible)
                {
                    ParentOrderEntry.BuyerIdentificationClick();
                    RequestClose();
                }

            }

            public void AdvancedMenuClick()
            {
                ParentOrderEntry.AdvancedMenuClick();
                RequestClose();
            }

            public void NumberOfGuestsClick()
            {
                ParentOrderEntry.ShowNumberOfGuestsDialog();
                RequestClose();
            }

            public void EditTakeawayClick()
            {
                ParentOrderEntry.ShowEditFolioDialog();
                RequestClose();
            }


            /// <summary>
            /// Offered only while no manual discount exists, only to users with CanSetDiscount, and
            /// only in quick-order or table-order mode.
            /// </summary>
            public bool DiscountVisible
            {
                get
                {
                    return !ParentOrderEntry.HasManualDiscount
                        && PmApplication.Default.LoggedInUser.Privileges.CanSetDiscount
                        && (ParentOrderEntry.OrderEntryMode == EntryMode.QuickOrder
                            || ParentOrderEntry.OrderEntryMode == EntryMode.TableOrder);
                }
            }

            /// <summary>
            /// Shown once a manual discount exists and the user has CanSetManualDiscount. The
            /// condition is the same as CancelDiscountVisible, so both are true or false together.
            /// </summary>
            public bool EditDiscountVisible
            {
                get
                {
                    return ParentOrderEntry.HasManualDiscount
                        && PmApplication.Default.LoggedInUser.Privileges.CanSetManualDiscount
                        && (ParentOrderEntry.OrderEntryMode == EntryMode.QuickOrder
                            || ParentOrderEntry.OrderEntryMode == EntryMode.TableOrder);
                }
            }

            public bool CancelDiscountVisible
            {
                get
                {
                    return ParentOrderEntry.HasManualDiscount
                        && PmApplication.Default.LoggedInUser.Privileges.CanSetManualDiscount
                        && (ParentOrderEntry.OrderEntryMode == EntryMode.QuickOrder
                            || ParentOrderEntry.OrderEntryMode == EntryMode.TableOrder);
                }
            }

            /// <summary>
            /// Depends only on the entry mode and an attached guest, not on privileges.
            /// </summary>
            public bool RemoveClientVisible
            {
                get
                {
                    return (ParentOrderEntry.OrderEntryMode == EntryMode.TableOrder
                            || ParentOrderEntry.OrderEntryMode == EntryMode.QuickOrder)
                        && ParentOrderEntry.HasGuest;
                }
            }

            /// <summary>
            /// Any one of the three guest-selection privileges is enough. HasGuest is not checked,
            /// so in table or quick-order mode both add and remove can be visible at once.
            /// </summary>
            public bool AddClientVisible
            {
                get
                {
                    return (ParentOrderEntry.OrderEntryMode == EntryMode.TableOrder
                            || ParentOrderEntry.OrderEntryMode == EntryMode.QuickOrder)
                        && (PmApplication.Default.LoggedInUser.Privileges.CanSelectGuests
                            || PmApplication.Default.LoggedInUser.Privileges.CanSelectRepresents
                            || PmApplication.Default.LoggedInUser.Privileges.CanSelectVipGuests);
                }
            }

            public bool NumberOfGuestsVisible
            {
                get { return ParentOrderEntry.IsNumberOfGuestsVisible; }
            }

            public bool EditTakeawayVisible
            {
                get { return ParentOrderEntry.TakeawayVisible; }
            }

            /// <summary>
            /// Read through to the active order group on each get.
            /// </summary>
            public bool BuyerIdentificationVisible
            {
                get { return ParentOrderEntry.Orders.ActiveOrderGroup.BuyerIdentificationVisible; }
            }
        }

        #region PmModifier
        /// <summary>
        /// Client-side copy of a server item modifier. The server's header name becomes Code, and
        /// each server value is wrapped in a Value that points back to this Modifier, keeping the
        /// server's order.
        /// </summary>
        public class Modifier
        {
            public long Id { get; private set; }
            public string Code { get; private set; }
            public string Name { get; private set; }
            public bool IsMandatory { get; private set; }
            public bool IsMultiselect { get; private set; }

            public List<Value> Values { get; private set; }

            internal Modifier(Server.Interface.Types.Item.Modifier modifier)
            {
                Id = modifier.Id;
                Code = modifier.HeaderName;
                Name = modifier.Name;
                IsMandatory = modifier.IsMandatory;
                IsMultiselect = modifier.IsMultiselect;

                Values = new List<Value>();
                foreach (var val in modifier.Values)
                {
                    Values.Add(new Value(this, val));
                }
            }


            public class Value
            {
                public long Id { get; set; }
                public string Code { get; set; }
                public string Name { get; set; }
                public bool IsQuantityAllowed { get; set; }
                public Modifier Modifier { get; set; }
                public long? ItemId { get; private set; }
                public double? ItemQuantity { get; set; }
                private Server.Interface.Types.Item _Item;
                /// <summary>
                /// Looked up in ClientCache.Default.Artikli by ItemId on first read and kept for
                /// later reads. A null ItemId gives null. A null lookup result is not kept, so the
                /// next read looks again.
                /// </summary>
                public Server.Interface.Types.Item Item
                {
                    get
                    {
                        if (ItemId.HasValue && _Item == null)
                        {
                            _Item = ClientCache.Default.Artikli[ItemId.Value];
                        }
                        return _Item;
                    }
                }
                /// <summary>
                /// Fields are taken from the server value. Modifier is the parent passed in by the
                /// Modifier constructor.
                /// </summary>
                internal Value(Modifier parent, Server.Interface.Types.Item.Modifier.Value value)
                {
                    Id = value.Id;
                    Code = value.Code;
                    Name = value.Name;
                    IsQuantityAllowed = value.IsQuantityAllowed;
                    Modifier = parent;
                    ItemId = value.ItemId;
                    ItemQuantity = value.ItemQuantity;
                }

            }
        }

        /// <summary>
        /// Selection state for one item's modifiers: one PmSelectedModifier per available modifier,
        /// each holding the values chosen for it. Calls that take a Modifier find the child by
        /// ModifierMeta.Id. The index-based getters use list position, which follows the order in
        /// which modifiers were added.
        /// </summary>
        public class PmModifiersSelection
        {
            PmOrderEntry ParentOrderEntry;
            List<PmSelectedModifier> SelectedModifiers { get; set; }

            /// <summary>
            /// Raised by OnChanged, both when a child PmSelectedModifier reports a change and once
            /// at the end of copying another selection.
            /// </summary>
            public event EventHandler Changed;

            public PmModifiersSelection(PmOrderEntry pm)
            {
                ParentOrderEntry = pm;
                SelectedModifiers = new List<PmSelectedModifier>();
            }

            public PmModifiersSelection(List<Modifier> modifiers, PmOrderEntry pm)
            {
                ParentOrderEntry = pm;
                SelectedModifiers = new List<PmSelectedModifier>();
                InitializeFrom(modifiers);
            }

            /// <summary>
            /// Copies another selection. The Modifier metadata objects are shared with the source,
            /// and the selected values are re-applied through SelectValue.
            /// </summary>
            public PmModifiersSelection(PmModifiersSelection sourceSelection, PmOrderEntry pm)
            {
                ParentOrderEntry = pm;
                SelectedModifiers = new List<PmSelectedModifier>();
                InitializeFrom(sourceSelection);
            }

            /// <summary>
            /// Rebuilds the selection from the item's modifiers in the client cache, then selects
            /// every value whose Id appears in modifierValues, with the recorded Quantity. Entries
            /// that match no value of the item are ignored. Example: for values 10 and 11 and
            /// modifierValues holding Id 11 with Quantity 2, only value 11 is selected, with
            /// quantity 2.
            /// </summary>
            public void InitializeFrom(long itemId, List<Server.Interface.Types.PreviousOrder.Item.Modifier> modifierValues)
            {
                SelectedModifiers.Clear();

                var itemMods = ClientCache.Default.Artikli[itemId].Modifiers;
                foreach (var mod in itemMods)
                {

                    var cur = new Modifier(mod);
                    AddModifier(cur);
                }

                foreach (var selectedModifier in SelectedModifiers)
                {
                    var modifierValueMeets = selectedModifier.ModifierMeta.Values.Where(x => modifierValues.Exists(e => e.Id == x.Id));

                    foreach (var modifierValueMeet in modifierValueMeets)
                    {
                        // If modifierValues repeats an Id, only the first entry's quantity is
                        // used.
                        var valueWithQuantity = modifierValues.FirstOrDefault(e => e.Id == modifierValueMeet.Id);
                        if (valueWithQuantity != null)
                        {
                            SelectValue(selectedModifier.ModifierMeta, modifierValueMeet, valueWithQuantity.Quantity);
                        }
                    }

                }


            }

            /// <summary>
            /// Adds each modifier with nothing selected and does not call OnChanged.
            /// </summary>
            public void InitializeFrom(List<Modifier> modifiers)
            {
                SelectedModifiers.Clear();

                foreach (Modifier mod in modifiers)
                {
                    AddModifier(mod);
                }
            }

            /// <summary>
            /// Unlike the other overloads, calls OnChanged once after the copy.
            /// </summary>
            internal void InitializeFrom(PmModifiersSelection modifierSelection)
            {
                SelectedModifiers.Clear();

                foreach (PmSelectedModifier mod in modifierSelection.SelectedModifiers)
                {
                    AddModifier(mod.ModifierMeta);
                    foreach (var val in mod.Values)
                    {
                        SelectValue(mod.ModifierMeta, val.ValueMeta, val.Quantity);
                    }
                }
                OnChanged();
            }

            /// <summary>
            /// Subscribes to the new child's Changed event, so changes in a single modifier come
            /// out through this selection's Changed.
            /// </summary>
            public void AddModifier(Modifier modifier)
            {
                var selModifier = new PmSelectedModifier(modifier, ParentOrderEntry);
                selModifier.Changed += new EventHandler(Modifier_Changed);
                SelectedModifiers.Add(selModifier);
            }

            public int Count
            {
                get { return SelectedModifiers.Count; }
            }

            void Modifier_Changed(object sender, EventArgs e)
            {
                OnChanged();
            }

            void OnChanged()
            {
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Finds the target by modifier Id, not by reference, so a separately built Modifier
            /// with the same Id matches. Throws when this selection has no such modifier.
            /// </summary>
            internal void SelectValue(Modifier modifier, Modifier.Value value, double quantity)
            {
                var modToSelectValue = SelectedModifiers.Find(m => m.ModifierMeta.Id == modifier.Id);
                if (modToSelectValue == null)
                {
                    throw new Exception("Trying to select modifier that is not available for this item");
                }

                modToSelectValue.SelectValue(value, quantity);
            }

            /// <summary>
            /// Same lookup and exception as the overload above, but passes no quantity to the
            /// child.
            /// </summary>
            internal void SelectValue(Modifier modifier, Modifier.Value value)
            {
                var modToSelectValue = SelectedModifiers.Find(m => m.ModifierMeta.Id == modifier.Id);
                if (modToSelectValue == null)
                {
                    throw new Exception("Trying to select modifier that is not available for this item");
                }

                modToSelectValue.SelectValue(value);
            }

            /// <summary>
            /// Same lookup as SelectValue; a missing modifier throws with an unselect message.
            /// </summary>
            internal void UnselectValue(Modifier modifier, Modifier.Value value)
            {
                var modToSelectValue = SelectedModifiers.Find(m => m.ModifierMeta.Id == modifier.Id);
                if (modToSelectValue == null)
                {
                    throw new Exception("Trying to unselect modifier that is not available for this item");
                }

                modToSelectValue.UnselectValue(value);
            }

            /// <summary>
            /// True only when every modifier reports valid, so an empty selection counts as valid.
            /// </summary>
            public bool IsValid()
            {
                foreach (PmSelectedModifier mod in SelectedModifiers)
                {
                    if (!mod.IsValid())
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// The current selection state decides which way to go. When selecting, the overload
            /// without a quantity is used. A missing modifier throws from IsModifierValueSelected.
            /// </summary>
            public void ToggleModifier(Modifier modifier, Modifier.Value value)
            {
                if (IsModifierValueSelected(modifier, value))
                {
                    UnselectValue(modifier, value);
                }
                else
                {
                    SelectValue(modifier, value);
                }
            }

            /// <summary>
            /// Throws "Modifier not found" instead of returning false when the modifier is not part
            /// of this selection.
            /// </summary>
            public bool IsModifierValueSelected(Modifier modifier, Modifier.Value value)
            {
                var modToSelectValue = SelectedModifiers.Find(g => g.ModifierMeta.Id == modifier.Id);
                if (modToSelectValue == null)
                {
                    throw new Exception("Modifier not found");
                }

                return modToSelectValue.IsValueSelected(value);
            }

            /// <summary>
            /// Counts every value the modifier offers, selected or not. An index out of range
            /// throws from the List indexer.
            /// </summary>
            public int GetModifierPossibleValueCount(int modifierIndex)
            {
                return SelectedModifiers[modifierIndex].ModifierMeta.Values.Count;
            }

            public Modifier GetModifierMetaAt(int modifierIndex)
            {
                return SelectedModifiers[modifierIndex].ModifierMeta;
            }

            /// <summary>
            /// Null means the value is not selected for that modifier; otherwise the recorded
            /// quantity is returned.
            /// </summary>
            public double? GetModifierValueQuantity(int modifierIndex, long valueId)
            {
                var item = SelectedModifiers[modifierIndex].Values.FirstOrDefault(x => x.ValueMeta.Id == valueId);
                if (item == null)
                {
                    return null;
                }
                return item.Quantity;
            }

            /// <summary>
            /// Returns true at the first selected value found in any modifier.
            /// </summary>
            public bool HasValues
            {
                get
                {
                    foreach (var mod in SelectedModifiers)
                    {
                        foreach (var val in mod.Values)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Despite the name, yields only selected values, each paired with its quantity. Both
            /// enumerators are lazy and read the lists when they are enumerated. Changing those
            /// lists during enumeration makes the List enumerator throw.
            /// </summary>
            public IEnumerable<KeyValuePair<Modifier.Value, double>> GetPossibleModifierValues()
            {
                foreach (var mod in SelectedModifiers)
                {
                    foreach (var val in mod.Values)
                    {
                        yield return new KeyValuePair<Modifier.Value, double>(val.ValueMeta, val.Quantity);
                    }
                }
            }

            public IEnumerable<PmSelectedModifier.Value> GetSelectedModifierValues()
            {
                foreach (var mod in SelectedModifiers)
                {
                    foreach (var val in mod.Values)
                    {
                        yield return val;
                    }
                }
            }

            /// <summary>
            /// Reports whether any available modifier is mandatory, regardless of what is selected.
            /// </summary>
            public bool HasRequiredModifiers
            {
                get
                {
                    foreach (var mod in SelectedModifiers)
                    {
                        if (mod.ModifierMeta.IsMandatory)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Builds the text for an item's line. Each selected value becomes an optional quantity
            /// prefix, its name and an optional added price. Entries are sorted by that price from
            /// highest to lowest and joined with ", ". Example: Cheese with quantity 2 and added
            /// price 1.5, plus Onion at no charge, gives "2 x Cheese (+ 1.5) , Onion".
            /// </summary>
            public string ViewHolderSelectedModifiersText(PmOrders.PmCurrentOrder.PmItem item)
            {
                var sortedModifiers = new List<Tuple<decimal, string>>();

                // The guard reads item.Modifiers, while the values listed come from this
                // selection's own SelectedModifiers.
                if (item.Modifiers.HasValues)
                {
                    SelectedModifiers.ForEach(selectedModifier =>
                    {
                        selectedModifier.Values.ForEach(selectedModifierValue =>
                        {
                            var modifierInfo = string.Empty;
                            // The prefix appears only for quantities above 1, so a quantity of 1
                            // shows just the name, and 2.5 shows as "2.5 x ".
                            if (selectedModifierValue.ValueMeta.IsQuantityAllowed && selectedModifierValue.Quantity > 1)
                            {
                                modifierInfo += string.Format("{0:0.##} x ", selectedModifierValue.Quantity);
                            }
                            modifierInfo += selectedModifierValue.ValueMeta.Name;

                            decimal modifierAdditionalPrice = 0;
                            // Prices are computed only when modifiers both change the price and
                            // are sold as items. Otherwise every entry sorts with price 0 and gets
                            // no price suffix.
                            if (ClientConfiguration.Default.Configuration.ModifiersChangePrice && ClientConfiguration.Default.Configuration.ModifierIsSoldAsItem)
                            {
                                // The value's total is based on the item's quantity. Linked items
                                // are priced through the parent's CalculateUnitPrice with a null
                                // second argument, and its unitPrice out value is discarded.
                                modifierAdditionalPrice = selectedModifierValue.GetSelectedModifierTotalPrice(item.Quantity, modItem =>
                                {
                                    decimal unitPrice;
                                    return ParentOrderEntry.CalculateUnitPrice(modItem, null, out unitPrice);

                                });
                                
                                if (modifierAdditionalPrice > 0)
                                {
                                    modifierInfo += string.Format(" (+ {0:0.##}) ", modifierAdditionalPrice);
                                }
                            }

                            sortedModifiers.Add(new Tuple<decimal, string>(modifierAdditionalPrice, modifierInfo));
                            
                        });
                    });
                }

                // OrderByDescending is a stable sort, so entries with equal prices, such as all
                // the zero-price ones, keep the order of modifiers and their values.
                var modifiersText = string.Join(", ", sortedModifiers.OrderByDescending(e => e.Item1).Select(e => e.Item2));
                // The preparation note follows, on a new line when there is modifier text before
                // it (as on an earlier order's line).
                return string.Join(string.Empty, modifiersText, !string.IsNullOrEmpty(item.PreparationNote) ? (modifiersText.Length > 1 ? System.Environment.NewLine : string.Empty) + item.PreparationNote : string.Empty);
            }
        }

        public partial class PmSelectedModifier
        {
            /// <summary>
            /// Selection state of one modifier: ModifierMeta is its metadata and Values holds the
            /// chosen values.
            /// </summary>
            PmOrderEntry ParentOrderEntry;

            public Modifier ModifierMeta { get; set; }
            public List<PmSelectedModifier.Value> Values { get; set; }

            internal PmSelectedModifier(Modifier modifierMeta, PmOrderEntry parentOrderEntry)
            {
                ParentOrderEntry = parentOrderEntry;
                ModifierMeta = modifierMeta;
                Values = new List<PmSelectedModifier.Value>();
            }

            /// <summary>
            /// PmModifiersSelection subscribes to this in AddModifier and re-raises it as its own
            /// Changed.
            /// </summary>
            public event EventHandler Changed;


            /// <summary>
            /// The null check makes a change with no subscriber a no-op.
            /// </summary>
            void OnChanged()
            {
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Has an empty body, so calling it does nothing.
            /// </summary>
            void ShowCustomQuantity()
            {
            }
        }
        #endregion
    }
}
