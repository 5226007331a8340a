/*
 * Builds the order entry screen of an Android activity from a presentation model and keeps the two
 * in step. The constructor inflates the layout, wraps the orders and groups areas in their own
 * subviews, and subscribes to the model's PropertyChanged event and its many dialog request
 * events. Each request handler creates a dialog fragment, preloads it from the model where needed
 * and writes the result back through model methods. Property changes go through UpdateFromModel,
 * which refreshes texts, the progress overlay, the table lock and the split between orders and
 * groups. That split is kept in the model as a ratio, turned into layout weights once the first
 * layout pass has recorded the view's size, and changed by scroll gestures from the groups view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Zaltario.Fly.Client.AndroidGui.Activities;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmOrders;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmOrders.PmCurrentOrder;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmOrders.PmOrderGroup.PmPreviousOrder;
using Orientation = Android.Content.Res.Orientation;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    /// <summary>
    /// Owns the inflated View and the two subviews; the model's events hold references back to this
    /// object until Dispose detaches the handlers, so Dispose has to be called when the screen goes
    /// away.
    /// </summary>
    public class OrderEntryView : IDisposable
    {
        /// <summary>
        /// The presentation model that feeds every text, visibility, dialog and size ratio on this
        /// screen.
        /// </summary>
        PmOrderEntry _Pm;
        AppCompatActivity _ParentActivity;
        View _View;
        /// <summary>
        /// Progress overlay; while it is shown it swallows touches, and _ViewDisableControls
        /// follows its visibility.
        /// </summary>
        View _ViewProgress;
        View _ViewContent;
        /// <summary>
        /// Overlay shown and hidden together with _ViewProgress by UpdateProgress, so the controls
        /// under it cannot be touched while work is in progress.
        /// </summary>
        View _ViewDisableControls;

        /// <summary>
        /// Subview built on _Pm.Orders; its View is one of the two panes whose layout weights are
        /// set from the model's ratio.
        /// </summary>
        OrderEntryOrdersView _ViewOrderItemsView;
        /// <summary>
        /// Subview built on _Pm.Groups; its ViewScroll event drives ResizeGroups.
        /// </summary>
        OrderEntryGroupsView _ViewAvailableOrderGroupsView;

        /// <summary>
        /// The other weighted pane, holding the groups area; weights are set on this container, not
        /// on _ViewAvailableOrderGroups itself.
        /// </summary>
        View _OrderGroupsContainerView;
        View _ViewOrderItems;
        View _ViewAvailableOrderGroups;

        /// <summary>
        /// Lock overlay shown when the model reports that a table balance has been issued in the
        /// active order group.
        /// </summary>
        View _LayoutLock;
        Button _BtnUnlock;
        TextView _TxtOrderInfo;
        TextView _TxtTakeaway;
        TextView _TxtNumberOfGuests;
        ImageView _ImgNumberOfGuests;
        ImageButton _BtnShowHideOrderedItemsPanel;
        /// <summary>
        /// Found with the same id as _ViewOrderItems, so the show and hide button toggles the same
        /// layout the orders subview draws into.
        /// </summary>
        View _OrderedItems;
        /// <summary>
        /// Shown only while the device is turned to an orientation other than the one the app
        /// currently uses; tapping it adopts _RequestedOrientation.
        /// </summary>
        ImageView _BtnOrientation;
        ZaltarioOrientationEventListener _OrientationEventListener;
        /// <summary>
        /// Last device orientation reported as different from the app's current one;
        /// btnOrientation_Click applies it.
        /// </summary>
        ScreenOrientation _RequestedOrientation;
        /// <summary>
        /// Log tag, the class name, used by every log call here.
        /// </summary>
        static string TAG = typeof(OrderEntryView).Name;

        public OrderEntryView(AppCompatActivity parentActivity, ViewGroup parentView, PmOrderEntry pm)
        {
            _ParentActivity = parentActivity;
            _Pm = pm;
            // Every model subscription made here has a matching removal in Dispose; a new event
            // added here needs one there as well.
            _Pm.PropertyChanged += _Pm_PropertyChanged;
            _Pm.ShowPaymentTypeDialogRequested += _Pm_OnShowPaymentTypeDialogRequested;
            _Pm.ShowEditOrderItemDialogRequested += _Pm_OnShowEditOrderItemDialogRequested;
            _Pm.ShowCustomQuantityDialogRequested += _Pm_ShowCustomQuantityDialogRequested;
            _Pm.ShowPreviousOrderActionsDialogRequested += _Pm_ShowPreviousOrderActionsDialogRequested;
            _Pm.ShowOrderEntryActionsDialogRequested += _Pm_ShowOrderEntryActionsDialogRequested;
            _Pm.ShowGroupingDialogRequested += _Pm_ShowGroupingDialogRequested;
            _Pm.ShowCombinedPaymentDialogRequested += _Pm_ShowCombinedPaymentDialogRequested;
            _Pm.ShowCombinedWithInternalCardPaymentDialogRequested += _Pm_ShowCombinedWithInternalCardPaymentDialogRequested;
            _Pm.ShowInternalCardPaymentDialogRequested += _Pm_ShowInternalCardPaymentDialogRequested;
            _Pm.ShowSelectVipGuest += _Pm_ShowSelectVipGuest;
            _Pm.ShowItemActionsDialogRequested += _Pm_ShowItemActionsDialogRequested;
            _Pm.ShowSelectCancellationReasonDialogRequested += _Pm_ShowSelectCancellationReasonDialogRequested;
            _Pm.ShowAddGuestDialogRequested += _Pm_ShowAddGuestDialogRequested;
            _Pm.ShowBuyerIdentificationDialogRequested += _Pm_ShowBuyerIdentificationDialogRequested;
            _Pm.ShowDiscountDialogRequested += _Pm_ShowDiscountDialogRequested;
            _Pm.ShowEditUintPriceDialogRequested += _Pm_ShowEditUnitPriceDialogRequested;
            _Pm.ShowPreviousOrderItemDiscountDialogRequested += _Pm_ShowPreviousOrderItemDiscountDialogRequested;
            _Pm.ShowAdvancedMenuRequested += _Pm_ShowAdvancedMenuRequested;
            _Pm.ShowNumberOfGuestsDialogRequested += _Pm_ShowNumberOfGuestsDialogRequested;
            _Pm.ShowNumberOfGuestsDialogForPaymentRequested += _Pm_ShowNumberOfGuestsDialogForPaymentRequested;
            _Pm.ShowSelectGangDialogRequested += _Pm_ShowSelectGangDialogRequested;
            _Pm.ShowEditFolioDialogRequested += _Pm_ShowEditFolioDialogRequested;

            PmLogger.Default.Log(TAG, "Inflate: view_order_entry");
            // Inflated with attachToRoot false, so parentView only supplies layout parameters and
            // the caller adds View to its parent.
            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.view_order_entry, parentView, false);
            PmLogger.Default.Log(TAG, "Fiinshed inflating: view_order_entry");

            _ViewOrderItems = _View.FindViewById(Resource.Id.LayoutOrderItems);
            _ViewOrderItemsView = new OrderEntryOrdersView(_ParentActivity, _ViewOrderItems, _Pm.Orders);

            _ViewAvailableOrderGroups = _View.FindViewById(Resource.Id.LayoutOrderGroups);
            _ViewAvailableOrderGroupsView = new OrderEntryGroupsView(_ParentActivity, _ViewAvailableOrderGroups, _Pm.Groups);
            // Scroll gestures on the groups area resize the split between orders and groups
            // through ResizeGroups.
            _ViewAvailableOrderGroupsView.ViewScroll += _ViewOrderGroups_OnViewScroll;
            _OrderGroupsContainerView = _View.FindViewById<View>(Resource.Id.orderGroupsContainer)!;

            _ViewProgress = _View.FindViewById(Resource.Id.layoutProgress);
            _ViewContent = _View.FindViewById(Resource.Id.layoutContent);
            _ViewDisableControls = _View.FindViewById(Resource.Id.viewDisableControls);

            // Marking touches as handled keeps them from reaching the widgets under the progress
            // overlay.
            _ViewProgress.Touch += (sender, e) => e.Handled = true;
            _ViewDisableControls.Touch += (sender, e) => e.Handled = true;
            // Sizes are known only after the first layout pass; the handler records them once and
            // then applies the stored ratio as weights.
            _View.ViewTreeObserver.GlobalLayout += ViewTreeObserver_GlobalLayout;

            _LayoutLock = _View.FindViewById<View>(Resource.Id.layoutLock)!;
            _BtnUnlock = _View.FindViewById<Button>(Resource.Id.btnUnlock)!;
            // The unlock button only forwards the tap; whether it is visible is decided by
            // UpdateLockVisibility.
            _BtnUnlock.Click += (s, e) => { _Pm.UnlockTableClick(); };

            _TxtOrderInfo = _View.FindViewById<TextView>(Resource.Id.txtOrderInfo)!;
            _TxtTakeaway = _View.FindViewById<TextView>(Resource.Id.txtTakeaway)!;
            _TxtNumberOfGuests = _View.FindViewById<TextView>(Resource.Id.txtNumberOfGuests)!;
            _ImgNumberOfGuests = _View.FindViewById<ImageView>(Resource.Id.imgNuberOfGuests)!;
            // The app-wide orientation is applied before the listener is created, so the listener
            // starts from the same orientation the activity uses.
            _ParentActivity.RequestedOrientation = (ScreenOrientation)PmApplication.Default.CurrentOrientation;
            _BtnOrientation = _View.FindViewById<ImageView>(Resource.Id.btnOrientation);
            _BtnOrientation.Click += btnOrientation_Click;
            // Hidden until the device is turned to an orientation that differs from the current
            // one.
            _BtnOrientation.Visibility = ViewStates.Invisible;
            _OrientationEventListener = new ZaltarioOrientationEventListener(_ParentActivity.RequestedOrientation, _ParentActivity);
            _OrientationEventListener.OrientationChanged += _OrientationEventListener_OrientationChanged;
            _OrientationEventListener.Enable();
            // First full refresh; _LayoutFinished is still false here, so the weights are skipped
            // and set later by the global layout handler.
            UpdateFromModel(null);

            var keyguardManager = (KeyguardManager)_ParentActivity.GetSystemService(Context.KeyguardService);
            _Pm.SleepScreenRequested += _Pm_SleepScreenRequested;

            _OrderedItems = _View.FindViewById<View>(Resource.Id.LayoutOrderItems);
            _BtnShowHideOrderedItemsPanel = _View.FindViewById<ImageButton>(Resource.Id.btnShowHideOrderedItemsPanel);
            // Each tap flips the ordered items panel between shown and hidden.
            _BtnShowHideOrderedItemsPanel.Click += (s, e) => { AvailableGroupsViewStateChange(); };
            // Sets the arrow image and button visibility for the starting state, or hides the
            // button when the preference is off.
            Calc_BtnShowHideOrderedItemsPanelImage();
        }

        /// <summary>
        /// Prefills the folio dialog with the model's takeaway flag and folio name, shows the
        /// takeaway option only when the model allows it, and on OK sends both values back in one
        /// ChangeFolioTakeaway call before closing the dialog.
        /// </summary>
        private void _Pm_ShowEditFolioDialogRequested()
        {
            NewFreeFolioDialogFragment dlg = new NewFreeFolioDialogFragment();
            dlg.SetTakeawayVisible(_Pm.TakeawayVisible);
            dlg.Takeaway = _Pm.Takeaway;
            dlg.FolioName = _Pm.FolioName;
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.DialogTitle = _ParentActivity.ApplicationContext.GetString(Resource.String.edit_folio);
            dlg.OkClicked += (object? sender, EventArgs e) =>
            {
                _Pm.ChangeFolioTakeaway(dlg.FolioName, dlg.Takeaway);

                dlg.Dismiss();
            };
            dlg.Show(_ParentActivity.SupportFragmentManager, string.Empty);
        }

        /// <summary>
        /// The state starts as Show, so the first tap hides the ordered items panel.
        /// </summary>
        OrderedItemsViewState temp = OrderedItemsViewState.Show;

        public View View
        {
            get { return _View; }
        }

        /// <summary>
        /// Flips the stored panel state, applies it to the ordered items layout and then redraws
        /// the button arrow. Gone rather than Invisible is used, so the hidden panel takes no space
        /// in the layout.
        /// </summary>
        public void AvailableGroupsViewStateChange()
        {

            if (temp == OrderedItemsViewState.Show)
            {
                temp = OrderedItemsViewState.Hide;
            }
            else
            {
                temp = OrderedItemsViewState.Show;
            }

            // Only Hide and Show exist as targets here; any other state would leave the visibility
            // unchanged.
            switch (temp)
            {
                case OrderedItemsViewState.Hide:
                    _OrderedItems.Visibility = ViewStates.Gone;
                    break;
                case OrderedItemsViewState.Show:
                    _OrderedItems.Visibility = ViewStates.Visible;
                    break;
                default:
                    break;
            }

            // The arrow reads the visibility just set, so it has to be recalculated after the
            // switch.
            Calc_BtnShowHideOrderedItemsPanelImage();
        }

        /// <summary>
        /// Picks the arrow image from the app's current orientation and the panel's visibility. In
        /// portrait, a visible panel shows the up arrow and a hidden one the down arrow; in
        /// landscape, visible shows right and hidden shows left. The reverse orientations use the
        /// same images as their normal ones, and any other orientation value leaves the image as it
        /// was.
        /// </summary>
        private void Calc_BtnShowHideOrderedItemsPanelImage()
        {
            void setBtnShowHideOrderedItemsPanelImageInPortrait()
            {
                if (_OrderedItems.Visibility == ViewStates.Visible)
                {
                    _BtnShowHideOrderedItemsPanel.SetImageResource(Resource.Drawable.darrow_up);
                }
                else
                {
                    _BtnShowHideOrderedItemsPanel.SetImageResource(Resource.Drawable.arrow_down);
                }
            }

            void setBtnShowHideOrderedItemsPanelImageInLandscape()
            {
                if (_OrderedItems.Visibility == ViewStates.Visible)
                {
                    _BtnShowHideOrderedItemsPanel.SetImageResource(Resource.Drawable.arrow_right);
                }
                else
                {
                    _BtnShowHideOrderedItemsPanel.SetImageResource(Resource.Drawable.darrow_left);
                }
            }

            // With the preference off, the button is removed from the layout and no image is set.
            if (!PmPreferences.Default.ToggleOrderEntryOrderedItemsAvailable)
            {
                _BtnShowHideOrderedItemsPanel.Visibility = ViewStates.Gone;
                return;
            }
            else
            {
                // Visibility is written only when it changes.
                if (_BtnShowHideOrderedItemsPanel.Visibility != ViewStates.Visible)
                {
                    _BtnShowHideOrderedItemsPanel.Visibility = ViewStates.Visible;
                }
            }

            switch (PmApplication.Default.CurrentOrientation)
            {

                case ZaltarioFlyScreenOrientation.Portrait:
                    {
                        setBtnShowHideOrderedItemsPanelImageInPortrait();
                        break;
                    }
                case ZaltarioFlyScreenOrientation.Landscape:
                    {
                        setBtnShowHideOrderedItemsPanelImageInLandscape();
                        break;
                    }
                case ZaltarioFlyScreenOrientation.ReversePortrait:
                    {
                        setBtnShowHideOrderedItemsPanelImageInPortrait();
                        break;
                    }
                case ZaltarioFlyScreenOrientation.ReverseLandscape:
                    {
                        setBtnShowHideOrderedItemsPanelImageInLandscape();
                        break;
                    }
            }
        }

        /// <summary>
        /// Reacts to the device turning. When the reported orientation differs from the app's
        /// current one, the button is moved to a corner chosen from both orientations, the new
        /// orientation is remembered and the button is shown; turning back to the current
        /// orientation hides it again.
        /// </summary>
        private void _OrientationEventListener_OrientationChanged(object? sender, ZaltarioOrientationEventListener.OrientationChangedEventArgs e)
        {
            PmLogger.Default.Log(TAG, $"OrientationChanged: Orientation={e.Orientation}");
            // The two orientation types are compared as integers, so this check and the casts
            // elsewhere depend on both enums using the same numeric values for the same
            // orientation.
            if ((int)e.Orientation != (int)PmApplication.Default.CurrentOrientation)
            {
                SetOrientationButtonPosition(PmApplication.Default.CurrentOrientation, e.Orientation, _BtnOrientation);
                _RequestedOrientation = e.Orientation;
                _BtnOrientation.Visibility = ViewStates.Visible;
            }
            else
            {
                _BtnOrientation.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Places the orientation button by setting its margins in its RelativeLayout. In every
        /// handled case two of the four margins are the view's width or height minus the button's
        /// own size and the other two are zero, which pushes the button into one corner; the corner
        /// depends on the pair of current and new orientations. For a 1080 by 1920 view and a 100
        /// by 100 button, (980, 1820, 0, 0) leaves exactly the button's size free on the right and
        /// bottom. Pairs not listed keep the old margins.
        /// </summary>
        private void SetOrientationButtonPosition(ZaltarioFlyScreenOrientation currentOrientation, ScreenOrientation newOrientation, ImageView btnOrientation)
        {
            RelativeLayout.LayoutParams btnOrientationLayoutParameters = (RelativeLayout.LayoutParams)btnOrientation.LayoutParameters;
            if (currentOrientation == ZaltarioFlyScreenOrientation.Portrait)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                {
                    // View here is this class's View property, the inflated root, so the margins
                    // are measured against the whole order entry screen.
                    btnOrientationLayoutParameters.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
                }
                else if (newOrientation == ScreenOrientation.ReverseLandscape)
                {
                    btnOrientationLayoutParameters.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                {
                    btnOrientationLayoutParameters.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);
                }
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.Landscape)
            {
                if (newOrientation == ScreenOrientation.ReverseLandscape)
                {
                    btnOrientationLayoutParameters.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);
                }
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                {
                    btnOrientationLayoutParameters.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
                }
                else if (newOrientation == ScreenOrientation.Portrait)
                {
                    btnOrientationLayoutParameters.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.ReversePortrait)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                {
                    btnOrientationLayoutParameters.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
                else if (newOrientation == ScreenOrientation.ReverseLandscape)
                {
                    btnOrientationLayoutParameters.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
                }
                else if (newOrientation == ScreenOrientation.Portrait)
                {
                    btnOrientationLayoutParameters.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);
                }
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.ReverseLandscape)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                {
                    btnOrientationLayoutParameters.SetMargins(0, View.Height - btnOrientation.Height, View.Width - btnOrientation.Width, 0);
                }
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                {
                    btnOrientationLayoutParameters.SetMargins(0, 0, View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
                else if (newOrientation == ScreenOrientation.Portrait)
                {
                    btnOrientationLayoutParameters.SetMargins(View.Width - btnOrientation.Width, View.Height - btnOrientation.Height, 0, 0);
                }
            }
            // The parameters are assigned back so the layout picks up the new margins.
            btnOrientation.LayoutParameters = btnOrientationLayoutParameters;
        }

        /// <summary>
        /// Applies the remembered device orientation to the activity and stores it app-wide, so
        /// other screens and later calls to Calc_BtnShowHideOrderedItemsPanelImage use it; the
        /// button hides until the next change.
        /// </summary>
        private void btnOrientation_Click(object? sender, EventArgs e)
        {
            _ParentActivity.RequestedOrientation = _RequestedOrientation;
            // Converted through the shared numeric values of the two orientation enums.
            PmApplication.Default.CurrentOrientation = (ZaltarioFlyScreenOrientation)_RequestedOrientation;
            _BtnOrientation.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// true clears the keep-screen-on flag so the system may turn the screen off; false sets it
        /// so the screen stays on.
        /// </summary>
        private void _Pm_SleepScreenRequested(bool sleep)
        {
            if (sleep)
            {
                _ParentActivity.Window!.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
            else
            {
                _ParentActivity.Window!.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        private void _Pm_ShowAdvancedMenuRequested()
        {
            OrderEntryAdvancedDialogFragment dlg = new OrderEntryAdvancedDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        /// <summary>
        /// Asks for the number of guests, starting from the model's value. An empty entry falls
        /// back to that value, and the cast to int drops the fraction, so 3.7 becomes 3. When the
        /// model requires more than zero guests, a result of zero or less shows the model's alert
        /// and leaves the count unchanged; otherwise the count is stored.
        /// </summary>
        private void _Pm_ShowNumberOfGuestsDialogRequested()
        {
            EditNumberDialogFragment dlg = new EditNumberDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Value = _Pm.NumberOfGuests;
            dlg.DialogTitle = _ParentActivity.ApplicationContext.GetString(Resource.String.number_of_guests);
            dlg.OkClicked += (object? sender, EventArgs e) =>
            {
                var tempNumberOfGuests = dlg.Value.HasValue ? (int)dlg.Value.Value : _Pm.NumberOfGuests;
                // Logically the same as accepting when the rule is off or the value is above zero.
                if ((!_Pm.NumberOfGuestsMustBeLargerThanZero) ||
                    (_Pm.NumberOfGuestsMustBeLargerThanZero && tempNumberOfGuests > 0))
                {
                    _Pm.SetNumberOfGuest(tempNumberOfGuests);
                }
                else
                {
                    _Pm.ShowAlertForNumberOfGuestsMustBeLargerThanZero();
                }
            };
            dlg.Show(_ParentActivity.SupportFragmentManager, string.Empty);
        }

        /// <summary>
        /// Same input and check as the plain number of guests dialog, but a valid count is stored
        /// first and the payment type dialog follows; an invalid count shows the alert and no
        /// payment dialog.
        /// </summary>
        private void _Pm_ShowNumberOfGuestsDialogForPaymentRequested()
        {
            EditNumberDialogFragment dlg = new EditNumberDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Value = _Pm.NumberOfGuests;
            dlg.DialogTitle = _ParentActivity.ApplicationContext.GetString(Resource.String.number_of_guests);
            dlg.OkClicked += (object? sender, EventArgs e) =>
            {
                var tempNumberOfGuests = dlg.Value.HasValue ? (int)dlg.Value.Value : _Pm.NumberOfGuests;
                if ((!_Pm.NumberOfGuestsMustBeLargerThanZero) ||
                    (_Pm.NumberOfGuestsMustBeLargerThanZero && tempNumberOfGuests > 0))
                {
                    _Pm.SetNumberOfGuest(tempNumberOfGuests);
                    // Called only after the count is set, so the payment dialog sees the new
                    // number of guests.
                    _Pm.ShowPaymentTypeDialog();
                }
                else
                {
                    _Pm.ShowAlertForNumberOfGuestsMustBeLargerThanZero();
                }
            };
            dlg.Show(_ParentActivity.SupportFragmentManager, string.Empty);
        }

        /// <summary>
        /// Edits the discount of an item from a previous order. The value passes through double in
        /// the dialog and is turned back into decimal when it is written.
        /// </summary>
        private void _Pm_ShowPreviousOrderItemDiscountDialogRequested(PmPreviousOrderItem item)
        {
            EditNumberDialogFragment dlg = new EditNumberDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            // The starting value is the item's own discount. The OK handler assumes a value was
            // entered, because it unwraps Value with !.
            dlg.Value = (double)item.GetDiscount();
            dlg.DialogTitle = _ParentActivity.ApplicationContext.GetString(Resource.String.discount);
            dlg.OkClicked += (object? sender, EventArgs e) =>
            {
                // The change goes through the item itself, not through _Pm.
                item.SetDiscountOnPreviousOrderItem((decimal)dlg.Value!.Value);
            };
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }
        /// <summary>
        /// A null itemIndex edits the discount of the whole active order group; a value edits the
        /// discount override of the item at that index in the current order.
        /// </summary>
        private void _Pm_ShowDiscountDialogRequested(int? itemIndex)
        {
            EditNumberDialogFragment dlg = new EditNumberDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            if (!itemIndex.HasValue)
            {
                // The group's current discount is the starting value when no item is given.
                dlg.Value = (double)_Pm.Orders.ActiveOrderGroup.Discount;
            }
            else
            {
                // The index is read again in the OK handler, so the item is looked up anew at that
                // index when the dialog is confirmed.
                dlg.Value = (double)_Pm.Orders.CurrentOrder.GetItemAt((int)itemIndex).DiscountOverride;
            }
            dlg.DialogTitle = _ParentActivity.ApplicationContext.GetString(Resource.String.discount);
            dlg.OkClicked += (object? sender, EventArgs e) =>
            {
                if (!itemIndex.HasValue)
                {
                    _Pm.Orders.ActiveOrderGroup.SetDiscountOnActiveOrderGroup((decimal)dlg.Value!.Value);
                }
                else
                {
                    _Pm.Orders.CurrentOrder.GetItemAt((int)itemIndex).SetDiscountOnItem((decimal)dlg.Value!.Value);
                }
            };
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        /// <summary>
        /// Edits an item's unit price. GetValueOrDefault turns an empty entry into 0, so empty,
        /// zero and negative entries all show the price alert, and only a value above zero is
        /// written back to the item.
        /// </summary>
        private void _Pm_ShowEditUnitPriceDialogRequested(PmItem item)
        {
            EditNumberDialogFragment dlg = new EditNumberDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Value = (double?)item.UnitPrice;
            dlg.DialogTitle = _ParentActivity.ApplicationContext.GetString(Resource.String.price);
            dlg.OkClicked += (object? sender, EventArgs e) =>
            {
                if (dlg.Value.GetValueOrDefault() > 0)
                {
                    item.SetUnitPriceRefeshItemsAndNotifieItemChange((decimal)dlg.Value!.Value);
                }
                else
                {
                    _Pm.ShowAlertForPriceMustBeGreaterThenZero();
                }
            };
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowAddGuestDialogRequested()
        {
            AddGuestDialogFragment dlg = new AddGuestDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowBuyerIdentificationDialogRequested()
        {
            BuyerIdentificationDialogFragment dlg = new BuyerIdentificationDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowSelectCancellationReasonDialogRequested()
        {
            SelectCancellationReasonDialogFragment dlg = new SelectCancellationReasonDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowItemActionsDialogRequested()
        {
            ItemActionsDialogFragment dlg = new ItemActionsDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowSelectVipGuest()
        {
            SelectVipGuestDialogFragment dlg = new SelectVipGuestDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowInternalCardPaymentDialogRequested()
        {
            InternalCardPaymentDialogFragment dlg = new InternalCardPaymentDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowCombinedWithInternalCardPaymentDialogRequested()
        {
            CombinedWithInternalCardPaymentDialogFragment dlg = new CombinedWithInternalCardPaymentDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowCombinedPaymentDialogRequested()
        {
            CombinedPaymentDialogFragment dlg = new CombinedPaymentDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowGroupingDialogRequested()
        {
            GroupingDialogFragment dlg = new GroupingDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowPreviousOrderActionsDialogRequested()
        {
            PreviousOrderActionsMenuDialogFragment dlg = new PreviousOrderActionsMenuDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowOrderEntryActionsDialogRequested()
        {
            OrderEntryActionsDialogFragment dlg = new OrderEntryActionsDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_ShowCustomQuantityDialogRequested()
        {
            CustomQuantityDialogFragment dlg = new CustomQuantityDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        private void _Pm_OnShowEditOrderItemDialogRequested()
        {
            EditOrderItemDialogFragment frag = new EditOrderItemDialogFragment();
            frag.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            frag.Show(_ParentActivity.SupportFragmentManager, "");
        }

        /// <summary>
        /// The payment type dialog keeps its own style; unlike the others it gets no NoTitle
        /// setting.
        /// </summary>
        private void _Pm_OnShowPaymentTypeDialogRequested()
        {
            IssueReceiptDialogFragment frag = new IssueReceiptDialogFragment();
            frag.Show(_ParentActivity.SupportFragmentManager, "");
        }

        /// <summary>
        /// Chooses the scroll axis by the configuration orientation, matching
        /// UpdateWeightsFromModel, which sizes the panes by height in portrait and by width in
        /// landscape.
        /// </summary>
        private void _ViewOrderGroups_OnViewScroll(float distanceX, float distanceY)
        {
            if (_ParentActivity.Resources.Configuration.Orientation == Orientation.Portrait)
            {
                ResizeGroups(distanceY);
            }
            else
            {
                ResizeGroups(distanceX);
            }
        }

        private void _Pm_ShowSelectGangDialogRequested()
        {
            SelectGangDialogFragment dlg = new SelectGangDialogFragment();
            dlg.SetStyle((int)DialogFragmentStyle.NoTitle, 0);
            dlg.Show(_ParentActivity.SupportFragmentManager, "");
        }

        /// <summary>
        /// Turns a scroll step into a new orders share and stores it in the model; nothing happens
        /// until the first layout pass has recorded the sizes. With weights 600 and 400 on a 1000
        /// pixel high view, one pixel is one weight unit, so a step of 50 gives (600 - 50) / 1000 =
        /// 0.55; positive steps shrink the orders pane and negative steps grow it.
        /// </summary>
        private void ResizeGroups(float distancePixels)
        {
            if (!_LayoutFinished)
            {
                return;
            }

            // Both panes must sit in a LinearLayout; the casts throw otherwise.
            LinearLayout.LayoutParams ordersLp = (LinearLayout.LayoutParams)_ViewOrderItemsView.View.LayoutParameters!;
            LinearLayout.LayoutParams groupsLp = (LinearLayout.LayoutParams)_OrderGroupsContainerView.LayoutParameters!;

            Android.Util.Log.Info(TAG, "-----------------------------------");
            Android.Util.Log.Info(TAG, "ResizeGroups: ordersLp.Weight = " + ordersLp.Weight);
            Android.Util.Log.Info(TAG, "ResizeGroups: groupsLp.Weight = " + groupsLp.Weight);
            Android.Util.Log.Info(TAG, "ResizeGroups: distancePixels = " + distancePixels);

            // UpdateWeightsFromModel sets the two weights so that they add up to the measured
            // size, so this sum is that size in pixels.
            float totalWeight = ordersLp.Weight + groupsLp.Weight;

            float pixelsPerWeightUnit = (float)_ViewHeight / totalWeight;
            // The scroll callback reports the step since the last event, not the total drag, and
            // the weights already hold the earlier steps, so only this step is applied.
            float delta = distancePixels / pixelsPerWeightUnit;

            Android.Util.Log.Info(TAG, "ResizeGroups: pixelsPerWeightUnit = " + pixelsPerWeightUnit);
            Android.Util.Log.Info(TAG, "ResizeGroups: delta = " + delta);

            if (_ParentActivity.Resources.Configuration.Orientation == Orientation.Portrait)
            {
                // The ratio is written to the model, not to the layout; the weights change when
                // the model reports the property and UpdateWeightsFromModel runs.
                _Pm.OrdersScreenRatioPortrait = (ordersLp.Weight - delta) / totalWeight;
            }
            else
            {
                // Setting this raises PropertyChanged, and the weights are rebuilt from _ViewWidth.
                _Pm.OrdersScreenRatioLandscape = (ordersLp.Weight - delta) / totalWeight;
            }
        }

        /// <summary>
        /// Set once, by the first global layout; until then the sizes below are zero and
        /// ResizeGroups does nothing.
        /// </summary>
        bool _LayoutFinished;
        int _ViewHeight;
        int _ViewWidth;

        /// <summary>
        /// Runs on every global layout, but only the first call does work: it records the root
        /// view's size and applies the stored ratio.
        /// </summary>
        private void ViewTreeObserver_GlobalLayout(object? sender, EventArgs e)
        {
            if (_LayoutFinished)
            {
                return;
            }

            _LayoutFinished = true;
            _ViewHeight = _View.Height;
            _ViewWidth = _View.Width;

            UpdateWeightsFromModel(null);
        }

        /// <summary>
        /// Rebuilds both panes' weights from the model's ratio for the current configuration
        /// orientation. A null propertyName forces the update; otherwise only the ratio property of
        /// that orientation does. The weights are pixels, so a height of 1000 and a portrait ratio
        /// of 0.6 give weights of 600 and 400.
        /// </summary>
        private void UpdateWeightsFromModel(string? propertyName)
        {
            if (_ParentActivity.Resources.Configuration.Orientation == Orientation.Portrait)
            {
                if (propertyName == null || propertyName == nameof(_Pm.OrdersScreenRatioPortrait))
                {
                    LinearLayout.LayoutParams ordersLp = (LinearLayout.LayoutParams)_ViewOrderItemsView.View.LayoutParameters!;
                    LinearLayout.LayoutParams groupsLp = (LinearLayout.LayoutParams)_OrderGroupsContainerView.LayoutParameters!;

                    float ordersWeight = _ViewHeight * _Pm.OrdersScreenRatioPortrait;
                    float groupsWeight = _ViewHeight - ordersWeight;

                    // New LayoutParams objects are assigned so the layout is asked again; width
                    // and height are copied from the old ones and only the weight changes.
                    _ViewOrderItemsView.View.LayoutParameters = new LinearLayout.LayoutParams(ordersLp.Width, ordersLp.Height, ordersWeight);
                    _OrderGroupsContainerView.LayoutParameters = new LinearLayout.LayoutParams(groupsLp.Width, groupsLp.Height, groupsWeight);
                }
            }
            else
            {
                if (propertyName == null || propertyName == nameof(_Pm.OrdersScreenRatioLandscape))
                {
                    LinearLayout.LayoutParams ordersLp = (LinearLayout.LayoutParams)_ViewOrderItemsView.View.LayoutParameters!;
                    LinearLayout.LayoutParams groupsLp = (LinearLayout.LayoutParams)_OrderGroupsContainerView.LayoutParameters!;

                    // Landscape uses the recorded width, since the panes sit side by side there.
                    float ordersWeight = _ViewWidth * _Pm.OrdersScreenRatioLandscape;
                    float groupsWeight = _ViewWidth - ordersWeight;

                    _ViewOrderItemsView.View.LayoutParameters = new LinearLayout.LayoutParams(ordersLp.Width, ordersLp.Height, ordersWeight);
                    _OrderGroupsContainerView.LayoutParameters = new LinearLayout.LayoutParams(groupsLp.Width, groupsLp.Height, groupsWeight);
                }
            }
        }

        /// <summary>
        /// Routes a model property change. Null means a full refresh of weights, progress and lock;
        /// LoadState refreshes only the progress overlay; any other name is passed to
        /// UpdateWeightsFromModel, which ignores names other than the two ratios. The header texts
        /// and guest count below are refreshed on every call, whatever the name.
        /// </summary>
        private void UpdateFromModel(string? propertyName)
        {
            if (propertyName == null)
            {
                // Weights are skipped before the first layout because the recorded sizes would
                // still be zero.
                if (_LayoutFinished)
                {
                    UpdateWeightsFromModel(null);
                }

                UpdateProgress();
                UpdateLockVisibility();
            }
            else if (propertyName == nameof(_Pm.LoadState))
            {
                UpdateProgress();
            }
            else
            {
                UpdateWeightsFromModel(propertyName);
            }

            // Checked separately from the chain above, so this property refreshes the lock in
            // addition to the branch above.
            if (propertyName == nameof(_Pm.HasTableBalanceBeenIssuedInActiveOrderGroup))
            {
                UpdateLockVisibility();
            }

            _TxtOrderInfo.Text = _Pm.OrderInfo;
            _TxtTakeaway.Visibility = _Pm.TakeawayVisible ? ViewStates.Visible : ViewStates.Gone;
            // The takeaway text always holds one of two strings chosen by the flag, even while it
            // is hidden.
            _TxtTakeaway.Text = _Pm.Takeaway ? _ParentActivity.GetString(Resource.String.GTakeaway) : _ParentActivity.GetString(Resource.String.GPlateus);
            _TxtNumberOfGuests.Text = _Pm.NumberOfGuests.ToString();
            _TxtNumberOfGuests.Visibility = _Pm.IsNumberOfGuestsVisible ? ViewStates.Visible : ViewStates.Gone;
            _ImgNumberOfGuests.Visibility = _Pm.IsNumberOfGuestsVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Shows the lock overlay and, when allowed, the unlock button; while the lock applies,
        /// every control in the groups area is disabled, and it is enabled again when the lock is
        /// lifted.
        /// </summary>
        public void UpdateLockVisibility()
        {
            _LayoutLock.Visibility = _Pm.HasTableBalanceBeenIssuedInActiveOrderGroup ? ViewStates.Visible : ViewStates.Gone;
            _BtnUnlock.Visibility = _Pm.CanUnlockTableAfterTableBalance ? ViewStates.Visible : ViewStates.Gone;
            EnableDisableViewGroup(_ViewAvailableOrderGroups as ViewGroup, !_Pm.HasTableBalanceBeenIssuedInActiveOrderGroup);
        }

        /// <summary>
        /// Sets Enabled on every descendant of viewGroup, going down through nested groups by
        /// recursion; the group itself is not changed. The caller must pass a non-null group,
        /// because the null-forgiving operator only silences the compiler and null would throw when
        /// ChildCount is read.
        /// </summary>
        public static void EnableDisableViewGroup(ViewGroup? viewGroup, bool enabled)
        {
            int childCount = viewGroup!.ChildCount;
            for (int i = 0; i < childCount; i++)
            {
                View view = viewGroup.GetChildAt(i)!;
                view.Enabled = enabled;
                if (view is ViewGroup group)
                {
                    EnableDisableViewGroup(group, enabled);
                }
            }
        }

        /// <summary>
        /// The progress overlay and the touch blocking overlay always share one visibility.
        /// </summary>
        private void UpdateProgress()
        {
            _ViewProgress.Visibility = _Pm.IsProgressVisible ? ViewStates.Visible : ViewStates.Gone;
            _ViewDisableControls.Visibility = _ViewProgress.Visibility;
        }

        private void _Pm_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateFromModel(e.PropertyName);
        }

        /// <summary>
        /// Stops the orientation listener and detaches the handlers added in the constructor before
        /// the views are disposed.
        /// </summary>
        public void Dispose()
        {
            _OrientationEventListener.OrientationChanged -= _OrientationEventListener_OrientationChanged;
            _OrientationEventListener.Disable();
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            _Pm.ShowPaymentTypeDialogRequested -= _Pm_OnShowPaymentTypeDialogRequested;
            _Pm.ShowEditOrderItemDialogRequested -= _Pm_OnShowEditOrderItemDialogRequested;
            _Pm.ShowCustomQuantityDialogRequested -= _Pm_ShowCustomQuantityDialogRequested;
            _Pm.ShowPreviousOrderActionsDialogRequested -= _Pm_ShowPreviousOrderActionsDialogRequested;
            _Pm.ShowOrderEntryActionsDialogRequested -= _Pm_ShowOrderEntryActionsDialogRequested;
            _Pm.ShowGroupingDialogRequested -= _Pm_ShowGroupingDialogRequested;
            _Pm.ShowCombinedPaymentDialogRequested -= _Pm_ShowCombinedPaymentDialogRequested;
            _Pm.ShowCombinedWithInternalCardPaymentDialogRequested -= _Pm_ShowCombinedWithInternalCardPaymentDialogRequested;
            _Pm.ShowInternalCardPaymentDialogRequested -= _Pm_ShowInternalCardPaymentDialogRequested;
            _Pm.ShowSelectVipGuest -= _Pm_ShowSelectVipGuest;
            _Pm.ShowItemActionsDialogRequested -= _Pm_ShowItemActionsDialogRequested;
            _Pm.ShowSelectCancellationReasonDialogRequested -= _Pm_ShowSelectCancellationReasonDialogRequested;
            _Pm.ShowAddGuestDialogRequested -= _Pm_ShowAddGuestDialogRequested;
            _Pm.ShowBuyerIdentificationDialogRequested -= _Pm_ShowBuyerIdentificationDialogRequested;
            _Pm.ShowDiscountDialogRequested -= _Pm_ShowDiscountDialogRequested;
            _Pm.ShowEditUintPriceDialogRequested -= _Pm_ShowEditUnitPriceDialogRequested;
            _Pm.ShowPreviousOrderItemDiscountDialogRequested -= _Pm_ShowPreviousOrderItemDiscountDialogRequested;
            _Pm.ShowAdvancedMenuRequested -= _Pm_ShowAdvancedMenuRequested;
            _Pm.ShowNumberOfGuestsDialogRequested -= _Pm_ShowNumberOfGuestsDialogRequested;
            _Pm.ShowNumberOfGuestsDialogForPaymentRequested -= _Pm_ShowNumberOfGuestsDialogForPaymentRequested;
            _Pm.ShowSelectGangDialogRequested -= _Pm_ShowSelectGangDialogRequested;
            _Pm.ShowEditFolioDialogRequested -= _Pm_ShowEditFolioDialogRequested;
            _Pm.SleepScreenRequested -= _Pm_SleepScreenRequested;
            _BtnShowHideOrderedItemsPanel.Click -= (s, e) => { AvailableGroupsViewStateChange(); };
            _View.Dispose();
            _ViewProgress.Dispose();
            _ViewContent.Dispose();
            _ViewOrderItemsView.Dispose();
            _ViewAvailableOrderGroupsView.Dispose();
            _ViewOrderItems.Dispose();
            _ViewAvailableOrderGroups.Dispose();
        }

        /// <summary>
        /// Refreshes the screen for a new intent in this order: the model is started again, the
        /// panel button is redrawn, the stored app orientation is reapplied to the activity, the
        /// intent goes to the orders subview and the groups subview reloads.
        /// </summary>
        internal void OnNewIntent(Intent? intent)
        {
            _Pm.Start();
            Calc_BtnShowHideOrderedItemsPanelImage();
            _ParentActivity.RequestedOrientation = (ScreenOrientation)PmApplication.Default.CurrentOrientation;
            _ViewOrderItemsView.NewIntent(intent);
            _ViewAvailableOrderGroupsView.Refresh();
        }
    }
}
