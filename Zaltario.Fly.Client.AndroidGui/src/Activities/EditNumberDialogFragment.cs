/*
 * Asks for a number in a dialog with a title, an edit box and OK/Cancel. The caller sets
 * DialogTitle and Value before showing it and reads Value in its OkClicked handler. Cancel raises
 * CancelClicked and leaves Value as it was. Both paths dismiss the dialog.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.Fragment.App;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class EditNumberDialogFragment : DialogFragment
    {
        public string DialogTitle { get; set; }

        /// <summary>
        /// Nullable: a null Value shows as an empty box.
        /// </summary>
        public double? Value { get; set; }

        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;

        EditText _EditNumber;

        public EditNumberDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_edit_number_dialog, container, false);

            if (Dialog != null)
            {
                // Keeps the soft keyboard open while the dialog shows. This is skipped when there
                // is no Dialog, as when the fragment is embedded.
                Dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
            }

            // Set dialog Title
            TextView txtTitle = view.FindViewById<TextView>(Resource.Id.txtDialogTitle);
            txtTitle.Text = DialogTitle;

            _EditNumber = view.FindViewById<EditText>(Resource.Id.txtNumber);
            _EditNumber.EditorAction += _EditNumber_EditorAction;
            _EditNumber.Text = Value.ToString();

            // Setup OK button
            Button btnOk = view.FindViewById<Button>(Resource.Id.btnOk);
            btnOk.Click += btnOk_Click;

            // Setup Cancel button
            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            btnCancel.Click += (s, e) => { if (CancelClicked != null) { CancelClicked(this, EventArgs.Empty); } Dismiss(); };

            return view;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Value is updated before OkClicked fires, so handlers read the new number. The
            // cleanup helper's result is cast to double.
            Value = (double)Zaltario.Fly.Client.Utils.CleanUpClientEntry(_EditNumber.Text);
            if (OkClicked != null)
            {
                OkClicked(this, EventArgs.Empty);
            }

            Dismiss();
        }

        void _EditNumber_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // The keyboard's Done key acts like OK. Other editor actions are ignored.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                btnOk_Click(null, null);
            }
        }
    }
}
