using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// The payment types the user may charge the order with, one button each; a tap issues the
    /// receipt (or opens the type's own dialog). The interim bill button shows while the table has none.
    /// </summary>
    public class IssueReceiptDialogFragment : DialogFragment
    {
        private PmIssueReceipt _Pm;

        public IssueReceiptDialogFragment()
        {
        }

        public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);
            _Pm = (p0 as OrderEntryActivity).GetPresentationModel().IssueReceipt;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_issue_receipt, container, false);

            // The model indexes the list of its last GetAvailablePaymentTypes call, so the grid
            // shows that same list.
            var paymentTypes = view.FindViewById<GridView>(Resource.Id.gridPaymentTypes);
            paymentTypes.Adapter = new IssueReceiptGridAdapter(inflater, _Pm.GetAvailablePaymentTypes());
            paymentTypes.ItemClick += (s, e) => _Pm.ItemClick(e.Position);

            var btnTableBalance = view.FindViewById(Resource.Id.btnTableBalance);
            btnTableBalance.Visibility = _Pm.TableBalanceVisible ? ViewStates.Visible : ViewStates.Gone;
            btnTableBalance.Click += (s, e) => { _Pm.TableBalanceClick(); Dismiss(); };
            view.FindViewById(Resource.Id.btnIssueReceiptCancel).Click += (s, e) => _Pm.CancelClick();

            _Pm.RequestClose += _Pm_RequestClose;
            return view;
        }

        private void _Pm_RequestClose()
        {
            Dismiss();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _Pm.RequestClose -= _Pm_RequestClose;
        }
    }
}
