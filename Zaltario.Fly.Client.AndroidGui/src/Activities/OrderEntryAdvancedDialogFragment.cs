/*
 * Offers two advanced actions on the order entry: resize and joining order groups. Each button
 * calls the matching method on the parent order entry model and then dismisses. The model can also
 * close the dialog through RequestClose.
 */
using Android.Views;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// Advanced menu for the order entry (resize, join order groups), sharing the OrderEntryActions
    /// model with the main actions dialog.
    /// </summary>
    public class OrderEntryAdvancedDialogFragment : DialogFragment
    {
        /// <summary>
        /// Set in OnAttach. The host must be an OrderEntryActivity.
        /// </summary>
        OrderEntryActivity _ParentActivity;
        PmOrderEntryActions _Pm;

        View _BtnResize;
        View _BtnJoinGroups;

        public OrderEntryAdvancedDialogFragment()
            : base()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_order_entry_navigation_advanced, container, false);

            _BtnResize = view.FindViewById<View>(Resource.Id.btnResize);
            _BtnResize.Click += _BtnResize_Click;
            // Joining order groups needs two of them.
            _BtnJoinGroups = view.FindViewById<View>(Resource.Id.btnJoinGroups);
            _BtnJoinGroups.Click += _BtnJoinGroups_Click;
            // Read once when the view is built, so a later change to IsGroupingVisible does not
            // update the button.
            _BtnJoinGroups.Visibility = _Pm.ParentOrderEntry.IsGroupingVisible ? ViewStates.Visible : ViewStates.Gone;

            _Pm.RequestClose += _Pm_RequestClose;

            return view;
        }

        void _BtnResize_Click(object sender, System.EventArgs e)
        {
            // The resize is started before the dialog is dismissed.
            _Pm.ParentOrderEntry.StartResize();
            Dismiss();
        }

        void _BtnJoinGroups_Click(object sender, System.EventArgs e)
        {
            _Pm.ParentOrderEntry.ShowGrouping();
            Dismiss();
        }

        void _Pm_RequestClose()
        {
            Dismiss();
        }

        public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);

            _ParentActivity = p0 as OrderEntryActivity;
            // Sets _Pm, which OnCreateView relies on.
            _Pm = _ParentActivity.GetPresentationModel().OrderEntryActions;
        }
    }
}
