/*
 * Binds the edit-item dialog's widgets to the PmEditOrderItem that the hosting
 * OrderEntryActivity's model holds, taken in OnAttach before OnCreateView needs it. Button clicks
 * and note edits go straight to the model. Any PropertyChanged from the model refreshes every
 * displayed value and button visibility. The model's RequestClose dismisses the dialog, and both
 * handlers are removed in OnDestroy because the model outlives the fragment.
 */
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Zaltario.Fly.Client.AndroidGui.Views;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// Edits an item of the current order: quantity (whole, half or typed), hold, preparation note and
    /// modifiers, over the order entry model's EditOrderItem. OK applies the changes.
    /// </summary>
    public class EditOrderItemDialogFragment : DialogFragment
    {
        private OrderEntryActivity _ParentActivity;
        private PmEditOrderItem _Pm;
        private TextView _Quantity;
        private TextView _TotalPrice;
        private EditText _PreparationNote;
        private View _BtnMinusHalf;
        private View _BtnPlusHalf;
        private View _BtnHold;
        private View _BtnUnhold;
        private ListView _Modifiers;

        /// <summary>
        /// Android recreates fragments through a parameterless constructor, so this one must stay.
        /// </summary>
        public EditOrderItemDialogFragment()
        {
        }

        public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);
            // The host must be an OrderEntryActivity; any other host leaves this null and the next
            // line throws.
            _ParentActivity = p0 as OrderEntryActivity;
            _Pm = _ParentActivity.GetPresentationModel().EditOrderItem;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the dialog attaches the view itself.
            View view = inflater.Inflate(Resource.Layout.fragment_edit_order_item, container, false);

            _Quantity = view.FindViewById<TextView>(Resource.Id.txtEditItemQuantity);
            _TotalPrice = view.FindViewById<TextView>(Resource.Id.txtEditItemTotalPrice);
            _PreparationNote = view.FindViewById<EditText>(Resource.Id.txtEditItemPreparationNote);
            _BtnMinusHalf = view.FindViewById(Resource.Id.btnEditItemMinusHalf);
            _BtnPlusHalf = view.FindViewById(Resource.Id.btnEditItemPlusHalf);
            _BtnHold = view.FindViewById(Resource.Id.btnEditItemHold);
            _BtnUnhold = view.FindViewById(Resource.Id.btnEditItemUnhold);
            _Modifiers = view.FindViewById<ListView>(Resource.Id.lstEditItemModifiers);

            // These buttons need only a click handler; their visibility never changes, so they get
            // no field.
            view.FindViewById(Resource.Id.btnEditItemMinusOne).Click += (s, e) => _Pm.QuantityMinusOneClick();
            view.FindViewById(Resource.Id.btnEditItemPlusOne).Click += (s, e) => _Pm.QuantityPlusOneClick();
            _BtnMinusHalf.Click += (s, e) => _Pm.QuantityMinusHalfClick();
            _BtnPlusHalf.Click += (s, e) => _Pm.QuantityPlusHalfClick();
            view.FindViewById(Resource.Id.btnEditItemCustomQuantity).Click += (s, e) => _Pm.CustomQuantityClick();
            _BtnHold.Click += (s, e) => _Pm.HoldClick();
            _BtnUnhold.Click += (s, e) => _Pm.UnholdClick();
            view.FindViewById(Resource.Id.btnEditItemCancel).Click += (s, e) => _Pm.CancelClick();
            view.FindViewById(Resource.Id.btnEditItemOk).Click += (s, e) => _Pm.OkClick();

            // The note is filled before AfterTextChanged is subscribed, so this initial fill does
            // not write back to the model.
            _PreparationNote.Text = _Pm.PreparationNote;
            // Each edit is written to the model. UpdateFromModel never sets the note, so typing
            // does not loop back through PropertyChanged.
            _PreparationNote.AfterTextChanged += (s, e) => _Pm.PreparationNote = _PreparationNote.Text;

            _Modifiers.Adapter = new OrderEntryEditItemModifiersAdapter(_ParentActivity, _Pm, _Modifiers);

            // Subscribing only after every widget is found keeps the handlers from touching unset
            // fields.
            _Pm.RequestClose += _Pm_RequestClose;
            _Pm.PropertyChanged += _Pm_PropertyChanged;
            // This sets the initial state, since no PropertyChanged has fired yet.
            UpdateFromModel();
            return view;
        }

        private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is ignored, so every change refreshes all widgets.
            UpdateFromModel();
        }

        private void UpdateFromModel()
        {
            _Quantity.Text = _Pm.QuantityText;
            _TotalPrice.Text = _Pm.TotalPriceText;
            // Gone, unlike Invisible, also frees the button's space in the layout.
            _BtnMinusHalf.Visibility = _Pm.AreHalfButtonsVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnPlusHalf.Visibility = _Pm.AreHalfButtonsVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnHold.Visibility = _Pm.IsHoldVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnUnhold.Visibility = _Pm.IsUnholdVisible ? ViewStates.Visible : ViewStates.Gone;
            _Modifiers.Visibility = _Pm.AreModifiersVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        private void _Pm_RequestClose()
        {
            Dismiss();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The activity owns the model, so without unsubscribing the model would keep calling
            // into a destroyed dialog.
            _Pm.RequestClose -= _Pm_RequestClose;
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
        }
    }
}
