using System;
using System.ComponentModel;
using Android.App;
using Android.Views;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
	/// <summary>
	/// Wraps the pairing layout, whose button scans the venue's pairing code, and shows a
	/// non-cancelable spinner while the presentation model pairs. Code entry and log sending are in
	/// the pairing screen's menu.
	/// </summary>
	public class PairingView : IDisposable
	{
		private PmPairing _Pm;

		private Activity _ParentActivity;
		private ProgressDialog _ProgressDialog;
		private View _View;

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

			_ProgressDialog = new ProgressDialog(_ParentActivity);
			_ProgressDialog.Indeterminate = true;
			_ProgressDialog.SetCancelable(false);

			_View.FindViewById<View>(Resource.Id.btn_pairWithServer).Click += (object s, EventArgs a) =>
			{
				_Pm.StartPairingClick();
			};
			UpdateFromModel();
		}

		private void UpdateFromModel()
		{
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
			// Detaches from the model so later property changes no longer touch the dialog.
			_Pm.PropertyChanged -= _Pm_PropertyChanged;
		}
	}
}
