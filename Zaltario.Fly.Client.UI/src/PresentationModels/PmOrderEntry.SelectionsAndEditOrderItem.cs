/*
 * Presentation models behind the order-entry dialogs: paying by internal card, alone or together
 * with cash, picking a VIP guest, choosing a cancellation reason, choosing a gang for an item, and
 * editing one order item. The payment and cancellation models read the parent's OrderEntryMode,
 * build a PaymentSpec or cancel request with the matching Create…Request builder on PmOrderEntry,
 * and hand it to Parent.ExecuteRequest. Card payment runs along one of two paths. A scanned
 * barcode goes to HandleInternalCardBarcode. A guest picked from PmSelectVipGuest goes to
 * HandleInternalCardId, which asks for the guest's PIN before sending. Guest, cancellation-reason,
 * gang and article data are all read from the shared ClientCache.Default. Each dialog model tells
 * its view to close by raising its own RequestClose event. PmEditOrderItem edits a separate PmItem
 * and leaves committing the edit to a callback supplied by its caller.
 */
#pragma warning disable CS0168
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.PrintingService;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public partial class PmOrderEntry : PmAsyncLoaderAppBase
	{
		#region Event definitons

		public partial class PmCombinedWithInternalCardPayment
        {
            /// <summary>
            /// Raises RequestClose first and only then sends the payment. The mode picks the
            /// builder: TableOrder uses CreateIssueReceiptRequest, QuickOrder uses
            /// CreateIssueQuickOrderRequest and FreeFolioOrder uses CreateIssueFolioReceiptRequest.
            /// In any other mode the dialog closes and no request is sent.
            /// </summary>
            public void OkClick()
            {
                RequestClose();

                if (Parent.OrderEntryMode == EntryMode.TableOrder)
                {
                    // The Cash and Card members go out as two separate amounts. The buyer, client,
                    // reprezent and guest ids all come from the active order group, with the guest
                    // id read from IdClana, not from a scanned card.
                    Parent.ExecuteRequest(
                        Parent.CreateIssueReceiptRequest(
                            new PaymentSpec
                            {
                                PaymentType = PaymentTypeEnum.CombinedWithInternalCard,
                                BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                CombinedWithInternalCardCashAmount = Cash,
                                CombinedWithInternalCardCardAmount = Card,
                                ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta,
                                InternalCardVipGuestId = Parent.Orders.ActiveOrderGroup.IdClana
                            })
                        );
                }
                else if (Parent.OrderEntryMode == EntryMode.QuickOrder)
                {
                    Parent.ExecuteRequest(
                         Parent.CreateIssueQuickOrderRequest(
                             new PaymentSpec
                             {
                                 PaymentType = PaymentTypeEnum.CombinedWithInternalCard,
                                 BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                 CombinedWithInternalCardCashAmount = Cash,
                                 CombinedWithInternalCardCardAmount = Card,
                                 ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                 ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta,
                                 InternalCardVipGuestId = Parent.Orders.ActiveOrderGroup.IdClana,
                             })
                         );
                }
                else if (Parent.OrderEntryMode == EntryMode.FreeFolioOrder)
                {
                    Parent.ExecuteRequest(
                        Parent.CreateIssueFolioReceiptRequest(
                            new PaymentSpec
                            {
                                PaymentType = PaymentTypeEnum.CombinedWithInternalCard,
                                BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                CombinedWithInternalCardCashAmount = Cash,
                                CombinedWithInternalCardCardAmount = Card,
                                ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta,
                                InternalCardVipGuestId = Parent.Orders.ActiveOrderGroup.IdClana
                            })
                        );
                }
            }

            public void CancelClick()
            {
                RequestClose();
            }
        }

        /// <summary>
        /// Starts an internal-card payment. The card holder is found in
        /// ClientCache.Default.VipGosti either by barcode or by id. A receipt request is then sent
        /// for whichever order-entry mode the parent is in.
        /// </summary>
        public class PmInternalCardPayment
        {
            public PmOrderEntry Parent { get; private set; }

            public delegate void RequestedCloseHandler();

            /// <summary>
            /// SelectFromListClick raises this event without a null check, so a handler must be
            /// attached before that method is called.
            /// </summary>
            public event RequestedCloseHandler RequestClose;

            public PmInternalCardPayment(PmOrderEntry parent)
            {
                Parent = parent;
            }

            /// <summary>
            /// Opens the barcode-capture activity under request code ReadBarcode, so the scanned
            /// value comes back through the parent's activity-result handling and not as the return
            /// value of this method.
            /// </summary>
            public void ScanCardClick()
            {
                Dictionary<string, string> extras = new Dictionary<string, string>();
                // The capture screen receives the localized scan instructions under the
                // "instructionMessage" key.
                extras["instructionMessage"] = PmStrings.Default[StringId.ScanCardInstructions];
                PmApplication.Default.StartActivityForResult(Parent.ContextProxy.Context, ActivityId.CaptureBarcode, extras, (int)RequestCode.ReadBarcode);
            }

            /// <summary>
            /// Replaces any earlier guest picker on the parent with a new one, asks the parent to
            /// show it, and then closes this dialog. The payment goes on from
            /// PmSelectVipGuest.SelectVipGuest.
            /// </summary>
            public void SelectFromListClick()
            {
                Parent.SelectVipGuest = new PmOrderEntry.PmSelectVipGuest(Parent);
                Parent.ShowSelectVipGuest();

                RequestClose();
            }

            /// <summary>
            /// Unlike HandleInternalCardId, this path asks for no PIN. A barcode that matches a
            /// cached guest sends the InternalCard payment at once.
            /// </summary>
            internal void HandleInternalCardBarcode(string barcode)
            {
                // List.Find returns the first guest whose BarCode is equal to the scanned text, so
                // if two guests share a barcode the earlier one in the cache list is charged.
                var vipGuest = ClientCache.Default.VipGosti.Find(x => x.BarCode == barcode);
                if (vipGuest != null)
                {
                    // Uses the same mode-to-builder mapping as the combined payment. Here only the
                    // guest id from the card is sent, with no cash or card split, and nothing is
                    // sent in any other mode.
                    if (Parent.OrderEntryMode == EntryMode.TableOrder)
                    {
                        Parent.ExecuteRequest(
                            Parent.CreateIssueReceiptRequest(
                                new PaymentSpec
                                {
                                    PaymentType = PaymentTypeEnum.InternalCard,
                                    BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                    InternalCardVipGuestId = vipGuest.Id,
                                    ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                    ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta
                                })
                            );
                    }
                    else if (Parent.OrderEntryMode == EntryMode.QuickOrder)
                    {
                        Parent.ExecuteRequest(
                             Parent.CreateIssueQuickOrderRequest(
                                 new PaymentSpec
                                 {
                                     PaymentType = PaymentTypeEnum.InternalCard,
                                     BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                     InternalCardVipGuestId = vipGuest.Id,
                                     ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                     ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta
                                 })
                             );
                    }
                    else if (Parent.OrderEntryMode == EntryMode.FreeFolioOrder)
                    {
                        Parent.ExecuteRequest(
                             Parent.CreateIssueFolioReceiptRequest(
                                 new PaymentSpec
                                 {
                                     PaymentType = PaymentTypeEnum.InternalCard,
                                     BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                     InternalCardVipGuestId = vipGuest.Id,
                                     ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                     ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta
                                 })
                             );
                    }
                }
                else
                {
                    // When no cached guest has this barcode, a WrongBarCode toast is shown and no
                    // request is made.
                    PmApplication.Default.Toast(Parent.ContextProxy.Context, PmStrings.Default[StringId.WrongBarCode], true);
                }
            }

            /// <summary>
            /// Looks up the guest by id, then asks for that guest's PIN in a number dialog. The
            /// payment request is built inside the dialog's OK callback, so it goes out only after
            /// a PIN is entered and matched.
            /// </summary>
            internal void HandleInternalCardId(long id)
            {
                var vipGuest = ClientCache.Default.VipGosti.Find(x => x.Id == id);
                if (vipGuest != null)
                {
                    // The prompt is formatted with the guest's name. The cancel action is empty,
                    // so dismissing the dialog leaves the order untouched and shows no message.
                    PmApplication.Default.ShowInputNumberDialog(
                        Parent.ContextProxy.Context,
                        string.Format(PmStrings.Default[StringId.EnterPinForUser], vipGuest.Name),
                        PmStrings.Default[StringId.Ok],
                        PmStrings.Default[StringId.Cancel],
                        result =>
                        {
                            // A PIN that does not match shows the WrongId toast and returns before
                            // any request is built.
                            if (!IsPinCorrect(result, vipGuest.PinCode))
                            {
                                PmApplication.Default.Toast(Parent.ContextProxy.Context, PmStrings.Default[StringId.WrongId], true);
                                return;
                            }

                            if (Parent.OrderEntryMode == EntryMode.TableOrder)
                            {
                                Parent.ExecuteRequest(
                                    Parent.CreateIssueReceiptRequest(
                                        new PaymentSpec
                                        {
                                            PaymentType = PaymentTypeEnum.InternalCard,
                                            BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                            InternalCardVipGuestId = vipGuest.Id,
                                            ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                            ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta
                                        })
                                    );
                            }
                            else if (Parent.OrderEntryMode == EntryMode.QuickOrder)
                            {
                                Parent.ExecuteRequest(
                                     Parent.CreateIssueQuickOrderRequest(
                                         new PaymentSpec
                                         {
                                             PaymentType = PaymentTypeEnum.InternalCard,
                                             BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                             InternalCardVipGuestId = vipGuest.Id,
                                             ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                             ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta
                                         })
                                     );
                            }
                            else if (Parent.OrderEntryMode == EntryMode.FreeFolioOrder)
                            {
                                Parent.ExecuteRequest(
                                     Parent.CreateIssueFolioReceiptRequest(
                                         new PaymentSpec
                                         {
                                             PaymentType = PaymentTypeEnum.InternalCard,
                                             BuyerId = Parent.Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification,
                                             InternalCardVipGuestId = vipGuest.Id,
                                             ClientId = Parent.Orders.ActiveOrderGroup.IdKomitenta,
                                             ReprezentId = Parent.Orders.ActiveOrderGroup.IdReprezenta
                                         })
                                     );
                            }
                        },
                        () => { }
                        );
                }
                else
                {
                    PmApplication.Default.Toast(Parent.ContextProxy.Context, PmStrings.Default[StringId.WrongId], true);
                }
            }

            /// <summary>
            /// First compares the entered value's invariant-culture text with the stored PIN
            /// ordinally, treating a null value or null PIN as an empty string. For example, a
            /// number 1234 gives the text "1234", which matches the PIN "1234".
            /// </summary>
            private static bool IsPinCorrect(object entered, string pinCode)
            {
                var text = Convert.ToString(entered, CultureInfo.InvariantCulture) ?? string.Empty;
                if (string.Equals(text, pinCode ?? string.Empty, StringComparison.Ordinal))
                {
                    return true;
                }

                // The numeric comparison is tried only when the dialog returned a non-string
                // value. For example, a number 123 gives the text "123", which fails the ordinal
                // test against "0123", but both parse to the decimal 123, so it is accepted. A
                // string "123" is not accepted this way.
                decimal enteredNumber, pinNumber;
                return entered != null
                    && !(entered is string)
                    && decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out enteredNumber)
                    && decimal.TryParse(pinCode, NumberStyles.Number, CultureInfo.InvariantCulture, out pinNumber)
                    && enteredNumber == pinNumber;
            }
        }

        /// <summary>
        /// Picks a guest from the cached VIP list for internal-card payment. FilteredVipGuestInfos
        /// holds flat copies of id, name and PIN, which the view binds to through
        /// VipGuestInfosCount.
        /// </summary>
        public class PmSelectVipGuest : PmBase
        {
            private PmOrderEntry _Parent;
            public List<PmVipGuestInfo> FilteredVipGuestInfos { get; private set; }

            public delegate void RequestedCloseHandler();

            public event RequestedCloseHandler RequestClose;

            public PmSelectVipGuest(PmOrderEntry parent)
            {
                _Parent = parent;
                FilteredVipGuestInfos = new List<PmVipGuestInfo>();
                // The list starts with every cached guest, in cache order.
                foreach (var vipGuesst in ClientCache.Default.VipGosti)
                {
                    FilteredVipGuestInfos.Add(
                        new PmVipGuestInfo
                        {
                            Id = vipGuesst.Id,
                            Name = vipGuesst.Name,
                            Pin = vipGuesst.PinCode
                        });
                }
            }

            /// <summary>
            /// Hands the id to the parent's InternalCardPayment, so that model must already exist.
            /// The PIN dialog it opens stays up after this picker closes.
            /// </summary>
            public void SelectVipGuest(long id)
            {
                _Parent.InternalCardPayment.HandleInternalCardId(id);
                RequestClose();
            }

            public int VipGuestInfosCount
            {
                get
                {
                    return FilteredVipGuestInfos.Count;
                }
            }

            /// <summary>
            /// Rebuilds the same list instance in place rather than assigning a new one, so
            /// anything holding FilteredVipGuestInfos sees the filtered contents.
            /// </summary>
            public void Filter(string filter)
            {
                FilteredVipGuestInfos.Clear();

                foreach (var vipGuesst in ClientCache.Default.VipGosti)
                {
                    // The match is a case-insensitive substring test on the name. An empty filter
                    // is contained in every name, so it restores the full list.
                    if (vipGuesst.Name.ToLower().Contains(filter.ToLower()))
                    {
                        FilteredVipGuestInfos.Add(
                            new PmVipGuestInfo
                            {
                                Id = vipGuesst.Id,
                                Name = vipGuesst.Name,
                                Pin = vipGuesst.PinCode
                            });

                    }
                }
            }

            public class PmVipGuestInfo
            {
                public long Id { get; set; }
                public string Name { get; set; }
                public string Pin { get; set; }
            }
        }
        
        /// <summary>
        /// Lets the user choose or type a reason for cancelling an item or a whole order. The model
        /// then sends the matching cancel request for the table or folio named at construction.
        /// </summary>
        public class PmSelectCancellationReason : PmBase
        {
            private PmOrderEntry _Parent;

            public List<PmCancellationReason> CancellationReasons { get; private set; }

            public delegate void RequestedCloseHandler();

            public event RequestedCloseHandler RequestClose;

            public CancellationReasonTypeEnum CancellationReasonType { get; set; }

            public long ItemId { get; set; }
            public long? TableId { get; set; }
            public long? FolioId { get; set; }
            public string CancellationReason { get; set; }

            public PmSelectCancellationReason(PmOrderEntry parent, long itemId, long? tableId, long? folioId, CancellationReasonTypeEnum cancellationReasonType)
            {
                _Parent = parent;
                ItemId = itemId;
                TableId = tableId;
                FolioId = folioId;
                CancellationReasonType = cancellationReasonType;
                CancellationReasons = new List<PmCancellationReason>();
                // Only cached reasons whose type equals the requested cancellation type are
                // offered.
                foreach (var cancellationReason in ClientCache.Default.RazloziStorniranja)
                {
                    if (cancellationReason.CancellationReasonType == CancellationReasonType)
                    {
                        CancellationReasons.Add(
                            new PmCancellationReason
                            {
                                Id = cancellationReason.Id,
                                Description = cancellationReason.Description
                            });
                    }
                }
            }

            /// <summary>
            /// An id that is not in the offered list sends nothing, but the dialog still closes.
            /// </summary>
            public void SelectCancellationReason(long id)
            {
                var cancellationReason = CancellationReasons.Where(o => o.Id == id).FirstOrDefault();
                if(cancellationReason != null)
                {
                    InternalCreateCancelRequest(cancellationReason.Description);
                }

                RequestClose();
            }

            /// <summary>
            /// The reason is passed as text, not as an id. Only TableOrder and FreeFolioOrder send
            /// anything. In QuickOrder or any other mode the call does nothing.
            /// </summary>
            private void InternalCreateCancelRequest(string cancellationReason)
            {
                if (_Parent.OrderEntryMode == EntryMode.TableOrder)
                {
                    if (CancellationReasonType == CancellationReasonTypeEnum.CancelItem)
                    {
                        // Table mode reads TableId.Value, so TableId must be set. A null TableId
                        // makes Nullable.Value throw InvalidOperationException.
                        _Parent.ExecuteRequest(_Parent.CreateCancelItemRequest(ItemId, TableId.Value, _Parent.Orders.ActiveOrderGroup.Number, CancellationReasonType, cancellationReason));
                    }
                    else if (CancellationReasonType == CancellationReasonTypeEnum.CancelOrder)
                    {
                        _Parent.ExecuteRequest(_Parent.CreateCancelOrderRequest(ItemId, TableId.Value, _Parent.Orders.ActiveOrderGroup.Number, CancellationReasonType, cancellationReason));
                    }
                }
                else if (_Parent.OrderEntryMode == EntryMode.FreeFolioOrder)
                {
                    if (CancellationReasonType == CancellationReasonTypeEnum.CancelItem)
                    {
                        // Folio mode reads FolioId.Value, so FolioId must be set, and no
                        // order-group number is passed here, unlike in table mode.
                        _Parent.ExecuteRequest(_Parent.CreateCancelFolioItemRequest(ItemId, FolioId.Value, CancellationReasonType, cancellationReason));
                    }
                    else if (CancellationReasonType == CancellationReasonTypeEnum.CancelOrder)
                    {
                        _Parent.ExecuteRequest(_Parent.CreateCancelFolioOrderRequest(ItemId, FolioId.Value, CancellationReasonType, cancellationReason));
                    }
                }
            }

            public int CancellationReasonsCount
            {
                get
                {
                    return CancellationReasons.Count;
                }
            }

            /// <summary>
            /// Sends whatever free text the view has put into CancellationReason, which may be null
            /// if nothing was entered, and then closes.
            /// </summary>
            public void OkClick()
            {
                InternalCreateCancelRequest(CancellationReason);
                RequestClose();
            }

            public void CancelClick()
            {
                RequestClose();
            }

            public class PmCancellationReason
            {
                public long Id { get; set; }
                public string Description { get; set; }
            }
        }

        /// <summary>
        /// Sets the gang of one order item. The available gangs come from
        /// ClientCache.Default.Gangovi, and the one the item already uses is marked as selected.
        /// </summary>
        public class PmSelectGang 
        {
            private PmOrderEntry.PmOrders.PmCurrentOrder.PmItem _PmItem;
            public List<PmGang> Gangs { get; private set; }

            public delegate void RequestedCloseHandler();

            public event RequestedCloseHandler RequestClose;

            public PmSelectGang(PmOrderEntry.PmOrders.PmCurrentOrder.PmItem pmItem)
            {
                _PmItem = pmItem;

                Gangs = new List<PmGang>();
                // Gangs are listed in ascending Order value, so list positions follow that
                // ordering and not dictionary order.
                foreach (var gang in ClientCache.Default.Gangovi.Values.OrderBy(x => x.Order))
                {
                    Gangs.Add(
                         new PmGang
                         {
                             Id = gang.Id,
                             Name = "(" + gang.Code + ") " + gang.Name,
                             Selected = pmItem.GangId == gang.Id ? true : false
                         });
                }
            }

            /// <summary>
            /// The position is an index into Gangs, so it must be in range. An index outside
            /// 0..GangsCount-1 makes the list indexer throw before SetGang runs.
            /// </summary>
            public void OkClick(int position)
            {
                var gangId = Gangs[position].Id;
                _PmItem.SetGang(gangId);
                RequestClose();
            }

            public void CancelClick()
            {
                RequestClose();
            }

            public int GangsCount
            {
                get
                {
                    return Gangs.Count;
                }
            }

            /// <summary>
            /// Sets the gang by id without checking that the id is one of the listed gangs.
            /// </summary>
            public void SelectGang(long GangId)
            {
                var gangId = GangId;
                _PmItem.SetGang(gangId);
                RequestClose();
            }

            public class PmGang
            {
                public long Id { get; set; }
                public string Name { get; set; }
                public bool Selected { get; set; }
            }
        }

        public partial class PmEditOrderItem : PmBase
        {
            #region Internal member variables

            /// <summary>
            /// The working copy built in the constructor. Every quantity, modifier, note and price
            /// change made by this dialog goes to this item.
            /// </summary>
            private PmOrders.PmCurrentOrder.PmItem _Item;
            #endregion

            #region Event definitions

            public delegate void RequestedCloseHandler();

            public event RequestedCloseHandler RequestClose;

            public delegate void ModifiersChangedEventHandler(PmEditOrderItem sender);

            public event ModifiersChangedEventHandler ModifiersChanged;

            /// <summary>
            /// Supplied by the caller. It runs after a successful OK and after Hold or Unhold, but
            /// not after Cancel.
            /// </summary>
            private Action _ApplyChanges = null;

            #endregion

            #region External references

            public PmOrderEntry ParentOrderEntry { get; private set; }

            #endregion

            #region Public properties

            public PmModifiersSelection Modifiers
            {
                get
                {
                    return _Item.Modifiers;
                }
            }

            #endregion

            #region Constructor

            /// <summary>
            /// A null item or null applyChanges throws ArgumentException. The working item is a new
            /// PmItem under the edited item's parent, set up from the cached article and then given
            /// the edited item's modifiers, discount, discount override, unit price override, name,
            /// note, hold flag and quantity.
            /// </summary>
            public PmEditOrderItem(PmOrderEntry parentOrderEntry, PmOrders.PmCurrentOrder.PmItem editingItem, Action applyChanges)
            {
                if (editingItem == null)
                {
                    throw new ArgumentException("Cannot init from null item");
                }

                _ApplyChanges = applyChanges ?? throw new ArgumentException("applyChanges action can not be null");

                ParentOrderEntry = parentOrderEntry;
                _Item = new PmOrderEntry.PmOrders.PmCurrentOrder.PmItem(parentOrderEntry, editingItem.Parent);
                _Item.InitializeFromItem(ClientCache.Default.Artikli[editingItem.ItemId]);
                _Item.Modifiers.InitializeFrom(editingItem.Modifiers);
                // The Changed handler is attached only after InitializeFrom, so any change event
                // raised while the modifiers are being copied does not reach
                // ModifiersSelection_Changed.
                _Item.Modifiers.Changed += ModifiersSelection_Changed;
                _Item.Discount = editingItem.Discount;
                _Item.DiscountOverride = editingItem.DiscountOverride;
                _Item.UnitPriceOveride = editingItem.UnitPriceOveride;
                Name = editingItem.Name;
                PreparationNote = editingItem.PreparationNote;
                IsOnHold = editingItem.IsOnHold;
                // Quantity is assigned last, after the discounts and price override. Its setter
                // recalculates prices, and it does so only when the value differs from the new
                // item's starting quantity and is above zero.
                Quantity = editingItem.Quantity;

            }

            private void Initialize()
            {
            }
            #endregion

            #region Presentation methods

            /// <summary>
            /// Recalculates the working item's prices before raising ModifiersChanged, so listeners
            /// reading TotalPriceText see prices that include the modifier change.
            /// </summary>
            private void ModifiersSelection_Changed(object sender, EventArgs e)
            {
                _Item.CalculatePricesForCurrentItem();

                if (ModifiersChanged != null)
                {
                    ModifiersChanged(this);
                }
            }

            #endregion

            #region Checks

            private bool CheckQuantity()
            {
                return Quantity > 0;
            }

            #endregion

            #region Click handlers

            public void ModifierValueClick(Modifier modifier, Modifier.Value value)
            {
                Modifiers.ToggleModifier(modifier, value);
            }

            public Modifier GetModifierAt(int modifierIndex)
            {
                return Modifiers.GetModifierMetaAt(modifierIndex);
            }

            /// <summary>
            /// Returns the quantity of the given value of the modifier at the specified index
            /// </summary>
            public double? GetModifierValueQuantityFor(int modifierIndex, long valueId)
            {
                return Modifiers.GetModifierValueQuantity(modifierIndex, valueId);
            }

            /// <summary>
            /// The checks run in order: mandatory modifiers, then quantity above zero, then the
            /// fiscal price rule. The first failure shows a toast and keeps the dialog open without
            /// applying anything.
            /// </summary>
            public void OkClick()
            {
                //Check modifiers
                if (!Modifiers.IsValid())
                {
                    PmApplication.Default.Toast(ParentOrderEntry.ContextProxy.Context, PmStrings.Default[StringId.ModifiersMandatory], true);
                    return;
                }

                //Check quantity
                if (!CheckQuantity())
                {
                    PmApplication.Default.Toast(ParentOrderEntry.ContextProxy.Context, PmStrings.Default[StringId.QuantityNotZero], true);
                    return;
                }

                //Check modifier fiscal constraints.
                if (ClientConfiguration.Default.Configuration.Fiscal
                    && ClientConfiguration.Default.Configuration.ModifiersChangePrice
                    && (!ClientConfiguration.Default.Configuration.ModifierIsSoldAsItem)
                    && _Item.TotalPriceWithModifiersPrice <= 0)
                {
                    // Reached when the configuration is fiscal, modifiers change the price,
                    // modifiers are not sold as items, and the total with modifiers is zero or
                    // less.
                    PmApplication.Default.Toast(ParentOrderEntry.ContextProxy.Context, PmStrings.Default[StringId.CannotSellItemPriceZero], true);
                    return;
                }
                // Changes are applied before RequestClose is raised.
                _ApplyChanges?.Invoke();
                
                RequestClose();

            }


            public bool AreModifiersVisible
            {
                get
                {
                    return Modifiers.Count > 0;
                }
            }

            public void CancelClick()
            {
                RequestClose();
            }

            /// <summary>
            /// Opens the custom-quantity dialog with the current quantity and the article's
            /// quantity constraint. The entered value comes back through OkClicked.
            /// </summary>
            public void CustomQuantityClick()
            {
                PmQuantity = new PmCustomQuantity(ParentOrderEntry.ContextProxy, Quantity, ClientCache.Default.Artikli[_Item.ItemId].QuantityConstraint);
                // The entered value goes through the Quantity setter, so a value of zero or below
                // is silently ignored.
                PmQuantity.OkClicked += delegate ()
                {
                    // Apply custom quantity to this item only...
                    Quantity = PmQuantity.CustomQuantity;
                };
                ParentOrderEntry.ShowCustomQuantityDialogRequested();
                
                
            }

            public void QuantityPlusOneClick()
            {
               
                Quantity += 1m;
                
            }

            public void QuantityMinusOneClick()
            {
                
                // Steps that would reach zero or below are dropped. For example, from 0.5 the
                // minus-one step gives -0.5, which the setter ignores, while from 1 the minus-half
                // step gives 0.5, which is kept.
                Quantity -= 1m;
                
            }

            public void QuantityPlusHalfClick()
            {
               
                Quantity += 0.5m;
                
            }

            public void QuantityMinusHalfClick()
            {
                
                Quantity -= 0.5m;
                
            }

            public bool IsHoldVisible
            {
                get
                {
                    return ClientConfiguration.Default.Configuration.IsHoldAndFireEnabled && !IsOnHold;
                }
            }


            public bool IsUnholdVisible
            {
                get
                {
                    return ClientConfiguration.Default.Configuration.IsHoldAndFireEnabled && IsOnHold;
                }
            }


            /// <summary>
            /// Sets the flag and closes before invoking the callback. IsOnHold already holds the
            /// new value when _ApplyChanges runs. The OK checks are not run on this path.
            /// </summary>
            public void HoldClick()
            {
                IsOnHold = true;
                RequestClose();
                _ApplyChanges?.Invoke();
            }

            public void UnholdClick()
            {
                IsOnHold = false;
                RequestClose();
                _ApplyChanges?.Invoke();
            }
            #endregion

            #region Other events






            #endregion

            #region Public properties

            /// <summary>
            /// Reads and writes go straight to the working item. The setter accepts only values
            /// above zero that differ from the current one, recalculates prices through
            /// SetQuntityAndCalcPrices, and notifies QuantityText.
            /// </summary>
            internal decimal Quantity
            {
                get
                {
                    return _Item.Quantity;
                }

                set
                {
                    if (_Item.Quantity != value)
                    {
                        if (value <= 0)
                        {
                            return;
                        }

                        _Item.SetQuntityAndCalcPrices(value);

                        NotifyPropertyChanged("QuantityText");
                    }
                }
            }


            public PmCustomQuantity PmQuantity { get; set; }


            public bool IsOnHold { get; set; }

            /// <summary>
            /// The half-step buttons show for any article whose quantity constraint is not Integer.
            /// </summary>
            public bool AreHalfButtonsVisible
            {
                get
                {
                    return (ClientCache.Default.Artikli[_Item.ItemId].QuantityConstraint != Item.QuantityConstraintType.Integer);
                }
            }

            /// <summary>
            /// Decimal entry is allowed only for the Decimal constraint, so an article can show
            /// half buttons without allowing free decimal input.
            /// </summary>
            public bool IsDecimalEnabled
            {
                get
                {
                    return (ClientCache.Default.Artikli[_Item.ItemId].QuantityConstraint == Item.QuantityConstraintType.Decimal);
                }
            }

            public string QuantityText
            {
                get
                {
                    return _Item.QuantityText;
                }
            }

            

            public string TotalPriceText
            {
                get
                {
                    return _Item.TotalPriceText;
                }
            }

            /// <summary>
            /// The note is stored on the working item and raises a change notification only when
            /// the text actually differs.
            /// </summary>
            public string PreparationNote
            {
                get
                {
                    return _Item.PreparationNote;
                }
                set
                {
                    if(_Item.PreparationNote != value)
                    {
                        _Item.PreparationNote = value;
                        NotifyPropertyChanged("PreparationNote");
                    }
                }
            }

            public long ItemId { get; private set; }



            /// <summary>
            /// The item name
            /// </summary>
            public string Name
            {
                get
                {
                    return _Name;
                }
                // The name is set only in the constructor, from the item being edited.
                private set
                {
                    if (_Name != value)
                    {
                        _Name = value;

                        NotifyPropertyChanged("Name");
                    }
                }
            }

            private string _Name;
            #endregion

            #region Model events








            #endregion

            #region Helper classes
            public partial class PmCustomQuantity : PmBase
			{
				#region Internal variables

				private IContextProxy _Context;

				#endregion

				#region Event definitions

				public delegate void RequestedCloseHandler();

				public event RequestedCloseHandler RequestClose;

				public delegate void OkClickedHandler();

				public event OkClickedHandler OkClicked;

				#endregion

				#region Other model events

				/// <summary>
				///     Raised when the <see cref="CustomQuantity" /> property has changed
				/// </summary>
				public event EventHandler CustomQuantityChanged;

                private decimal _CustomQuantity;
                #endregion

                #region Public model properties

                /// <summary>
                /// Every assignment raises CustomQuantityChanged, even when the value does not
                /// change.
                /// </summary>
                public decimal CustomQuantity
				{
					get
					{
						return _CustomQuantity;
					}
					set
					{
						_CustomQuantity = value;

						if (CustomQuantityChanged != null)
						{
							CustomQuantityChanged(this, EventArgs.Empty);
						}
					}
				}

				/// <summary>
				/// Plain flags with no logic of their own here, read by the view to decide which
				/// quantity inputs to allow.
				/// </summary>
				public bool HalfEnabled { get; set; }
                public bool DecimalEnabled { get; set; }
                #endregion

				
            }
			#endregion
		}
		#endregion
	}
}
