/*
 * Shows an empty region with a quick-order image and text, and a progress view driven by a
 * PmRegionEmpty model. Clicks on either the image or the text call the model's QuickOrderClick.
 * Every PropertyChanged event, whatever its property name, re-reads IsProgressVisible. Dispose
 * detaches from the model and from both click sources.
 */
using System;
using AndroidX.AppCompat.App;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Views
{

	public class RegionEmptyView : IRegionView, IDisposable
	{
		private PmRegionEmpty _Pm;
		private AppCompatActivity _ParentActivity;
		private Android.Views.View _View = null;
		private Android.Views.View _BtnQuickOrderImg = null;
		private Android.Views.View _BtnQuickOrderTextView = null;
		private Android.Views.View _Progress = null;

		public Android.Views.View View => _View;

		public RegionEmptyView(AppCompatActivity parentActivity, Android.Views.ViewGroup parentView, PmRegionEmpty pm)
		{
			_ParentActivity = parentActivity;
			// The parent view supplies layout parameters only; attachToRoot is false, so the
			// caller adds View to the hierarchy.
			_View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.part_region_empty, parentView, false);

			_Pm = pm;
			_Pm.PropertyChanged += _Pm_PropertyChanged;

			_BtnQuickOrderImg = _View.FindViewById(Resource.Id.btn_quick_order_img);
			_BtnQuickOrderImg.Click += _BtnQuickOrderImg_Click;
			_BtnQuickOrderTextView = _View.FindViewById(Resource.Id.btn_quick_order_text);
			_BtnQuickOrderTextView.Click += _BtnQuickOrderTextView_Click;
			_Progress = _View.FindViewById(Resource.Id.progress_quick_order);

			UpdateFromModel(null);
		}

		private void _BtnQuickOrderTextView_Click(object sender, EventArgs e)
		{
			_Pm.QuickOrderClick();
		}

		private void _BtnQuickOrderImg_Click(object sender, EventArgs e)
		{
			_Pm.QuickOrderClick();
		}

		private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			UpdateFromModel(e.PropertyName);
		}

		private void UpdateFromModel(string propertyName)
		{
			// Gone rather than Invisible, so the hidden progress view takes up no space in the
			// layout.
			_Progress.Visibility = _Pm.IsProgressVisible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
		}

		public void Dispose()
		{
			_Pm.PropertyChanged -= _Pm_PropertyChanged;
			// The null checks let Dispose run even if a view id was not found in the layout.
			if(_BtnQuickOrderImg != null)
			{
				_BtnQuickOrderImg.Click -= _BtnQuickOrderImg_Click;
			}
			if(_BtnQuickOrderTextView != null)
			{
				_BtnQuickOrderTextView.Click -= _BtnQuickOrderTextView_Click;
			}
		}
	}
}
