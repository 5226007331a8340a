/*
 * Shows one order line's quantity, name and total price with action buttons, all driven by the
 * PmItemActions model of the hosting OrderEntryActivity. Each button calls only the matching model
 * method. The model's permission flags are read once when the view is created and hide the buttons
 * the user may not use. The texts are refreshed from the model at creation and on every
 * PropertyChanged, whatever property changed. OnAttach must set the model before OnCreateView, and
 * OnDestroy detaches both model events before releasing the Java view wrappers.
 */
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using System.ComponentModel;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class ItemActionsDialogFragment : DialogFragment
    {
        OrderEntryActivity _ParentActivity;
        PmItemActions _Pm;
        private TextView _TxtQuantity;
        private TextView _TxtTotalPrice;
        private TextView _TxtName;
        private View _BtnDeleteItem;
        private View _BtnEditItem;
        private View _BtnDiscount;
        private View _BtnEditUnitPrice;
        private View _BtnEditGang;

        public ItemActionsDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.itemactions_pos_fragment, container, false);

            _TxtQuantity = view.FindViewById<TextView>(Resource.Id.txtQuantity);
            _TxtTotalPrice = view.FindViewById<TextView>(Resource.Id.txtTotalPrice);
            _TxtName = view.FindViewById<TextView>(Resource.Id.txtName);
          
            _BtnDeleteItem = view.FindViewById<View>(Resource.Id.btnDeleteItem);
            _BtnEditItem = view.FindViewById<View>(Resource.Id.btnEditItem);
            _BtnDiscount = view.FindViewById<View>(Resource.Id.btnDiscount); 
            _BtnEditUnitPrice = view.FindViewById<View>(Resource.Id.btnEditUnitPrice);
            _BtnEditGang = view.FindViewById<View>(Resource.Id.btnEditGang);

            // This subscribes after the TextViews are found, because the handler writes to them
            // through UpdateFromModel.
            _Pm.PropertyChanged += _Pm_PropertyChanged;

            _BtnDeleteItem.Click += (sender, e) => { this._Pm.CancelItem(); };
            _BtnEditItem.Click += (sender, e) => { this._Pm.EditItem(); };
            _BtnDiscount.Click += (sender, e) => { this._Pm.Discount(); };
            _BtnEditUnitPrice.Click += (sender, e) => { this._Pm.EditUnitPrice(); };
            _BtnEditGang.Click += (s, e) => { this._Pm.EditGang(); };

            // Visibility is decided once here; later changes to these flags do not show until the
            // view is recreated. Gone, unlike Invisible, takes no space, so the remaining buttons
            // close up.
            _BtnEditUnitPrice.Visibility = _Pm.CanChangePriceOnEntry ? ViewStates.Visible : ViewStates.Gone;
            _BtnDeleteItem.Visibility = _Pm.CanCancelItem ? ViewStates.Visible : ViewStates.Gone;
            _BtnDiscount.Visibility = _Pm.CanSetManualDiscount ? ViewStates.Visible : ViewStates.Gone;

            UpdateFromModel();

            this._Pm.RequestClose += _Pm_RequestClose;

            return view;
        }

        /// <summary>
        /// Any property change triggers a full refresh of all three texts, so the property name is
        /// not checked.
        /// </summary>
        void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFromModel();
        }

        /// <summary>
        /// Quantity and price arrive as formatted text from the model; the fragment does no
        /// formatting.
        /// </summary>
        void UpdateFromModel()
        {
            _TxtQuantity.Text = _Pm.QuantityText;
            _TxtName.Text = _Pm.Name;
            _TxtTotalPrice.Text = _Pm.TotalPriceText;
        }
        private void _Pm_RequestClose()
        {
            this.Dismiss();
        }

        public override void OnAttach(Activity p0)
        {
            base.OnAttach(p0);
            this._ParentActivity = p0 as OrderEntryActivity; ;
            this._Pm = _ParentActivity.GetPresentationModel().ItemActions;

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The events are detached before the views are disposed, so the model can no longer
            // call UpdateFromModel on disposed TextViews.
            this._Pm.PropertyChanged -= _Pm_PropertyChanged;
            this._Pm.RequestClose -= _Pm_RequestClose;
            // Dispose releases the managed wrappers' handles to their Java peers.
            _TxtQuantity.Dispose();
            _TxtTotalPrice.Dispose();
            _TxtName.Dispose();
           
            _BtnDeleteItem.Dispose();
            _BtnEditItem.Dispose();
            _BtnEditGang.Dispose();
        }


    }
}
