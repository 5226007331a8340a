/*
 * Asks for a name for a new free folio and, optionally, a takeaway flag. Before the view is built,
 * the caller sets DialogTitle, FolioName and Takeaway and calls SetTakeawayVisible. OK copies the
 * text box and checkbox back into FolioName and Takeaway, raises OkClicked and dismisses. Cancel
 * raises CancelClicked and dismisses without copying anything.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.Fragment.App;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class NewFreeFolioDialogFragment : DialogFragment
    {
        /// <summary>
        /// Read only in OnCreateView, so SetTakeawayVisible has an effect only if it is called
        /// before the view is created.
        /// </summary>
        bool _TakeawayVisible;
        public string DialogTitle { get; set; }

        public string FolioName { get; set; }

        public bool Takeaway { get; set; }

        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;

        EditText _EditFolioName;
        CheckBox _ChkTakeaway;
        public NewFreeFolioDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_new_folio_dialog, container, false);

            if (Dialog != null)
            {
                // Keeps the soft keyboard open for typing the name, when the fragment is shown as
                // a dialog.
                Dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
            }

            // Set dialog Title
            TextView txtTitle = view.FindViewById<TextView>(Resource.Id.txtDialogTitle);
            txtTitle.Text = DialogTitle;

            _EditFolioName = view.FindViewById<EditText>(Resource.Id.txtFolioName);
            _EditFolioName.EditorAction += _EditNumber_EditorAction;
            _EditFolioName.Text = FolioName;
            _ChkTakeaway = view.FindViewById<CheckBox>(Resource.Id.chkTakeaway);
            // The checkbox takes the caller's Takeaway value even when hidden, and OK copies that
            // value back unchanged.
            _ChkTakeaway.Checked = Takeaway;

            if (_ChkTakeaway != null)
            {
                // Gone hides the checkbox without leaving a gap in the layout.
                _ChkTakeaway.Visibility = (_TakeawayVisible) ? ViewStates.Visible : ViewStates.Gone;
            }

            // Setup OK button
            Button btnOk = view.FindViewById<Button>(Resource.Id.btnOk);
            btnOk.Click += btnOk_Click;

            // Setup Cancel button
            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            btnCancel.Click += (s, e) => { if (CancelClicked != null) { CancelClicked(this, EventArgs.Empty); } Dismiss(); };

            return view;
        }

        public void SetTakeawayVisible(bool isVisible)
        {
            _TakeawayVisible = isVisible;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Copied before OkClicked is raised, so handlers read the entered name and flag.
            FolioName = _EditFolioName.Text;
            Takeaway = _ChkTakeaway.Checked;

            if (OkClicked != null)
            {
                OkClicked(this, EventArgs.Empty);
            }

            Dismiss();
        }

        /// <summary>
        /// The keyboard's Done key in the name box submits the dialog like OK.
        /// </summary>
        void _EditNumber_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                btnOk_Click(null, null);
            }
        }
    }
}
