/*
 * Shows one order item's quantity, name and total price, with buttons to cancel it, edit it,
 * discount it or change its unit price, all bound to the order entry's item-actions model.
 * OnAttach takes the model from the host activity. OnCreateView wires each button to a model call,
 * hides the buttons the model does not permit and redraws the three labels on every
 * PropertyChanged. OnDestroy detaches both model events and disposes the label and button
 * wrappers.
 */
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class OrderEntrySettingsDialogFragment : DialogFragment
    {
        OrderEntryActivity _ParentActivity;
        PmItemActions _Pm;

        TextView _TxtQuantity;
        TextView _TxtTotalPrice;
        TextView _TxtName;

        View _BtnDeleteItem;
        View _BtnEditItem;

        View _BtnDiscount;
        View _BtnEditUnitPrice;

        public OrderEntrySettingsDialogFragment()
            : base()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_order_entry_settings, container, false);

            _TxtQuantity = view.FindViewById<TextView>(Resource.Id.txtQuantity);
            _TxtTotalPrice = view.FindViewById<TextView>(Resource.Id.txtTotalPrice);
            _TxtName = view.FindViewById<TextView>(Resource.Id.txtItemName);

            _BtnDeleteItem = view.FindViewById<View>(Resource.Id.btnDeleteItem);
            _BtnEditItem = view.FindViewById<View>(Resource.Id.btnEditItem);
            _BtnDiscount = view.FindViewById<View>(Resource.Id.btnDiscount);
            _BtnEditUnitPrice = view.FindViewById<View>(Resource.Id.btnEditUnitPrice);

            // Any property change redraws all three texts, whichever property changed.
            _Pm.PropertyChanged += _Pm_PropertyChanged;

            _BtnDeleteItem.Click += (sender, e) =>
            {
                _Pm.CancelItem();
            };

            _BtnEditItem.Click += (sender, e) =>
            {
                _Pm.EditItem();
            };

            _BtnDiscount.Click += (sender, e) =>
            {
                _Pm.Discount();
            };

            _BtnEditUnitPrice.Click += (sender, e) =>
            {
                _Pm.EditUnitPrice();
            };

            // The permission flags are read once, when the view is built.
            _BtnEditUnitPrice.Visibility = _Pm.CanChangePriceOnEntry ? ViewStates.Visible : ViewStates.Gone;
            _BtnDiscount.Visibility = _Pm.CanSetDiscount ? ViewStates.Visible : ViewStates.Gone;
            _BtnDeleteItem.Visibility = _Pm.CanCancelItem ? ViewStates.Visible : ViewStates.Gone;

            // Fills the texts at once, because PropertyChanged only reports later changes.
            UpdateFromModel();

            _Pm.RequestClose += _Pm_RequestClose;

            return view;
        }

        /// <summary>
        /// Ignores PropertyName and refreshes everything.
        /// </summary>
        void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFromModel();
        }

        /// <summary>
        /// The model supplies text already formatted for quantity and price, so no formatting
        /// happens here.
        /// </summary>
        private void UpdateFromModel()
        {
            _TxtQuantity.Text = _Pm.QuantityText;
            _TxtName.Text = _Pm.Name;
            _TxtTotalPrice.Text = _Pm.TotalPriceText;
        }

        void _Pm_RequestClose()
        {
            Dismiss();
        }

        public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);

            _ParentActivity = p0 as OrderEntryActivity;
            _Pm = _ParentActivity.GetPresentationModel().ItemActions;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Detached because the model belongs to the activity's presentation model and would
            // otherwise keep calling into this destroyed fragment.
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            _Pm.RequestClose -= _Pm_RequestClose;

            // Releases the managed wrappers for these Java views.
            _TxtQuantity.Dispose();
            _TxtTotalPrice.Dispose();
            _TxtName.Dispose();
            _BtnDeleteItem.Dispose();
            _BtnEditItem.Dispose();
        }
    }
}
