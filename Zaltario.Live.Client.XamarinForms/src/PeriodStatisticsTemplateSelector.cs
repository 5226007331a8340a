using System;
using Xamarin.Forms;

using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    /// <summary>
    /// GuestCount entries get their own template, and every other statistics item shares one.
    /// Items that are not PmPeriodStatisticsItem get no template.
    /// </summary>
    public class PeriodStatisticsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PeriodStatisticsItem { get; set; }
        public DataTemplate PeriodStatisticsGuestsCount { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is PmPeriodStatisticsItem)
            {
                if ((item as PmPeriodStatisticsItem).Type == PeriodStatisticsType.GuestCount)
                {
                    return PeriodStatisticsGuestsCount;
                }
                else
                {
                    return PeriodStatisticsItem;
                }
            }
            return null;
        }
    }

}
