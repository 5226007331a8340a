/*
 * Edits how a payment is split between cash and internal card, using the order entry's
 * combined-payment model. OnAttach takes the model from the host activity. OnCreateView shows the
 * model's current Cash and Card amounts, and OK writes the parsed amounts back before it calls
 * OkClick. The model closes the dialog through RequestClose, which OnDestroy unsubscribes.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class CombinedWithInternalCardPaymentDialogFragment : DialogFragment
	{
		PmCombinedWithInternalCardPayment _Pm;

		View _BtnOk;
		View _BtnCancel;
		EditText _TxtCash;
		EditText _TxtCard;

		public CombinedWithInternalCardPaymentDialogFragment()
            : base()
        {

        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_combined_with_title_card_payment, container, false);

            _Pm.RequestClose += _Pm_RequestClose;

            // Dialog is null when the fragment is embedded rather than shown as a dialog, so the
            // title is set only when a dialog exists.
            if (Dialog != null)
            {
                Dialog.SetTitle(GetString(Resource.String.overlay_paymentwithtitlecard));
            }

            _TxtCash = view.FindViewById<EditText>(Resource.Id.txtCash);
            _TxtCard = view.FindViewById<EditText>(Resource.Id.txtCard);
            _BtnOk = view.FindViewById<View>(Resource.Id.btnOk);
			_BtnCancel = view.FindViewById<View>(Resource.Id.btnCancel);

			_BtnOk.Click += _BtnOk_Click;
			_BtnCancel.Click += _BtnCancel_Click;

            // ToString here and TryParse on OK both use the current culture, so the decimal
            // separator stays the same in both directions.
            _TxtCash.Text = _Pm.Cash.ToString();
            _TxtCard.Text = _Pm.Card.ToString();

            return view;
        }

		void _BtnCancel_Click(object sender, EventArgs e)
        {
            _Pm.CancelClick();
        }

		void _BtnOk_Click(object sender, EventArgs e)
        {
            // TryParse leaves 0 when the text does not parse, so an entry such as "12x" sets the
            // amount to 0.
            double cash = 0d;
            double.TryParse(_TxtCash.Text, out cash);
            _Pm.Cash = cash;

            double card = 0d;
            double.TryParse(_TxtCard.Text, out card);
            _Pm.Card = card;

            // Both amounts are stored before OkClick, so the model works with the edited values.
            _Pm.OkClick();
        }

		void _Pm_RequestClose()
        {
			Dismiss();
        }

		public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);
            _Pm = (p0 as OrderEntryActivity).GetPresentationModel().CombinedWithInternalCardPayment;
        }

		public override void OnDestroy()
        {
			base.OnDestroy();
			_Pm.RequestClose -= _Pm_RequestClose;
        }

    }
}
