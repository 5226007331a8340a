/*
 * Value converter that colours event-log rows by their EventType, for one-way bindings only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    /// <summary>
    /// Maps an EventType to a row colour; unmapped types, such as UndefinedEvent, fall back to grey.
    /// </summary>
    public class EventLogEventTypeColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be an EventType; a null or another type makes this cast throw.
            EventType val = (EventType)value;
            return ConvertEventLogTypeToColor(val);
        }

        Color ConvertEventLogTypeToColor(EventType type)
        {
            // The switch sets the colour in every branch, including default, so this initial value
            // is never returned.
            Color color = new Color();
            switch (type)
            {
                // An order is blue, the sales documents green, the cancellations red.
                case EventType.IssueOrderEvent:
                    color = Color.FromHex("#0000FF");
                    break;
                case EventType.ReceiptEvent:
                case EventType.InvoiceEvent:
                case EventType.CashInvoiceEvent:
                    color = Color.FromHex("#00FF00");
                    break;
                case EventType.CancelItemEvent:
                case EventType.CancelOrderEvent:
                case EventType.CancelReceiptEvent:
                case EventType.CancelInvoiceEvent:
                case EventType.CancelCashInvoiceEvent:
                    color = Color.FromHex("#FF0000");
                    break;

                default:
                    // Every type not listed above, including any type added to the enum later,
                    // lands here.
                    color = Color.FromHex("#808080");
                    break;
            }

            return color;

        }

        /// <summary>
        /// Converting back is refused, so the binding must not be two-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
    }
}
