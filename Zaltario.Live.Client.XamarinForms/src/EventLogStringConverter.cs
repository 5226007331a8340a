/*
 * Maps an event-type binding value to a localized label. The culture is reloaded from the selected
 * language preference on every conversion. Convert passes through null and values whose text is
 * empty. Otherwise it casts to EventType and looks up the matching resource string, with a fixed
 * placeholder for unknown values. Converting back throws.
 */
using System;
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.Xaml.EventLog.Resx;
using Zaltario.Live.Client.XamarinForms.UI;
using System.Globalization;

namespace Zaltario.Live.Client
{
    public class EventLogStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Values whose ToString is empty are returned as they are; a non-empty value that
                // can't be unboxed to EventType makes the cast below throw.
                if( !String.IsNullOrEmpty(value.ToString()))
                {

                    return ConvertEventLogTypeToString((EventType)value);
                }
                else return value;
            }
            else return value;
        }

        string ConvertEventLogTypeToString(EventType type)
        {
            string ret = String.Empty;
            // Culture is set on the shared resource class each call, so the label follows the
            // current language choice rather than the thread culture; this also changes the
            // culture seen by any other user of EventLogResources.
            EventLogResources.Culture = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());
            switch ((EventType)type)
            {
                case EventType.IssueOrderEvent:
                    ret = EventLogResources.EventLog_IssueOrder;
                    break;
                case EventType.ReceiptEvent:
                    ret = EventLogResources.EventLog_Receipt;
                    break;
                case EventType.InvoiceEvent:
                    ret = EventLogResources.EventLog_Invoice;
                    break;
                case EventType.CashInvoiceEvent:
                    ret = EventLogResources.EventLog_CashInvoice;
                    break;
                case EventType.CancelItemEvent:
                    ret = EventLogResources.EventLog_CancelItem;
                    break;
                case EventType.CancelOrderEvent:
                    ret = EventLogResources.EventLog_CancelOrder;
                    break;
                case EventType.CancelReceiptEvent:
                    ret = EventLogResources.EventLog_CancelReceipt;
                    break;
                case EventType.CancelInvoiceEvent:
                    ret = EventLogResources.EventLog_CancelInvoice;
                    break;
                case EventType.CancelCashInvoiceEvent:
                    ret = EventLogResources.EventLog_CancelCashInvoice;
                    break;
                case EventType.UndefinedEvent:
                    ret = EventLogResources.EventLog_Undefined;
                    break;
                // An enum value outside the listed cases, such as an unlisted number cast to
                // EventType, yields this fixed untranslated text.
                default:
                    ret = "#invalid event type";
                    break;
            }
            return ret;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
