/*
 * Turns a period statistics type bound from XAML into its localized label in the user's selected
 * language. Convert passes null and empty-text values through untouched and hands everything else
 * to the private mapping method. That method sets the culture on the shared generated resource
 * class before reading the property for the type.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

using Zaltario.Live.Client.XamarinForms.UI;
using Zaltario.Live.Client.XamarinForms.Xaml.PeriodStatistics.Resx;

namespace Zaltario.Live.Client
{
    public class PeriodStatisticsStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and values whose text is empty are returned as they are, so the label shows no
            // translated text.
            if (value != null)
            {
                if (!String.IsNullOrEmpty(value.ToString()))
                {
                    // The unbox requires the bound value to be a boxed PeriodStatisticsType (or an
                    // unboxing-compatible value).
                    PeriodStatisticsType type = (PeriodStatisticsType)value;
                    return ConvertPeriodStatisticsTypeToString(type);
                }
                else
                {
                    return value;
                }
            }
            else
            {
                return value;
            }
        }

        private String ConvertPeriodStatisticsTypeToString(PeriodStatisticsType type)
        {
            String temp = String.Empty;
            // This sets the static Culture of the generated resource class. That class is shared,
            // so every later lookup through it uses this culture until it is set again.
            PeriodStatisticsResources.Culture = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());
            switch (type)
            {
                case PeriodStatisticsType.TopItemByAmount:
                    temp = PeriodStatisticsResources.PeriodStatistics_TopItemByAmount;
                    break;
                case PeriodStatisticsType.TopItemByQuantity:
                    temp = PeriodStatisticsResources.PeriodStatistics_TopItemByQuantity;
                    break;
                case PeriodStatisticsType.TopReceiptByAmount:
                    temp = PeriodStatisticsResources.PeriodStatistics_TopReceiptByAmount;
                    break;
                case PeriodStatisticsType.TopWaiterByTurnover:
                    temp = PeriodStatisticsResources.PeriodStatistics_TopWaiterByTurnover;
                    break;
                case PeriodStatisticsType.TopTableByTurnover:
                    temp = PeriodStatisticsResources.PeriodStatistics_TopTableByTurnover;
                    break;
                case PeriodStatisticsType.TopTableByUncharged:
                    temp = PeriodStatisticsResources.PeriodStatistics_TopTableByUncharged;
                    break;
                case PeriodStatisticsType.TopTableByCurrentOpenTime:
                    temp = PeriodStatisticsResources.PeriodStatistics_TopTableByCurrentOpenTime;
                    break;
                case PeriodStatisticsType.GuestCount:
                    temp = PeriodStatisticsResources.PeriodStatistics_GuestCount;
                    break;
                // An unlisted enum value gets this fixed untranslated text rather than a resource
                // lookup.
                default:
                    temp = "Undefinied period statistics type";
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Only the source-to-label direction is supported. A binding that writes back through this
        /// converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
