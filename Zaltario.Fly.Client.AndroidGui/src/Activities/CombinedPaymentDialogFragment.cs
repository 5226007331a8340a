/*
 * Dialog for splitting a payment between cash and card, bound to the CombinedPayment model of the
 * host OrderEntryActivity. Typed amounts are parsed into the model's Cash and Card as the text
 * changes, and the add, OK and Cancel buttons call into the model. The model's PropertyChanged
 * events write amounts back into the five fields. OnAttach must supply the model before
 * OnCreateView subscribes to RequestClose and PropertyChanged; OnDestroy removes both, and
 * RequestClose dismisses the dialog.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using System.ComponentModel;
using System;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class CombinedPaymentDialogFragment : DialogFragment
    {
        PmCombinedPayment _Pm;

        View _BtnOk;
        View _BtnCancel;
        EditText _TxtCash;
        EditText _TxtCard;
        TextView _TxtRequiredAmount;
        TextView _TxtPayedAmount;
        TextView _TxtAmountToReturn;

        Button _BtnAddToCash;
        Button _BtnAddToCard;

        public CombinedPaymentDialogFragment()
        {
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Initialize and get variables for Pm and dialog view
            var view = inflater.Inflate(Resource.Layout.PaymentMethodCombinedDialogLayout, container, false);
            // _Pm comes from OnAttach; this RequestClose handler is removed in OnDestroy, and so
            // is PropertyChanged.
            _Pm.RequestClose += _Pm_RequestClose;
            // Dialog is null when the fragment is shown embedded rather than as a dialog, so the
            // title is set only when one exists.
            if (Dialog != null)
                Dialog.SetTitle(GetString(Resource.String.PaymentMethodCombined));

            _TxtCash = view.FindViewById<EditText>(Resource.Id.EditCash);
            _TxtCard = view.FindViewById<EditText>(Resource.Id.EditCard);
            _TxtRequiredAmount = view.FindViewById<TextView>(Resource.Id.TxtRequiredAmount);
            _TxtPayedAmount = view.FindViewById<TextView>(Resource.Id.TxtPayedAmount);
            _TxtAmountToReturn = view.FindViewById<TextView>(Resource.Id.TxtAmountToReturn);

            // Set text handler for auto adding to cash / cards

            _TxtCard.AfterTextChanged += _TxtCard_AfterTextChanged;
            _TxtCash.AfterTextChanged += _TxtCash_AfterTextChanged;
            // Cash is parsed on TextChanged and card on AfterTextChanged, so each edit of either
            // box updates the model.
            _TxtCash.TextChanged += _TxtCash_TextChanged;



            _BtnAddToCash = view.FindViewById<Button>(Resource.Id.BtnAddToCash);
            _BtnAddToCard = view.FindViewById<Button>(Resource.Id.BtnAddToCard);
            _BtnOk = view.FindViewById<View>(Resource.Id.BtnOk);
            _BtnCancel = view.FindViewById<View>(Resource.Id.BtnBack);
            _BtnAddToCard.Click += _BtnAddToCard_Click;
            _BtnAddToCash.Click += _BtnAddToCash_Click;
            _BtnOk.Click += _BtnOk_Click;
            _BtnCancel.Click += _BtnCancel_Click;

            // Get data from PM, and initialize PM property changed event
            _TxtCash.Text = _Pm.Cash.ToString("#,0.00");
            _TxtCard.Text = _Pm.Card.ToString("#,0.00");
            _TxtRequiredAmount.Text = _Pm.RequiredAmount.ToString("#,0.00");
            _TxtPayedAmount.Text = _Pm.PayedAmount.ToString("#,0.00");
            _TxtAmountToReturn.Text = _Pm.AmountToReturn.ToString("#,0.00");

            // Subscribed only after the initial fill. Setting the texts above already runs the
            // text handlers, which parse e.g. "1,234.50" back into Cash, and any PropertyChanged
            // those writes raise does not reach this view.
            _Pm.PropertyChanged += _Pm_PropertyChanged;

            return view;
        }
        void _TxtCash_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text that does not parse, such as "" or "12a", gives 0 because TryParse sets its
            // output to zero on failure. Group separators as in "1,234.50" are accepted, and
            // separators follow the current culture.
            decimal cash = 0;
            decimal.TryParse(_TxtCash.Text, out cash);
            _Pm.Cash = cash;
        }
        private void _TxtCash_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
        }
        private void _TxtCard_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // Same parsing as for cash; e.g. "300" sets Card to 300.
            decimal card = 0;
            decimal.TryParse(_TxtCard.Text, out card);
            _Pm.Card = card;
        }

        private void _BtnAddToCard_Click(object sender, EventArgs e)
        {
            _Pm.AddToCard();
        }

        private void _BtnAddToCash_Click(object sender, EventArgs e)
        {
            _Pm.AddToCash();
        }

        private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mirrors model changes into the view; property names not listed here are ignored.
            switch (e.PropertyName)
            {
                case nameof(_Pm.Cash):
                    // Cash and Card are written unformatted, unlike the other amounts, and the
                    // cursor is moved to the end so typing goes on after the new value. Writing
                    // Text raises the text handlers again, which parse the value back into the
                    // model.
                    _TxtCash.Text = _Pm.Cash.ToString();
                    _TxtCash.SetSelection(_TxtCash.Text.Length);
                    break;
                case nameof(_Pm.Card):
                    _TxtCard.Text = _Pm.Card.ToString();
                    _TxtCard.SetSelection(_TxtCard.Text.Length);
                    break;
                case nameof(_Pm.RequiredAmount):
                    // Read-only amounts keep the "#,0.00" format, e.g. 1234.5 shows as "1,234.50"
                    // where the culture groups with commas and uses a decimal point.
                    _TxtRequiredAmount.Text = _Pm.RequiredAmount.ToString("#,0.00");
                    break;
                case nameof(_Pm.PayedAmount):
                    _TxtPayedAmount.Text = _Pm.PayedAmount.ToString("#,0.00");
                    break;
                case nameof(_Pm.AmountToReturn):
                    _TxtAmountToReturn.Text = _Pm.AmountToReturn.ToString("#,0.00");
                    break;
            }
        }

        private void _BtnCancel_Click(object sender, EventArgs e)
        {
            _Pm.CancelClick();
        }

        private void _BtnOk_Click(object sender, EventArgs e)
        {
            _Pm.OkClick();
        }
        void _Pm_RequestClose()
        {
            Dismiss();
        }

        public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);
            // The host must be an OrderEntryActivity; with any other activity the as-cast yields
            // null and this line throws.
            _Pm = (p0 as OrderEntryActivity).GetPresentationModel().CombinedPayment;
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            _Pm.RequestClose -= _Pm_RequestClose;
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
        }
    }
}
