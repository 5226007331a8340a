/*
 * Binds the period statistics page to its presentation model and keeps list rows from staying
 * selected.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Zaltario.Live.Client.XamarinForms.UI;
using Zaltario.Live.Client.XamarinForms.Xaml.PeriodStatistics.Resx;

namespace Zaltario.Live.Client {
	public partial class PeriodStatisticsPage : BasePage
	{
		private PmPeriodStatistics _Pm = null;

        public PeriodStatisticsPage (PmPeriodStatistics pm) : base(pm)
		{
            Utils.SetNavigationBackButtonAndDefaults(this);

			_Pm = pm;
			BindingContext = _Pm; 
			InitializeComponent ();

            // Clearing the selection right away removes the highlight, and tapping the same row
            // again raises ItemSelected again.
            listView.ItemSelected += (sender, e) =>
            {
                listView.SelectedItem = null;
            };


		}
	}
}
