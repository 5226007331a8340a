/*
 * Shows the current order group as one panel: a header bound to the group model (total, guest
 * name, discount) above a list. The list puts the current order's items first, then the previously
 * loaded orders. The header refreshes only the field named in a PropertyChanged event from the
 * group or from the current order. The adapter rebuilds the list, rebinds single rows or scrolls
 * when current items are added, changed or removed, or when previous orders load. Previous orders
 * are listed from the highest index down, alternating between two row layouts, with separator rows
 * between them. Both classes subscribe to model events in their constructors and detach them in
 * Dispose, so Dispose must be called when the panel is dropped.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using System.ComponentModel;
using Android.Views.Animations;
using Android.Views;
using Android.Database;
using Android.Runtime;
using System.Timers;
using AndroidX.Fragment.App;
using MobileFramework.UI.PresentationModels;
using MobileFramework.AndroidGUI;
using Zaltario.Fly.Client.UI.PresentationModels;
using Zaltario.Fly.Client.PrintingService;
using Android.Util;
using MobileFramework.UI;
using static Zaltario.Fly.Server.Interface.Types.PreviousOrder.Item;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    /// <summary>
    /// Header part of the panel: owns the inflated layout, its text views and the list adapter, and
    /// keeps the texts in step with the group model.
    /// </summary>
    public class OrderEntryOrderGroupView : IDisposable
    {
        /// <summary>
        /// Group model that supplies every value the header shows.
        /// </summary>
        PmOrders.PmOrderGroup _Pm;
        PmOrders            _PmOrders;
        Activity            _ParentActivity;
        View                _View;
        TextView            _TxtTotal;
        ListView            _ItemList;
        TextView            _TxtAddGuest;
        TextView            _TxtDiscount;
        /// <summary>
        /// Container whose visibility follows the discount and guest state; see UpdateFromModel.
        /// </summary>
        View                _LayoutDiscount;
        OrderEntryOrderGroupListAdapter _OrdersAdapter;

        public View View
        {
            get { return _View; }
        }

        public OrderEntryOrderGroupView(Activity parentActivity, PmOrders pmOrders, 
            PmOrders.PmOrderGroup pmOrderGroup)
        {
            _ParentActivity = parentActivity;
            // Inflated without a parent and not attached; the caller places it through the View
            // property.
            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.OrderEntry_CurrentOrder, null, false);

            _Pm = pmOrderGroup;

            // Both subscriptions are removed in Dispose; until then the models hold a reference to
            // this instance through the handlers.
            _Pm.PropertyChanged += _Pm_PropertyChanged;

            _PmOrders = pmOrders;
            // Events from the current order are handled the same way as the group's: the property
            // name is matched, but the value is always read from _Pm.
            _PmOrders.CurrentOrder.PropertyChanged += CurrentOrder_PropertyChanged;

            _ItemList = _View.FindViewById<ListView>(Resource.Id.currentorder_list);
            // The adapter attaches its own list click handlers and model item handlers in its
            // constructor.
            _OrdersAdapter = new OrderEntryOrderGroupListAdapter(_ParentActivity, _PmOrders, 
                _Pm, _ItemList);

            _TxtTotal = _View.FindViewById<TextView>(Resource.Id.currentorder_txtTotal);
            _TxtDiscount = _View.FindViewById<TextView>(Resource.Id.currentorder_txtDiscount);
            // Clicks are forwarded to the parent order entry model rather than handled here.
            _TxtDiscount.Click += (s, e) => _Pm.ParentOrderEntry.DiscountClick();
            _TxtAddGuest = _View.FindViewById<TextView>(Resource.Id.currentorder_txtAddGuest);
            _TxtAddGuest.Click += (s, e) => _Pm.ParentOrderEntry.AddClientClick();
            _ItemList.Adapter = _OrdersAdapter;

            _LayoutDiscount = _View.FindViewById<View>(Resource.Id.currentorder_layoutDiscount);

            // A null property name refreshes every field, which gives the initial state.
            UpdateFromModel();
        }

        void CurrentOrder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFromModel(e.PropertyName);
        }

        void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFromModel(e.PropertyName);
        }

        /// <summary>
        /// Refreshes only the widgets tied to propertyName, or all of them when it is null; names
        /// not listed here are ignored.
        /// </summary>
        void UpdateFromModel(string propertyName = null)
        {
            if (propertyName == null || propertyName == "TotalText")
            {
                _TxtTotal.Text = _Pm.TotalText;
            }
            if (propertyName == null || propertyName == "GuestName")
            {
                _TxtAddGuest.Text = _Pm.GuestName;
            }
            if (propertyName == null || propertyName == "DiscountText")
            {
                _TxtDiscount.Text = _Pm.DiscountText;
            }
            // The container depends on three properties, so a change to any of them re-evaluates
            // its visibility.
            if (propertyName == null || propertyName == "HasDiscount" || propertyName == "DiscountText" 
                || propertyName == "GuestName")
            {
                // Stays visible while any of the three values is present, e.g. no discount but a
                // guest name set still shows it; it becomes Gone only when HasDiscount is false
                // and both texts are empty.
                if (_Pm.HasDiscount || !string.IsNullOrEmpty(_Pm.DiscountText) || !string.IsNullOrEmpty(_Pm.GuestName))
                    _LayoutDiscount.Visibility = ViewStates.Visible;
                else
                    _LayoutDiscount.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Detaches from both models first so no handler runs against disposed widgets, then
        /// releases the Java wrappers and the adapter, which detaches its own model events.
        /// </summary>
        public void Dispose()
        {
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            _PmOrders.CurrentOrder.PropertyChanged -= CurrentOrder_PropertyChanged;
            _View.Dispose();
            _TxtTotal.Dispose();
            _TxtAddGuest.Dispose();
            _TxtDiscount.Dispose();
            _ItemList.Dispose();
            _OrdersAdapter.Dispose();
        }
    }

    /// <summary>
    /// Flattens the group into list positions. Example with 2 current items and two previous orders
    /// (index 1 with 3 items, index 0 with 1): positions 0–1 current, 2 separator, 3–5 order 1, 6
    /// separator, 7 order 0, Count 8.
    /// </summary>
    public class OrderEntryOrderGroupListAdapter : BaseAdapter
    {
        protected readonly Activity             _Context;
        PmOrders.PmOrderGroup                   _Pm;
        private PmOrders                        _PmOrders;
        ListView                                _ListView;

        /// <summary>
        /// Set from ItemAdded and used only to scroll to the new row.
        /// </summary>
        private int                             _AddedItemPosition = -1;
        /// <summary>
        /// Current order row to bounce on its next bind; it is reset to -1 as the animation starts,
        /// so the bounce plays once.
        /// </summary>
        private int                             _ChangedItemPosition = -1;

        /// <summary>
        /// Row kinds; GetItemViewType returns these numeric values, so ViewTypeCount must stay
        /// equal to the number of members.
        /// </summary>
        enum ItemType
        {
            CurrentOrderItem,
            /// <summary>
            /// Previous orders alternate between the two layouts, starting with type 1 for the
            /// highest-indexed order.
            /// </summary>
            PreviousOrder1Item,
            PreviousOrder2Item,
            OrderSeparator
        }

        /// <summary>
        /// Kept in the row's Tag with its text views and model item; the Original*Color fields hold
        /// the layout's default colors so a recycled row can be restored after highlighting.
        /// </summary>
        private class ViewHolderCurrentOrderItem : Java.Lang.Object
        {
            public int          OriginalQuantityColor;
            public int          OriginalNameColor;
            public int          OriginalTotalPriceColor;
            public int          OriginalXColor;
            public int          OriginalDiscountColor;

            public TextView         Quantity;
            public TextView         Name;
            public TextView         Modifiers;
            public TextView         TotalPrice;
            public TextView         LblX;
            public TextView         Discount;
            public TextView         Gang;
            public PmOrders.PmCurrentOrder.PmItem     PmItem;
        }

        /// <summary>
        /// Like the current order holder, but it also keeps the modifier and gang colors, since
        /// cancelled rows gray those out too.
        /// </summary>
        private class ViewHolderPreviousOrderItem : Java.Lang.Object
        {
            public int          OriginalQuantityColor;
            public int          OriginalNameColor;
            public int          OriginalTotalPriceColor;
            public int          OriginalXColor;
            public int          OriginalDiscountColor;
            public int          OriginalModifiersColor;
            public int          OriginalGangColor;

            public TextView         Quantity;
            public TextView         Name;
            public TextView         Modifiers;
            public TextView         TotalPrice;
            public TextView         LblX;
            public TextView         Discount;
            public TextView         Gang;
            public PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem PmItem;
        }

        public OrderEntryOrderGroupListAdapter(Activity context, PmOrders pmOrders, 
            PmOrders.PmOrderGroup pmOrderGroup, ListView listView)
            : base()
        {
            _Context = context;
            _Pm = pmOrderGroup;
            _PmOrders = pmOrders;

            _ListView = listView;
            // Taps and long presses are routed to the model item stored in the row's holder.
            _ListView.ItemClick += _ListView_ItemClick;
            _ListView.ItemLongClick += _ListView_ItemLongClick;
            _PmOrders.CurrentOrder.AfterItemRemove += CurrentOrder_AfterItemRemove;
            _PmOrders.CurrentOrder.ItemAdded += CurrentOrder_OnItemAdded;
            _PmOrders.CurrentOrder.ItemChanged += CurrentOrder_OnItemChanged;
            // Previous orders arrive separately, so the whole list is rebuilt when they load.
            _Pm.PreviousOrdersLoaded += _Pm_OnPreviousOrdersLoaded;
        }

        /// <summary>
        /// Dispatches by the Tag type; separator rows carry no holder, so long presses on them do
        /// nothing.
        /// </summary>
        void _ListView_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            if (e.View.Tag is ViewHolderCurrentOrderItem)
            {
                (e.View.Tag as ViewHolderCurrentOrderItem).PmItem.LongClick();
            }
            else if (e.View.Tag is ViewHolderPreviousOrderItem)
            {
                (e.View.Tag as ViewHolderPreviousOrderItem).PmItem.LongClick();
            }
        }

        /// <summary>
        /// Unlike long click, only current order rows react to a tap; previous order rows are
        /// ignored.
        /// </summary>
        void _ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (e.View.Tag is ViewHolderCurrentOrderItem)
            {
                (e.View.Tag as ViewHolderCurrentOrderItem).PmItem.Click();
            }
        }

        void _Pm_OnPreviousOrdersLoaded(PmOrders.PmOrderGroup sender)
        {
            NotifyDataSetChanged();
        }
        
        /// <summary>
        /// Counts the current items, one separator after them only when both they and previous
        /// orders exist, one separator between each pair of previous orders, and all previous
        /// items. With 0 current items and previous orders of 3 and 1 items: 0 + 0 + 1 + 4 = 5.
        /// </summary>
        public override int Count
        {
            get 
            {
                int retValue = _PmOrders.CurrentOrder.ItemCount;
                if (_Pm.OrderCount > 0 && retValue > 0)
                    retValue++; //combine order separator after current order
                if (_Pm.OrderCount > 0)
                    retValue += _Pm.OrderCount - 1; //except the last previous order
                
                for (int i = 0; i < _Pm.OrderCount; i++)
                {
                    var previousOrderItem = _Pm.GetOrderAt(i);
                    retValue += previousOrderItem.ItemCount;
                }
                
                return retValue;
            }
        }

        /// <summary>
        /// Returns the position itself; rows are bound in GetView from the models, not through this
        /// value.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Maps a position to its row kind by walking the same layout that Count describes; a
        /// position at or beyond Count falls through the loop and throws.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position < _PmOrders.CurrentOrder.ItemCount)
                return (int) ItemType.CurrentOrderItem;

            if (_Pm == null) throw new Exception("Unexpected error #6");
            
            // From here on, position is relative to the first row after the current order items.
            position = position - _PmOrders.CurrentOrder.ItemCount;

            bool isPreviousOrderType1 = true;
            for (int i = _Pm.OrderCount - 1; i >= 0; i--)
            {
                // The first previous order walked (the highest index) gets a leading separator
                // only when there are current items; every later order always gets one.
                if (i == _Pm.OrderCount - 1 && _PmOrders.CurrentOrder.ItemCount > 0)
                {
                    if (position == 0)
                        return (int) ItemType.OrderSeparator;
                    else
                        position--;
                }
                else if (i != _Pm.OrderCount - 1)
                {
                    if (position == 0)
                        return (int) ItemType.OrderSeparator;
                    else
                        position--;
                }

                var previousOrder = _Pm.GetOrderAt(i);
                
                if (position < previousOrder.ItemCount)
                {
                    // The parity of the walk, not the order index, picks the layout, so the
                    // highest-indexed order is always type 1.
                    return isPreviousOrderType1 ? (int) ItemType.PreviousOrder1Item : (int) ItemType.PreviousOrder2Item;
                }
                
                position -= previousOrder.ItemCount;

                isPreviousOrderType1 = !isPreviousOrderType1;
            }
            throw new Exception("Not implemented yet");
        }

        public override int ViewTypeCount
        {
            get { return 4; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // GetItemViewType throws for positions outside Count before any view is touched.
            ItemType itemType = (ItemType) GetItemViewType(position);
            
            switch (itemType)
            {
                case ItemType.CurrentOrderItem:
                    {
                        ViewHolderCurrentOrderItem viewHolder;
                        // Reuses a row only if its Tag holds this holder type; otherwise a fresh
                        // layout is inflated and its default colors are captured once.
                        if (convertView == null || !(convertView.Tag is ViewHolderCurrentOrderItem))
                        {
                            convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntry_CurrentOrderItem, 
                                parent, false);
                            viewHolder = new ViewHolderCurrentOrderItem();
                            viewHolder.Quantity = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_quantity);
                            viewHolder.TotalPrice = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_totalprice);
                            viewHolder.Name = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_name);
                            viewHolder.LblX = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_lblX);
                            viewHolder.Modifiers = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_modifiers);
                            viewHolder.Discount = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_discount);
                            viewHolder.Gang = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_gang);

                            viewHolder.OriginalQuantityColor = viewHolder.Quantity.TextColors.DefaultColor;
                            viewHolder.OriginalNameColor = viewHolder.Name.TextColors.DefaultColor;
                            viewHolder.OriginalTotalPriceColor = viewHolder.TotalPrice.TextColors.DefaultColor;
                            viewHolder.OriginalXColor = viewHolder.LblX.TextColors.DefaultColor;
                            viewHolder.OriginalDiscountColor = viewHolder.Discount.TextColors.DefaultColor;

                            convertView.Tag = viewHolder;
                        }
                        viewHolder = (ViewHolderCurrentOrderItem)convertView.Tag;

                        // Current order rows come first, so the list position is also the item
                        // index.
                        var pmItem = _PmOrders.CurrentOrder.GetItemAt(position);

                        // Set by CurrentOrder_OnItemChanged; resetting before animating means only
                        // the first bind after a change bounces.
                        if (position == _ChangedItemPosition)
                        {
                            _ChangedItemPosition = -1;
                            Animation animation = AnimationUtils.LoadAnimation(_Context, Resource.Animation.bounce_but_once);
                            viewHolder.Quantity.StartAnimation(animation);
                        }

                        viewHolder.PmItem = pmItem;
                        viewHolder.Quantity.Text = pmItem.QuantityText;
                        viewHolder.TotalPrice.Text = pmItem.TotalPriceText;
                        viewHolder.Name.Text = pmItem.Name;

                        if (pmItem.GangId != null)
                        {
                            viewHolder.Gang.Visibility = ViewStates.Visible;
                            // The gang label is resolved through the item's parent chain and is
                            // hidden when the item has no gang.
                            viewHolder.Gang.Text = pmItem.Parent.Parent.GetGangText(pmItem.GangId);
                        }
                        else
                            viewHolder.Gang.Visibility = ViewStates.Gone;

                        // Cleared first so a recycled row never shows the modifiers of a previous
                        // item.
                        viewHolder.Modifiers.Text = "";

                        if (pmItem.Modifiers.HasValues || !string.IsNullOrEmpty(pmItem.PreparationNote))
                        {
                            viewHolder.Modifiers.Visibility = ViewStates.Visible;
                            viewHolder.Modifiers.Text = pmItem.Modifiers.ViewHolderSelectedModifiersText(pmItem);
                        }
                        else
                        {
                            viewHolder.Modifiers.Visibility = ViewStates.Gone;
                        }
                        
                        // A zero discount hides the label, but the text is still set, e.g. 15
                        // shows as "-15%".
                        if(pmItem.Discount == 0)
                        {
                            viewHolder.Discount.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            viewHolder.Discount.Visibility = ViewStates.Visible;
                        }
                        viewHolder.Discount.Text = "-" + pmItem.Discount + "%";


                        // When the item is not on hold, the row is reset to the captured default
                        // colors so an orange highlight doesn't carry over to another item.
                        if (pmItem.IsOnHold)
                        {
                            Color color = _Context.Resources.GetColor(Resource.Color.zaltario_orange);
                            viewHolder.TotalPrice.SetTextColor(color);
                            viewHolder.Name.SetTextColor(color);
                        }
                        else
                        {
                            viewHolder.Quantity.SetTextColor(new Color(viewHolder.OriginalQuantityColor));
                            viewHolder.TotalPrice.SetTextColor(new Color(viewHolder.OriginalTotalPriceColor));
                            viewHolder.Name.SetTextColor(new Color(viewHolder.OriginalNameColor));
                            viewHolder.LblX.SetTextColor(new Color(viewHolder.OriginalXColor));
                            viewHolder.Discount.SetTextColor(new Color(viewHolder.OriginalDiscountColor));
                        }
                        break;
                    }
                case ItemType.PreviousOrder1Item:
                case ItemType.PreviousOrder2Item:
                    {
                        ViewHolderPreviousOrderItem viewHolder;
                        // Both previous order types share this holder and view ids; only the
                        // inflated layout differs between them.
                        if (convertView == null || !(convertView.Tag is ViewHolderPreviousOrderItem))
                        {
                            if (itemType == ItemType.PreviousOrder1Item)
                                convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntry_PreviousOrder1Item, 
                                    parent, false);
                            else
                                convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntry_PreviousOrder2Item, 
                                    parent, false);

                            viewHolder = new ViewHolderPreviousOrderItem();
                            viewHolder.Quantity = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_quantity);
                            viewHolder.TotalPrice = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_totalprice);
                            viewHolder.Name = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_name);
                            viewHolder.LblX = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_lblX);
                            viewHolder.Modifiers = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_modifiers);
                            viewHolder.Discount = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_discount);
                            viewHolder.Gang = convertView.FindViewById<TextView>(Resource.Id.currentorderitem_gang);

                            viewHolder.OriginalQuantityColor = viewHolder.Quantity.TextColors.DefaultColor;
                            viewHolder.OriginalNameColor = viewHolder.Name.TextColors.DefaultColor;
                            viewHolder.OriginalTotalPriceColor = viewHolder.TotalPrice.TextColors.DefaultColor;
                            viewHolder.OriginalXColor = viewHolder.LblX.TextColors.DefaultColor;
                            viewHolder.OriginalDiscountColor = viewHolder.Discount.TextColors.DefaultColor;
                            viewHolder.OriginalGangColor = viewHolder.Gang.TextColors.DefaultColor;
                            viewHolder.OriginalModifiersColor = viewHolder.Modifiers.TextColors.DefaultColor;

                            convertView.Tag = viewHolder;
                        }
                        viewHolder = (ViewHolderPreviousOrderItem)convertView.Tag;

                        // Resolved by a separate walk that must match GetItemViewType's layout
                        // exactly.
                        var pmItem = GetPreviousItemAtPosition(position);

                        viewHolder.Quantity.Text = pmItem.QuantityText;
                        viewHolder.TotalPrice.Text = pmItem.TotalPriceText;
                        viewHolder.Name.Text = pmItem.Name;
                        viewHolder.PmItem = pmItem;

                        viewHolder.Modifiers.Text = string.Empty;

                        if (pmItem.GangId != null)
                        {
                            // Previous order items reach GetGangText one level further up the
                            // parent chain than current order items.
                            viewHolder.Gang.Text = pmItem.Parent.Parent.Parent.GetGangText(pmItem.GangId);
                            viewHolder.Gang.Visibility = ViewStates.Visible;
                        }
                        else
                            viewHolder.Gang.Visibility = ViewStates.Gone;

                        if (pmItem.Modifiers.Any() || !string.IsNullOrEmpty(pmItem.PreparationNote))
                        {
                            viewHolder.Modifiers.Visibility = ViewStates.Visible;
                            viewHolder.Modifiers.Text = pmItem.ViewHolderModifiersText();
                        }
                        else
                        {
                            viewHolder.Modifiers.Visibility = ViewStates.Gone;
                        }

                        // Same rule as current rows: zero hides the label, but the text is always
                        // set.
                        viewHolder.Discount.Visibility = (pmItem.GetDiscount() == 0) ? ViewStates.Gone : ViewStates.Visible;
                        viewHolder.Discount.Text = "-" + pmItem.GetDiscount() + "%";


                        // Strike-through and colors are set in all three branches so recycled rows
                        // keep nothing from another item: cancelled strikes through and grays out,
                        // on hold clears the strike-through and turns name and total orange,
                        // otherwise the defaults are restored.
                        if (pmItem.Cancelled)
                        {
                            viewHolder.Quantity.PaintFlags = viewHolder.Quantity.PaintFlags | PaintFlags.StrikeThruText;
                            viewHolder.TotalPrice.PaintFlags = viewHolder.TotalPrice.PaintFlags | PaintFlags.StrikeThruText;
                            viewHolder.Name.PaintFlags = viewHolder.Name.PaintFlags | PaintFlags.StrikeThruText;
                            viewHolder.Discount.PaintFlags = viewHolder.Discount.PaintFlags | PaintFlags.StrikeThruText;
                            viewHolder.Modifiers.PaintFlags = viewHolder.Modifiers.PaintFlags | PaintFlags.StrikeThruText;
                            viewHolder.Gang.PaintFlags = viewHolder.Modifiers.PaintFlags | PaintFlags.StrikeThruText;
                            var gray = _Context.Resources.GetColor(Resource.Color.abc_fr_color_gray);
                            viewHolder.Quantity.SetTextColor(gray);
                            viewHolder.TotalPrice.SetTextColor(gray);
                            viewHolder.Name.SetTextColor(gray);
                            viewHolder.LblX.SetTextColor(gray);
                            viewHolder.Discount.SetTextColor(gray);
                            viewHolder.Modifiers.SetTextColor(gray);
                            viewHolder.Gang.SetTextColor(gray);
                        }
                        else if (pmItem.IsOnHold)
                        {
                            viewHolder.Quantity.PaintFlags = viewHolder.Quantity.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.TotalPrice.PaintFlags = viewHolder.TotalPrice.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Name.PaintFlags = viewHolder.Name.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Gang.PaintFlags = viewHolder.Gang.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Discount.PaintFlags = viewHolder.Discount.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Modifiers.PaintFlags = viewHolder.Modifiers.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Quantity.SetTextColor(new Color(viewHolder.OriginalQuantityColor));
                            viewHolder.LblX.SetTextColor(new Color(viewHolder.OriginalXColor));
                            viewHolder.Discount.SetTextColor(new Color(viewHolder.OriginalDiscountColor));
                            viewHolder.Gang.SetTextColor(new Color(viewHolder.OriginalGangColor));
                            viewHolder.Modifiers.SetTextColor(new Color(viewHolder.OriginalModifiersColor));
                            Color color = _Context.Resources.GetColor(Resource.Color.zaltario_orange);
                            viewHolder.TotalPrice.SetTextColor(color);
                            viewHolder.Name.SetTextColor(color);
                        }
                        else
                        {
                            viewHolder.Quantity.PaintFlags = viewHolder.Quantity.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.TotalPrice.PaintFlags = viewHolder.TotalPrice.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Name.PaintFlags = viewHolder.Name.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Gang.PaintFlags = viewHolder.Gang.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Discount.PaintFlags = viewHolder.Discount.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Modifiers.PaintFlags = viewHolder.Modifiers.PaintFlags & ~PaintFlags.StrikeThruText;
                            viewHolder.Quantity.SetTextColor(new Color(viewHolder.OriginalQuantityColor));
                            viewHolder.TotalPrice.SetTextColor(new Color(viewHolder.OriginalTotalPriceColor));
                            viewHolder.Name.SetTextColor(new Color(viewHolder.OriginalNameColor));
                            viewHolder.LblX.SetTextColor(new Color(viewHolder.OriginalXColor));
                            viewHolder.Discount.SetTextColor(new Color(viewHolder.OriginalDiscountColor));
                            viewHolder.Gang.SetTextColor(new Color(viewHolder.OriginalGangColor));
                            viewHolder.Modifiers.SetTextColor(new Color(viewHolder.OriginalModifiersColor));
                        }
                        break;
                    }
                case ItemType.OrderSeparator:
                    // Separators show no data, so any convertView passed in is returned as it is;
                    // ListView hands back only views of the same view type.
                    if (convertView == null)
                    {
                        convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntry_OrderSeparator, 
                            parent, false);
                    }

                    break;
                default:
                    throw new Exception("Not implemented yet");
            }
            return convertView;
        }

        /// <summary>
        /// Inverse walk for item rows: subtracts the current items and their trailing separator,
        /// then for each previous order from the highest index either returns the item or skips
        /// that order's items plus the next separator. Position 7 in the class example: 7-2-1=4,
        /// order 1 skips 3+1 leaving 0, order 0 returns its item 0.
        /// </summary>
        private PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem GetPreviousItemAtPosition(int position)
        {
            position = position - _PmOrders.CurrentOrder.ItemCount;

            if (_PmOrders.CurrentOrder.ItemCount > 0)
                position--; //as the order separator is after the current order - but not when there are no previous orders

            if (_Pm == null) throw new Exception("Unexpected error #4");

            for (int i = _Pm.OrderCount - 1; i >= 0; i--)
            {
                var previousOrder = _Pm.GetOrderAt(i);
                if (position < previousOrder.ItemCount)
                {
                    return previousOrder.GetItemAt(position);
                }
                position--; //order separator for previous order!
                position -= previousOrder.ItemCount;
            }

            // Reached only when position lies past every previous order item.
            throw new Exception("Unexpected error #5");
        }

        void CurrentOrder_OnItemChanged(PmOrders.PmCurrentOrder sender, PmOrders.PmCurrentOrder.PmItem item)
        {
            // Stored so the next bind of this row bounces; scrolling brings the row into view.
            int position = sender.IndexOfItem(item);
            _ChangedItemPosition = position;
            _ListView.SmoothScrollToPosition(position);

            // Rebinds only this row instead of rebuilding the list; if it isn't visible yet,
            // nothing is rebound here and the pending position makes GetView bounce it when it is
            // later bound.
            UpdateItem(position);
        }

        void CurrentOrder_OnItemAdded(PmOrders.PmCurrentOrder sender, PmOrders.PmCurrentOrder.PmItem item)
        {
            // Rebuilds the list, then scrolls to the new item's index, which is also its list
            // position because current rows come first.
            _AddedItemPosition = sender.IndexOfItem(item);
            NotifyDataSetChanged();
            _ListView.SmoothScrollToPosition(_AddedItemPosition);
        }

        void CurrentOrder_AfterItemRemove(PmOrders.PmCurrentOrder sender, PmOrders.PmCurrentOrder.PmItem item)
        {
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Rebinds one visible row in place. LastVisiblePosition is a position, not a count, so the
        /// loop covers first to last visible inclusive; subtracting the first visible position
        /// gives the child index, e.g. first visible 4 and target 6 uses child 2. Positions outside
        /// the visible range are ignored.
        /// </summary>
        void UpdateItem(int position)
        {
            var firstVisibleItem = _ListView.FirstVisiblePosition;
            var visibleItemCount = _ListView.LastVisiblePosition;
            for (int i = firstVisibleItem; i <= visibleItemCount; i++)
            {
                if (i != position)
                    continue;
                View itemView = _ListView.GetChildAt(i - firstVisibleItem);
                GetView(i, itemView, _ListView);
                return;
            }
        }

        /// <summary>
        /// Model events are detached only when disposing is true; a call with disposing false
        /// returns after the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing)
                return;
            _PmOrders.CurrentOrder.AfterItemRemove -= CurrentOrder_AfterItemRemove;
            _PmOrders.CurrentOrder.ItemAdded -= CurrentOrder_OnItemAdded;
            _PmOrders.CurrentOrder.ItemChanged -= CurrentOrder_OnItemChanged;
            _Pm.PreviousOrdersLoaded -= _Pm_OnPreviousOrdersLoaded;
        }
    }
}
