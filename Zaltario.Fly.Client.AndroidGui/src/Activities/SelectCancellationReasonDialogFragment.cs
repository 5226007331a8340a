/*
 * Collects a reason for cancelling, from a list fed by the PmSelectCancellationReason model of the
 * hosting OrderEntryActivity and from a free-text field. OK copies the typed text into the model
 * and then calls OkClick. Cancel calls CancelClick. The model closes the dialog by raising
 * RequestClose. OnAttach supplies the model before OnCreateView uses it, and OnDestroy removes the
 * close subscription.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using Zaltario.Fly.Client.AndroidGui.Views;
using System;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class SelectCancellationReasonDialogFragment : DialogFragment
    {
        PmSelectCancellationReason _Pm;
        private ListView _CancellationReasons;
        private EditText _TxtCancellationReason;
        private LayoutInflater _LayoutInflater;

        public SelectCancellationReasonDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.select_cancellation_reason_pos_fragment, container, false);

            _LayoutInflater = inflater;

            this._Pm.RequestClose += this._Pm_RequestClose;

            // Dialog is null when the fragment is not shown as a dialog, so the title is only set
            // in dialog mode.
            if (Dialog != null)
            {
                Dialog.SetTitle(GetString(Resource.String.cancellationReason));
            }

            _CancellationReasons = view.FindViewById<ListView>(Resource.Id.listBoxCancelReasons);
            _CancellationReasons.Adapter = new SelectCancellationReasonsAdapter(inflater, _Pm, _CancellationReasons);
            _CancellationReasons.TextFilterEnabled = true;

            _TxtCancellationReason = view.FindViewById<EditText>(Resource.Id.txtCancellationReason);

            view.FindViewById<Button>(Resource.Id.btnOK).Click += (s, e) =>
            {
                // The text is assigned before OkClick so that the model acts on what is in the
                // field at the moment of the click. An empty field passes an empty string.
                this._Pm.CancellationReason = _TxtCancellationReason.Text;
                this._Pm.OkClick();
            };

            // Cancel neither touches the reason text nor dismisses the dialog directly; the model
            // decides whether to close.
            view.FindViewById<Button>(Resource.Id.btnCancel).Click += (s, e) => { this._Pm.CancelClick(); };

            return view;
        }

        private void _Pm_RequestClose()
        {
            this.Dismiss();
        }

        public override void OnAttach(Activity p0)
        {
            base.OnAttach(p0);
            this._Pm = (p0 as OrderEntryActivity).GetPresentationModel().SelectCancellationReason;

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            this._Pm.RequestClose -= this._Pm_RequestClose;
        }

    }
}
