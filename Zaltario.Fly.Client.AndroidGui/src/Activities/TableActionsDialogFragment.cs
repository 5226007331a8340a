/*
 * Shows the table actions dialog for RegionsActivity; its one action, transferring charges, is
 * forwarded to the TableActions of the active region model. OnAttach looks up that model only when
 * the activity's ActiveRegion is a PmRegion. Every later use of _Pm is guarded, so without a
 * PmRegion the button does nothing and there is no close subscription to add or remove. When
 * present, the model closes the dialog by raising RequestClose.
 */
using static Zaltario.Fly.Client.UI.PresentationModels.PmRegion;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class TableActionsDialogFragment : DialogFragment
    {
        RegionsActivity _ParentActivity;
        PmTableActions _Pm;
        private View _BtnTransferCharges;

        public TableActionsDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.tableactions_pos_fragment, container, false);

            _BtnTransferCharges = view.FindViewById<View>(Resource.Id.btnTransferCharges);

            // The ?. turns the click into a no-op when no PmRegion was found.
            _BtnTransferCharges.Click += (s, e) => { this._Pm?.TransferChargesClick(); };

            // _Pm stays null when the active region is not a PmRegion.
            if (_Pm != null)
            {
                _Pm.RequestClose += _Pm_RequestClose;
            }

            return view;
        }

        private void _Pm_RequestClose()
        {
            this.Dismiss();
        }

        public override void OnAttach(Activity p0)
        {
            base.OnAttach(p0);
            this._ParentActivity = p0 as RegionsActivity; ;
            // ActiveRegion is typed as PmAsyncLoaderAppBase, and only the PmRegion subtype
            // provides TableActions.
            PmAsyncLoaderAppBase pmActiveApp = _ParentActivity.GetPresentationModel().ActiveRegion;

            if (pmActiveApp != null && pmActiveApp is PmRegion)
            {
                this._Pm = (pmActiveApp as PmRegion).TableActions;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // This guard mirrors the one in OnCreateView, so a handler is removed only when one
            // could have been added.
            if (_Pm != null)
            {
                _Pm.RequestClose -= _Pm_RequestClose;
            }
        }

    }
}
