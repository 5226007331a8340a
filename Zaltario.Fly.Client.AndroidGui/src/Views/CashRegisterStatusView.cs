/*
 * Shows the current cash register user's payment totals in an inflated layout and keeps them in
 * step with a PmCashRegisterStatus model. The constructor subscribes to the model's
 * PropertyChanged and ShowSelectUser events, looks up the text views and the user button, then
 * calls UpdateFromModel(null) once to fill them. A tap on the user button goes to the model, and
 * only when the model raises ShowSelectUser does this view open the user selection dialog. Dispose
 * removes the two model handlers, so the model stops calling into this view.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Zaltario.Fly.Client.AndroidGui.Activities;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Views
{

	public class CashRegisterStatusView : IDisposable
	{
		private string TAG;
		private PmCashRegisterStatus _Pm;
		private AppCompatActivity _ParentActivity;
		private View _View = null;
		private TextView _BillsCash = null;
		private TextView _BillsCard = null;
		private TextView _BillsCheck = null;
		private TextView _BillsTotal = null;
		private TextView _BlocksCash = null;
		private TextView _BlocksCard = null;
		private TextView _BlocksCheck = null;
		private TextView _BlocksTotal = null;
		private TextView _Total = null;
		private TextView _RevokedBills = null;
		private TextView _RevokedBlocks = null;
		private TextView _RevokedTotal = null;
		private Button _BtnChooseUser = null;
		public View View => _View;

		public CashRegisterStatusView(AppCompatActivity parentActivity, PmCashRegisterStatus pm)
		{
			TAG = this.GetType().Name;
			_ParentActivity = parentActivity;
			_Pm = pm;
			_Pm.PropertyChanged += _Pm_PropertyChanged;
			_Pm.ShowSelectUser += _Pm_ShowSelectUser;

			// The layout is inflated with a null root, so it is not attached anywhere and its root
			// layout parameters are not resolved; the caller places it through the View property.
			_View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.cash_register_status, null);
			_BtnChooseUser = _View.FindViewById<Button>(Resource.Id.btn_cash_register_current_user);
			_BtnChooseUser.Click += _BtnChooseUser_Click;
			_BillsCash = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_bills_cash);
			_BillsCard = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_bills_card);
			_BillsCheck = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_bills_check);
			_BillsTotal = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_bills_total);
			_BlocksCash = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_blocks_cash);
			_BlocksCard = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_blocks_card);
			_BlocksCheck = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_blocks_check);
			_BlocksTotal = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_blocks_total);
			_Total = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_total);
			_RevokedBills = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_revoked_bills);
			_RevokedBlocks = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_revoked_blocks);
			_RevokedTotal = _View.FindViewById<TextView>(Resource.Id.cash_reg_status_revoked_total);

			// A null property name makes UpdateFromModel treat this as a full refresh and fill
			// every field from the current user.
			UpdateFromModel(null);
		}


		/// <summary>
		/// Only asks the model to show the dialog; the dialog opens when the model raises
		/// ShowSelectUser back to _Pm_ShowSelectUser.
		/// </summary>
		private void _BtnChooseUser_Click(object sender, EventArgs e)
		{
			_Pm.ShowSelectUserDialog();
		}

		private void _Pm_ShowSelectUser()
		{
			CashRegisterSelectUserDialogFragment dialog = new CashRegisterSelectUserDialogFragment();
			dialog.SetStyle(AndroidX.Fragment.App.DialogFragment.StyleNoTitle, 0);
			// The dialog has no title bar and is added through the activity's support fragment
			// manager with an empty tag.
			dialog.Show(_ParentActivity.SupportFragmentManager, "");
		}

		private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			UpdateFromModel(e.PropertyName);
		}

		private void UpdateFromModel(string propertyName)
		{
			// A null or empty name means "everything may have changed"; any other property name
			// except CurrentUser is ignored.
			if (String.IsNullOrEmpty(propertyName) || propertyName == nameof(_Pm.CurrentUser))
			{
				// With no current user the views keep whatever text they showed before.
				if (_Pm.CurrentUser != null)
				{
					// "N2" formats with the current culture, group separators and two decimals, so
					// 1234.5 becomes "1,234.50" under an English culture.
					_BillsCash.Text = _Pm.CurrentUser.Status.Cash.ToString("N2");
					_BillsCard.Text = _Pm.CurrentUser.Status.Card.ToString("N2");
					_BillsCheck.Text = _Pm.CurrentUser.Status.Check.ToString("N2");
					_BillsTotal.Text = _Pm.CurrentUser.Status.Payed.ToString("N2");

					_BlocksCash.Text = _Pm.CurrentUser.Status.CashBlock.ToString("N2");
					_BlocksCard.Text = _Pm.CurrentUser.Status.CardBlock.ToString("N2");
					_BlocksCheck.Text = _Pm.CurrentUser.Status.CheckBlock.ToString("N2");
					_BlocksTotal.Text = _Pm.CurrentUser.Status.PayedBlock.ToString("N2");

					_Total.Text = _Pm.CurrentUser.Status.PayedTotal.ToString("N2");

					_RevokedBills.Text = _Pm.CurrentUser.Status.RevokedPayed.ToString("N2");
					_RevokedBlocks.Text = _Pm.CurrentUser.Status.RevokedBlock.ToString("N2");
					_RevokedTotal.Text = _Pm.CurrentUser.Status.RevokedTotal.ToString("N2");
					_BtnChooseUser.Text = _Pm.CurrentUser.Status.Username;
				}
			}

		}
		public void Dispose()
		{
			_Pm.PropertyChanged -= _Pm_PropertyChanged;
			_Pm.ShowSelectUser -= _Pm_ShowSelectUser;
		}

	}
}
