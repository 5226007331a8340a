/*
 * Offers two ways to identify the card for an internal card payment, scanning a card or picking
 * from a list, and passes each choice to the PmInternalCardPayment model of the hosting
 * OrderEntryActivity. The fragment keeps no state of its own. The model decides what happens next
 * and closes the dialog by raising RequestClose. OnAttach must supply the model before
 * OnCreateView wires the handlers, and OnDestroy removes the close subscription.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using System;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class InternalCardPaymentDialogFragment : DialogFragment
    {
        PmInternalCardPayment _Pm;
        private View _BtnScanCard;
        private View _BtnSelectFromList;

        public InternalCardPaymentDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.internal_cardpayment_pos_fragment, container, false);

            this._Pm.RequestClose += this._Pm_RequestClose;

            // Dialog is null when the fragment is not shown as a dialog, so the title is only set
            // in dialog mode.
            if (Dialog != null)
            {
                Dialog.SetTitle(GetString(Resource.String.selectVipGuest));
            }

            _BtnScanCard = view.FindViewById<View>(Resource.Id.btnScanCard);
            _BtnSelectFromList = view.FindViewById<View>(Resource.Id.btnSelectFromList);

            // Both buttons only forward to the model and do no work in the fragment.
            _BtnScanCard.Click += _BtnScanCard_Click;
            _BtnSelectFromList.Click += _BtnSelectFromList_Click;

            return view;
        }

        private void _BtnSelectFromList_Click(object sender, EventArgs e)
        {
            _Pm.SelectFromListClick();
        }

        private void _BtnScanCard_Click(object sender, EventArgs e)
        {
            _Pm.ScanCardClick();
        }

        private void _Pm_RequestClose()
        {
            this.Dismiss();
        }

        public override void OnAttach(Activity p0)
        {
            base.OnAttach(p0);
            // The cast assumes an OrderEntryActivity host. Any other host makes this line throw a
            // NullReferenceException.
            this._Pm = (p0 as OrderEntryActivity).GetPresentationModel().InternalCardPayment;

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            this._Pm.RequestClose -= this._Pm_RequestClose;
        }

    }
}
