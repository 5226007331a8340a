/*
 * Builds one chart tab page: a list without dividers, fed by TotalTurnoverTimeChartListAdapter
 * over the model's Items and followed by a footer with the model's TotalText. A progress bar takes
 * the list's place until loading ends. Model changes refresh the adapter once loaded and re-run
 * UpdateFromModel.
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
	public class TotalTurnoverTimeChartView
	{
		private PmTotalTurnoverTimeChart _Pm;
		private Activity _ParentActivity;
		private View _View;
		private TotalTurnoverTimeChartListAdapter _ListAdapter;
		
		public View View
		{
			get { return _View; }
		}
		
		public TotalTurnoverTimeChartView (Activity parentActivity, ViewGroup parentView, PmTotalTurnoverTimeChart pm)
		{
			_ParentActivity = parentActivity;
			
			_View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.total_turnover_time_chart, parentView, false);
				
			_Pm = pm;
			_Pm.PropertyChanged += this._Pm_PropertyChanged;
			
			ListView listView = (ListView)_View.FindViewById(Resource.Id.PeriodStatisticsList);
			
			// sum footer
			View sumFooter = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.total_turnover_time_chart_sum_footer, null, false);
			// The footer is added before the adapter is set, which older Android versions require
			// for ListView footers; having been inflated with no parent, it gets no parent layout
			// params.
			listView.AddFooterView(sumFooter);
			
			// Both divider settings are cleared so rows sit directly against each other.
			listView.Divider = null;
			listView.DividerHeight = 0;
			
			_ListAdapter = new TotalTurnoverTimeChartListAdapter(_ParentActivity, _Pm.Items, _Pm);
			listView.Adapter = _ListAdapter;

			UpdateFromModel();
		}
		
		private void UpdateFromModel()
		{
			TextView sumLabel = (TextView)_View.FindViewById(Resource.Id.total_turnover_time_chart_sum_label);
			View progressBar = _View.FindViewById(Resource.Id.PeriodStatisticsListLoaderProgressBar);
			View periodList = _View.FindViewById(Resource.Id.PeriodStatisticsList);

			// The sum text is refreshed on every model change, loaded or not.
			sumLabel.Text = _Pm.TotalText;
			progressBar.Visibility = _Pm.IsLoaded ? ViewStates.Gone : ViewStates.Visible;
			periodList.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
		}
		
		void _Pm_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only the change into the loaded LoadState makes the adapter re-read Items; other
			// changes just update the sum and visibility.
			if (e.PropertyName == "LoadState" && _Pm.IsLoaded == true)
			{
				_ListAdapter.NotifyDataSetChanged();	
			}
			
			UpdateFromModel();
		}
	}
}
