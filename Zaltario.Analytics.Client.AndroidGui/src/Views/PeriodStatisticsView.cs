/*
 * Builds one tab page: a list of period statistics fed by a PeriodStatisticsListAdapter over the
 * PmPeriodStatistics, with a progress bar shown in its place until the model is loaded. Model
 * changes refresh the adapter once loading ends and re-run UpdateFromModel.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
	public class PeriodStatisticsView
	{		
		private PmPeriodStatistics _Pm;
		private Activity _ParentActivity;
		private View _View;
		private PeriodStatisticsListAdapter _ListAdapter;
		
		public View View
		{
			get { return _View; }
		}
		
		public PeriodStatisticsView (Activity parentActivity, ViewGroup parentView, PmPeriodStatistics pm)
		{
			_ParentActivity = parentActivity;
			
			_View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.period_statistics, parentView, false);
				
			_Pm = pm;
			_Pm.PropertyChanged += this._Pm_PropertyChanged;
			
			ListView listView = (ListView)_View.FindViewById(Resource.Id.PeriodStatisticsList);
			
			_ListAdapter = new PeriodStatisticsListAdapter(_ParentActivity, _Pm);
			listView.Adapter = _ListAdapter;

			UpdateFromModel();
		}
		
		private void UpdateFromModel()
		{
			View progressBar = _View.FindViewById(Resource.Id.PeriodStatisticsListLoaderProgressBar);
			View periodList = _View.FindViewById(Resource.Id.PeriodStatisticsList);

			// Exactly one of the two is shown: the progress bar while loading, the list once
			// IsLoaded is true.
			progressBar.Visibility = _Pm.IsLoaded ? ViewStates.Gone : ViewStates.Visible;
			periodList.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
		}
		
		void _Pm_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The adapter re-reads its data only when LoadState changes into the loaded state;
			// other changes only update visibility.
			if (e.PropertyName == "LoadState" && _Pm.IsLoaded == true)
			{
				_ListAdapter.NotifyDataSetChanged();	
			}
			
			UpdateFromModel();
		}
	}
}
