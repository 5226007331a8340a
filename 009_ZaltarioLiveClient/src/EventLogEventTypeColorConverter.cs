using System;
using System.Globalization;
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    /// <summary>
    /// Maps an EventType to a row colour; unmapped types fall back to the CONNECTIVITY grey.
    /// </summary>
    public class EventLogEventTypeColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Direct cast, so a null or non-EventType binding value throws.
            EventType val = (EventType)value;
            return ConvertEventLogTypeToColor(val);
        }

        Color ConvertEventLogTypeToColor(EventType type)
        {
            Color color = new Color();
            switch (type)
            {
                // APPLICATION is blue, the BIOMETRICAUTHORIZATION on/off and BIOMETRICOFF types
                // green, the remaining biometric types red.
                case EventType.APPLICATION:
                    color = Color.FromHex("#0000FF");
                    break;
                case EventType.BIOMETRICAUTHORIZATIONOFF:
                    color = Color.FromHex("#00FF00");
                    break;
                case EventType.BIOMETRICAUTHORIZATIONON:
                    color = Color.FromHex("#00FF00");
                    break;
                case EventType.BIOMETRICOFF:
                    color = Color.FromHex("#00FF00");
                    break;
                case EventType.BIOMETRICOFFLINE:
                    color = Color.FromHex("#FF0000");
                    break;
                case EventType.BIOMETRICOFFLINEAUTORIZATIONOFF:
                    color = Color.FromHex("#FF0000");
                    break;
                case EventType.BIOMETRICOFFLINEAUTORIZATIONON:
                    color = Color.FromHex("#FF0000");
                    break;
                case EventType.BIOMETRICON:
                    color = Color.FromHex("#FF0000");
                    break;
                case EventType.BIOMETRICONLINE:
                    color = Color.FromHex("#FF0000");
                    break;
                case EventType.CONNECTIVITY:
                    color = Color.FromHex("#808080");
                    break;

                default:
                    color = Color.FromHex("#808080");
                    break;
            }

            return color;

        }

        /// <summary>
        /// One-way only; binding back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
    }
}
