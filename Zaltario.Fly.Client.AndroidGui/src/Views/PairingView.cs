/*
 * Builds the pairing screen from an inflated layout and forwards its button and popup-menu actions
 * to the PmPairing model. A non-cancelable, indeterminate progress dialog mirrors the model's
 * IsProgressVisible; it is rechecked once at construction and on every PropertyChanged. Dispose
 * unsubscribes from the model and dismisses the dialog, while Close only forwards to the model.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Zaltario.Fly.Client.UI.PresentationModels;
using Java.Util;
using System;
using System.ComponentModel;
using Android.Views;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class PairingView : IDisposable
	{
		public delegate void ShowMenuRequestedHandler();

		private PmPairing _Pm;

		private Activity _ParentActivity;
		private ProgressDialog _ProgressDialog;
		private View _View;
		private View _BtnMenu;

		public View View
		{
			get
			{
				return _View;
			}
		}

		public PairingView(Activity parentActivity, ViewGroup parentView, PmPairing pm)
		{
			_ParentActivity = parentActivity;
			_Pm = pm;
			_Pm.PropertyChanged += _Pm_PropertyChanged;

			_View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.container_pairing, parentView, false);
			
			// SetCancelable(false) keeps users from dismissing the dialog while progress is shown;
			// only UpdateFromModel or Dispose close it.
			_ProgressDialog = new ProgressDialog(_ParentActivity);
			_ProgressDialog.Indeterminate = true;
			_ProgressDialog.SetCancelable(false);

			using (var btnPairWithServer = _View.FindViewById<View>(Resource.Id.btn_pairWithServer))
			{
				btnPairWithServer.Click += (object s, EventArgs a) =>
				{
					_Pm.StartPairingClick();
				};
			}
			_BtnMenu = _View.FindViewById<View>(Resource.Id.btn_menu);
			_BtnMenu.Click += Btn_Click;
			UpdateFromModel();
		}

		private void Btn_Click(object sender, EventArgs e)
		{
			// A fresh popup is built on each menu-button press, anchored to that button.
			var popup = new PopupMenu(_ParentActivity, _BtnMenu);
			popup.MenuItemClick += Popup_MenuItemClick;

			popup.MenuInflater.Inflate(Resource.Menu.main_menu, popup.Menu);
			popup.Show();
		}

		private void Popup_MenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
		{
			// Items other than the two handled ids are ignored.
			switch (e.Item.ItemId)
			{
				case Resource.Id.pairMenu_enterCode:
					_Pm.EnterCodeClick();
					break;
				case Resource.Id.mainMenu_sendLog:
					_Pm.SendLogClick();
					break;
			}
		}

		private void UpdateFromModel()
		{
			// Runs for any property change, so while progress stays visible Show is called again
			// each time; Hide is called only if the dialog is showing.
			if (_Pm.IsProgressVisible)
			{
				_ProgressDialog.SetMessage("");
				_ProgressDialog.Show();
			}
			else if (_ProgressDialog.IsShowing)
			{
				_ProgressDialog.Hide();
			}
		}

		private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateFromModel();
		}

		public void Dispose()
		{
			_Pm.PropertyChanged -= _Pm_PropertyChanged;
			// Dismiss comes before Dispose so the dialog window is removed before its wrapper is
			// released.
			_ProgressDialog.Dismiss();
			_ProgressDialog.Dispose();
		}

		public void Close()
		{
			_Pm.Close();
		}
	}
}
