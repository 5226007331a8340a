/*
 * Shows a PmTotalTurnoverTimeChart model in a list page. A converter turns a numeric value into a
 * proportional star width for a grid column. A selector gives Regular rows one template and every
 * other ItemType the total template.
 */
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public partial class TotalTurnoverTimeChartPage : BasePage
    {
        private PmTotalTurnoverTimeChart _Pm;

        public TotalTurnoverTimeChartPage(PmTotalTurnoverTimeChart pm)
            : base(pm)
        {
            this.SetNavigationBackButtonAndDefaults();	
            _Pm = pm;
            this.BindingContext = _Pm;

            this.InitializeComponent();
            listView.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; }; //set NULL to avoid item highlight

            
        }

    }

	public class TotalTurnoverTimeChartPercentConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// value must be null or a boxed double; null counts as 0, and a boxed value of another
			// type, such as int, makes the cast throw.
			double doubleValue = value != null ? (double)value : 0;
			// Star widths share space in proportion, so next to a 75* column a value of 25 takes a
			// quarter of the width; 0 becomes 0.1 so the column keeps a thin nonzero share.
			return new GridLength(doubleValue == 0 ? 0.1 : doubleValue, GridUnitType.Star);
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			// Only one-way conversion is supported; a binding that writes back would throw here.
			throw new NotImplementedException();
		}
	}

	public class TotalTurnoverTimeChartTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TotalTurnoverTimeChartItem { get; set; }
        public DataTemplate TotalTurnoverTimeChartTotal { get; set; }

        public TotalTurnoverTimeChartTemplateSelector()
        {
		}

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var itemType = item as PmTotalTurnoverTimeChartItem;
            if (itemType != null)
            {
                switch (itemType.ItemType)
                {
                    case PmTotalTurnoverTimeChartItemType.Regular:
                        return this.TotalTurnoverTimeChartItem;
                    // Unlike the other selectors, any ItemType besides Regular gets the total
                    // template, not null.
                    default:
						return this.TotalTurnoverTimeChartTotal;
                }
            }

            return null;
        }

    }


}
