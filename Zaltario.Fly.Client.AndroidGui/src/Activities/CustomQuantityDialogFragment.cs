/*
 * A dialog for typing a custom quantity, bound to the quantity model of the order item being
 * edited in the host order entry screen. OnAttach fetches that model before OnCreateView runs,
 * which is why OnCreateView can subscribe to it straight away. The OK button and the keyboard Done
 * key send the typed text to the model. The model answers by raising OkClicked or RequestClose,
 * and either one dismisses the dialog. Any model property change rewrites the text field, and
 * OnDestroy detaches all three model handlers.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using MobileFramework.AndroidGUI;
using System.ComponentModel;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
	public class CustomQuantityDialogFragment : DialogFragment
	{
		private OrderEntryActivity _ParentActivity;
		private PmEditOrderItem.PmCustomQuantity _Pm;
		private EditText _EditCustomQuantity;

		public CustomQuantityDialogFragment()
		{
		}


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{

			View view = inflater.Inflate(Resource.Layout.a_custom_quantity, container, false);
			_Pm.RequestClose += _Pm_RequestClose;
			_Pm.OkClicked += _Pm_OkClicked;


			var btnOk = view.FindViewById<Button>(Resource.Id.btn_ok_qty);


			var btnCancel = view.FindViewById<Button>(Resource.Id.btn_cancel_qty);


			if (Dialog is not null)
			{
				// Keeps the soft keyboard shown while the dialog is open so the quantity can be
				// typed at once.
				Dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
			}

			_EditCustomQuantity = view.FindViewById<EditText>(Resource.Id.edit_qty_pick);

			_EditCustomQuantity.EditorAction += _EditCustomQuantity_EditorAction;
			btnOk.Click += (s, e) => OkClick();
			btnCancel.Click += (s, e) => _Pm.CancelClick();

			_Pm.PropertyChanged += _Pm_PropertyChanged;

			// Fills the field with the model's current quantity before the view is returned.
			UpdateFromModel();
			return view;
		}

		private void _EditCustomQuantity_EditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			// Only the Done action submits; other editor actions are ignored.
			if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
				OkClick();
		}

		private void OkClick()
		{
			_Pm.OkClick(_EditCustomQuantity.Text);
		}

		private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateFromModel();
		}

		private void UpdateFromModel()
		{
			// Replaces whatever the user has typed with the model's value on every property
			// change, whichever property changed.
			_EditCustomQuantity.Text = _Pm.CustomQuantity.ToString();
		}

		private void _Pm_RequestClose()
		{
			Dismiss();
		}

		private void _Pm_OkClicked()
		{
			Dismiss();
		}

		public override void OnAttach(Android.App.Activity p0)
		{
			base.OnAttach(p0);
			_ParentActivity = p0 as OrderEntryActivity;
			// The host must be an OrderEntryActivity; any other host leaves _ParentActivity null
			// and this line throws.
			_Pm = _ParentActivity.GetPresentationModel().EditOrderItem.PmQuantity;
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			_Pm.PropertyChanged -= _Pm_PropertyChanged;
			_Pm.RequestClose -= _Pm_RequestClose;
			_Pm.OkClicked -= _Pm_OkClicked;
			_EditCustomQuantity.Dispose();
		}

	}
}
