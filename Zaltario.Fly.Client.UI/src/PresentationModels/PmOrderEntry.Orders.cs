/*
 * Holds an order entry's orders: the current order being entered, the list of order groups, a
 * separate new group, and which group is active. Changing ActiveOrderGroup reprices the current
 * order's lines for that group's discount. Any change of the current order refreshes the command
 * buttons and every group's discount flag. The rest is mostly visibility flags for order actions,
 * with receipt issuing set from the logged-in user's privileges at construction. The clear methods
 * dispose the listed groups and reset the new and active groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public partial class PmOrderEntry
    {
        /// <summary>
        /// These request types have no members of their own; each ties a Request to one server
        /// response type through its generic argument.
        /// </summary>
        private class TableUnlockRequest : Request<Server.Interface.Responses.TableUnlockResponse>
        { }

        private class AddTableGuestRequest : Request<Server.Interface.Responses.AddTableGuestResponse>
        { }

        private class SetDiscountRequest : Request<Server.Interface.Responses.SetDiscountResponse>
        { }

        private class GetNextGangRequest : Request<Server.Interface.Responses.GetNextGangResponse>
        { }

        public partial class PmOrders : PmBase
        {
            public PmOrderEntry Parent { get; private set; }
            public PmCurrentOrder CurrentOrder { get; private set; }

            /// <summary>
            /// Groups offered for selection; NewOrderGroup is held apart in its own field and is
            /// not added to this list here.
            /// </summary>
            public List<PmOrderGroup> OrderGroups { get; set; }
            private PmOrderGroup _NewOrderGroup;
            private PmOrderGroup _ActiveOrderGroup;

            public event GroupAddedEventHandler GroupAdded;
            public event PreviousOrdersLoadedEventHandler PreviousOrdersLoaded;
            public event NotifyGroupsChangedEventHandler NotifyGroupsChangedRequested;

            public void NotifyGroupsChanged()
            {
                NotifyGroupsChangedRequested?.Invoke();
            }

            public PmOrders(PmOrderEntry parent)
            {
                Parent = parent;
                // CurrentOrder is created first, so the ActiveOrderGroup assignment below finds it
                // and reprices its still empty lines.
                CurrentOrder = new PmCurrentOrder(Parent, this);
                CurrentOrder.Changed += CurrentOrder_Changed;

                // The new group starts with the entry's default number of guests.
                _NewOrderGroup = new PmOrderGroup(Parent, this, -1, -1, -1, -1, true, null, false, false, Parent.DefaultNumberOfGuests);
                OrderGroups = new List<PmOrderGroup>();
                // The field is still null here, so this goes through the setter's full path.
                ActiveOrderGroup = _NewOrderGroup;

                IsCloseOrderVisible = true;
                IsIssueOrderVisible = false;
                IsFireAllForGroupVisible = false;
                IsActionsVisible = true;
                // Receipt issuing shows only for users who may issue their own receipts and hold
                // at least one of the charge privileges checked below; with none of them it is
                // hidden again.
                IsIssueReceiptVisible = PmApplication.Default.LoggedInUser.Privileges.CanIssueOwnReceipts;
                if (IsIssueReceiptVisible &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeCash &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeCheque &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeCreditCard &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeInvoice &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeRepresentation &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeRepra &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeVIPGuest &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeInternalCard &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeCombinedWithInternalCard &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargePaycheckDeduction &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeRoom &&
                    !PmApplication.Default.LoggedInUser.Privileges.CanChargeReception
                    ) {
                    IsIssueReceiptVisible = false;
                }

            }

            /// <summary>
            /// Returns the gang code in square brackets, for example "[2]" for a gang whose Code is
            /// 2, and an empty string when the id is null. An id missing from the cache throws
            /// KeyNotFoundException.
            /// </summary>
            public string GetGangText(long? gangId)
            {
                if (gangId.HasValue)
                {
                    var gang = Zaltario.Fly.Client.ServerWrapper.Cache.ClientCache.Default.Gangovi[gangId.Value];
                    if (gang != null)
                    {
                        return "[" + gang.Code + "]";
                    }
                }
                return string.Empty;
            }

            /// <summary>
            /// NewOrderGroup is refreshed by its own call, since it is kept in its own field.
            /// </summary>
            private void CurrentOrder_Changed(PmCurrentOrder sender)
            {
                Parent.SetCommandButtonsVisibility(InputModeType.OrderEntry);

                foreach (var g in OrderGroups)
                {
                    g.RefreshHasDiscount();
                }
                NewOrderGroup.RefreshHasDiscount();
            }

            public PmOrderGroup GetOrderGroupAt(int position)
            {
                return OrderGroups[position];
            }

            public PmOrderGroup NewOrderGroup => _NewOrderGroup;

            public int OrderGroupCount => OrderGroups.Count;

            /// <summary>
            /// Returns null when no group has that number; if numbers repeat, the first in the list
            /// wins.
            /// </summary>
            public PmOrderGroup GetOrderGroupWithNumber(long groupNumber)
            {
                return OrderGroups.FirstOrDefault(x => x.Number == groupNumber);
            }

            public bool IsCurrentOrderEmpty => CurrentOrder.ItemCount == 0;

            /// <summary>
            /// Fire all is offered only when nothing is being entered and the active group has held
            /// items.
            /// </summary>
            internal bool CanFireAll()
            {
                return CurrentOrder.ItemCount == 0 && ActiveOrderGroup.HasHeldItems();
            }

            public PmOrderGroup ActiveOrderGroup
            {
                get => _ActiveOrderGroup;
                // The value must not be null, since its HasTableBalanceBeenIssued is read. The
                // field is set before RefreshItemsForActiveGroup runs because each line's discount
                // is read from Parent.ActiveOrderGroup. Assigning the same group again does
                // nothing, so no repricing happens.
                set
                {
                    if (_ActiveOrderGroup != value)
                    {
                        _ActiveOrderGroup = value;
                        Parent.HasTableBalanceBeenIssuedInActiveOrderGroup = value.HasTableBalanceBeenIssued;

                        CurrentOrder?.RefreshItemsForActiveGroup();
                        NotifyPropertyChanged("ActiveOrderGroup");
                        Parent.NotifyNumberOfGuestsChanged();
                    }
                }
            }

            /// <summary>
            /// Gives -1 for the new group, and IndexOf also gives -1 for any group not in
            /// OrderGroups.
            /// </summary>
            public int ActiveOrderGroupIndex
            {
                get
                {
                    if (ActiveOrderGroup.IsNewGroup)
                    {
                        return -1;
                    }
                    else
                    {
                        return OrderGroups.IndexOf(ActiveOrderGroup);
                    }
                }
            }

            /// <summary>
            /// IsGroupSelectionVisible depends on OrderGroupCount, so its change is announced
            /// before GroupAdded fires.
            /// </summary>
            internal void AddOrderGroup(PmOrderGroup group)
            {
                OrderGroups.Add(group);
                NotifyPropertyChanged("IsGroupSelectionVisible");
                GroupAdded?.Invoke(group);
            }

            /// <summary>
            /// Disposes and drops every listed group, then clears the new group, the current
            /// order's lines and the active group, and resets the active group's guests to the
            /// default. ActiveOrderGroup itself is not reassigned, so when it is the new group it
            /// is cleared twice.
            /// </summary>
            internal void ClearAllOrders()
            {
                foreach(var g in OrderGroups)
                {
                    g.Dispose();
                }
                OrderGroups.Clear();
                _NewOrderGroup.Clear();
                CurrentOrder.Clear();
                ActiveOrderGroup.Clear();
                ActiveOrderGroup.NumberOfGuests = Parent.DefaultNumberOfGuests;
            }

            /// <summary>
            /// Works like ClearAllOrders but keeps the lines of CurrentOrder and their Total.
            /// </summary>
            internal void ClearAllOrdersExceptCurrent()
            {
                foreach (var g in OrderGroups)
                {
                    g.Dispose();
                }
                OrderGroups.Clear();
                _NewOrderGroup.Clear();
                ActiveOrderGroup.Clear();
                ActiveOrderGroup.NumberOfGuests = Parent.DefaultNumberOfGuests;
            }

            internal void OnPreviousOrdersLoaded()
            {
                PreviousOrdersLoaded?.Invoke(this);
            }

            /// <summary>
            /// Computed, so it raises no change of its own; AddOrderGroup announces it when a group
            /// is added.
            /// </summary>
            public bool IsGroupSelectionVisible
            {
                get => (Parent.OrderEntryMode == EntryMode.TableOrder ||
                        Parent.OrderEntryMode == EntryMode.QuickOrder) && OrderGroupCount > 0;
            }


            /// <summary>
            /// Each visibility flag from here on stores a bool and raises PropertyChanged under its
            /// own name only when the value changes.
            /// </summary>
            public bool IsCloseOrderVisible
            {
                get => _IsCloseOrderVisible;
                set
                {
                    if (_IsCloseOrderVisible != value)
                    {
                        _IsCloseOrderVisible = value;
                        NotifyPropertyChanged("IsCloseOrderVisible");
                    }
                }
            }
            private bool _IsCloseOrderVisible;
            public bool IsIssueOrderVisible
            {
                get => _IsIssueOrderVisible;
                set
                {
                    if (_IsIssueOrderVisible != value)
                    {
                        _IsIssueOrderVisible = value;
                        NotifyPropertyChanged("IsIssueOrderVisible");
                    }
                }
            }
            private bool _IsIssueOrderVisible;

            public bool IsFireAllForGroupVisible
            {
                get => _IsFireAllForGroupVisible;
                set
                {
                    if (_IsFireAllForGroupVisible != value)
                    {
                        _IsFireAllForGroupVisible = value;
                        NotifyPropertyChanged("IsFireAllForGroupVisible");
                    }
                }
            }
            private bool _IsFireAllForGroupVisible;

            public bool IsActionsVisible
            {
                get => _IsActionsVisible;
                set
                {
                    if (_IsActionsVisible != value)
                    {
                        _IsActionsVisible = value;
                        NotifyPropertyChanged("IsActionsVisible");
                    }
                }
            }
            private bool _IsActionsVisible;

            public bool IsApplyResizeVisible
            {
                get => _IsApplyResizeVisible;
                set
                {
                    if (_IsApplyResizeVisible != value)
                    {
                        _IsApplyResizeVisible = value;
                        NotifyPropertyChanged("IsApplyResizeVisible");
                    }
                }
            }
            private bool _IsApplyResizeVisible;

            public bool IsCancelResizeVisible
            {
                get=> _IsCancelResizeVisible;
                set
                {
                    if (_IsCancelResizeVisible != value)
                    {
                        _IsCancelResizeVisible = value;
                        NotifyPropertyChanged("IsCancelResizeVisible");
                    }
                }
            }
            private bool _IsCancelResizeVisible;
            public bool IsIssueReceiptVisible
            {
                get => _IsIssueReceiptVisible;
                set
                {
                    if (_IsIssueReceiptVisible != value)
                    {
                        _IsIssueReceiptVisible = value;
                        NotifyPropertyChanged("IsIssueReceiptVisible");
                    }
                }
            }
            private bool _IsIssueReceiptVisible;

            public bool IsQuickGangVisible
            {
                get => _IsQuickGangVisible;
                set
                {
                    if (_IsQuickGangVisible != value)
                    {
                        _IsQuickGangVisible = value;
                        NotifyPropertyChanged("IsQuickGangVisible");
                    }
                }
            }

            private bool _IsQuickGangVisible;

            /// <summary>
            /// Each call replaces Parent.OrderEntryActions with a new instance before asking for
            /// the dialog.
            /// </summary>
            public void ShowActions()
            {
                Parent.OrderEntryActions = new PmOrderEntryActions(Parent);
                Parent.ShowOrderEntryActionsDialogRequested();
            }
        }
    }
}
