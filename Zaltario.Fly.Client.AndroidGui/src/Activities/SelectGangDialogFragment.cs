/*
 * Lets the user choose a gang from a list and confirm it through the PmSelectGang model of the
 * hosting OrderEntryActivity. OK passes the list's current selection index to OkClick, and Cancel
 * calls CancelClick. The model closes the dialog by raising RequestClose. OnAttach must supply the
 * model before OnCreateView, and OnDestroy releases the list wrapper and the close subscription.
 */
using Android.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zaltario.Fly.Client.AndroidGui.Views;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class SelectGangDialogFragment : DialogFragment
    {
        PmSelectGang _Pm;
        private ListView _Gangs;
        private LayoutInflater _LayoutInflater;

        public SelectGangDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.selectgang_pos_fragment, container, false);

            _LayoutInflater = inflater;

            this._Pm.RequestClose += this._Pm_RequestClose;

            _Gangs = view.FindViewById<ListView>(Resource.Id.listGangs);
            _Gangs.Adapter = new SelectGangsAdapter(_Gangs, _LayoutInflater, _Pm);
            
            view.FindViewById<Button>(Resource.Id.btnOK).Click += (s, e) =>
            {
                // The index is read at click time. When the ListView has no selection,
                // SelectedItemPosition is AdapterView.InvalidPosition (-1), and that value reaches
                // OkClick unchanged.
                this._Pm.OkClick(_Gangs.SelectedItemPosition);
            };

            view.FindViewById<Button>(Resource.Id.btnCancel).Click += (s, e) => {
                this._Pm.CancelClick();         
            };

            return view;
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
            this._Pm = (p0 as OrderEntryActivity).GetPresentationModel().SelectGang;

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _Gangs.Dispose();
            this._Pm.RequestClose -= this._Pm_RequestClose;
        }

    }
}
