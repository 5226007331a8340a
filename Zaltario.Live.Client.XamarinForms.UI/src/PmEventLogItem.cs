/*
 * Turns one event log record from the web service into a display row. The constructor checks the
 * record's runtime type and copies the waiter, table, formatted time and amount. It also builds a
 * private list of sub-items from the record's item lines and picks an icon from the chosen
 * EventType. ShowItemDetails later hands that same list to a detail page, and PmEventLogSubItem
 * formats each line as quantity and name with a two-decimal amount. Setting ShowItems always sets
 * Expanded to the same value.
 */
using System;
using System.Collections.Generic;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmEventLogItem
    {
        /// <summary>
        /// Set by the record constructor from the record's runtime type; any other non-null record
        /// gets UndefinedEvent.
        /// </summary>
        public EventType EventType { get; set; }

        public string TableName { get; set; }

        /// <summary>
        /// Holds a short time string from TimeRangeHelper, not a time value; for undefined records
        /// it comes from EventTime instead of OrderingTime.
        /// </summary>
        public string OrderingTime { get; set; }

        public string WaiterName { get; set; }

        /// <summary>
        /// Formatted with "N2" under the current culture, so 1234.5 becomes "1,234.50" where comma
        /// groups and period marks decimals; null for undefined records.
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// True when at least one sub-item was added, except for cancel-item records, which set it
        /// false although they hold one sub-item; ShowItemDetails checks the list count, not this
        /// flag.
        /// </summary>
        public bool HasItems { get; set; }

        /// <summary>
        /// Set only for receipt records, prefixed with " - "; null for every other type.
        /// </summary>
        public string PaymentMethod { get; set; }

        public string Image { get; set; }

        /// <summary>
        /// Set, together with NumberOfGuestsVisible, only for receipt and cancel-receipt records;
        /// the other types leave it null and the flag false.
        /// </summary>
        public string NumberOfGuests { get; set; }

        public bool NumberOfGuestsVisible { get; set; }

        public bool Expanded
        {
            get { return _Expanded; }
            set
            {
                // Stores only on change and has no other effect, so repeated sets are harmless.
                if (_Expanded != value)
                {
                    _Expanded = value;
                }
            }
        }


        public bool ShowItems
        {
            get { return _ShowItems; }
            set
            {
                if (_ShowItems != value)
                {
                    _ShowItems = value;
                }
                // Runs even when ShowItems did not change, so Expanded always ends up equal to
                // ShowItems after any set.
                Expanded = _ShowItems ? true : false;
            }
        }


        public string EventDetail
        {
            get
            {
                // With TableName "5", WaiterName "W" and OrderingTime "12:30" this yields "<label>
                // 5, W @ 12:30"; for undefined records TableName holds the description and the
                // null waiter formats as empty text.
                return String.Format(
                    "{0} {1}, {2} @ {3}", PmStrings.Default[StringId.EventLogDetailTable], TableName,
                    WaiterName,
                    OrderingTime);
            }
        }

        /// <summary>
        /// Not assigned anywhere in this class, so whoever creates the item must set it before
        /// binding.
        /// </summary>
        public System.Windows.Input.ICommand ShowHideItemsCommand { get; set; }

        /// <summary>
        /// Created first in both constructors, so AddItem and ShowItemDetails can rely on it being
        /// non-null; the list itself, not a copy, is passed to the detail page.
        /// </summary>
        private List<PmEventLogSubItem> CurrentItems;
        private bool _ShowItems;
        private bool _Expanded;


        /// <summary>
        /// Appends without checks, so duplicate lines are kept in the order added.
        /// </summary>
        public void AddItem(PmEventLogSubItem item)
        {
            CurrentItems.Add(item);
        }

        public PmEventLogItem()
        {
            CurrentItems = new List<PmEventLogSubItem>();
            // Also sets Expanded to false through the ShowItems setter.
            ShowItems = false;
        }

        /// <summary>
        /// Branches are tried in order and the first matching type wins; a null record throws, and
        /// every branch sets EventType before the icon is chosen at the end.
        /// </summary>
        public PmEventLogItem(EventLogRecord item)
        {
            CurrentItems = new List<PmEventLogSubItem>();
            ShowItems = false;

            if (item is IssueOrderEventLogRecord)
            {
                // Each typed branch copies waiter, time, table and amount, then turns each item
                // line into a sub-item.
                var derived = (IssueOrderEventLogRecord) item;
                EventType = EventType.IssueOrderEvent;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                foreach (TableOrderItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }
                HasItems = CurrentItems.Count != 0;
            }
            else if (item is ReceiptEventLogRecord)
            {
                var derived = item as ReceiptEventLogRecord;
                EventType = EventType.ReceiptEvent;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                // Only receipts carry a payment method.
                PaymentMethod = " - " + derived.PaymentMethod;
                // The guest count is passed as the first argument to the localized template.
                NumberOfGuests = string.Format(PmStrings.Default[StringId.NumberOfGuests], derived.NumberOfGuests);
                NumberOfGuestsVisible = true;

                foreach (ItemSalesItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }

                HasItems = CurrentItems.Count != 0;
            }
            else if (item is InvoiceEventLogRecord)
            {
                var derived = (InvoiceEventLogRecord) item;
                EventType = EventType.InvoiceEvent;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                foreach (ItemSalesItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }
                HasItems = CurrentItems.Count != 0;
            }
            else if (item is CashInvoiceEventLogRecord)
            {
                var derived = (CashInvoiceEventLogRecord) item;
                EventType = EventType.CashInvoiceEvent;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                foreach (ItemSalesItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }
                HasItems = CurrentItems.Count != 0;
            }
            else if (item is CancelItemEventLogRecord)
            {
                var derived = (CancelItemEventLogRecord) item;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                // A cancel-item record holds one Item rather than a list, so exactly one sub-item
                // is added.
                AddItem(new PmEventLogSubItem(derived.Item.ItemName, derived.Item.Quantity, derived.Item.Amount));
                EventType = EventType.CancelItemEvent;
                // Forced false despite the single sub-item added above.
                HasItems = false;
            }
            else if (item is CancelOrderEventLogRecord)
            {
                var derived = (CancelOrderEventLogRecord) item;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                foreach (ItemSalesItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }
                EventType = EventType.CancelOrderEvent;
                HasItems = CurrentItems.Count != 0;
            }
            else if (item is CancelReceiptEventLogRecord)
            {
                var derived = (CancelReceiptEventLogRecord) item;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                NumberOfGuests = string.Format(PmStrings.Default[StringId.NumberOfGuests], derived.NumberOfGuests);
                NumberOfGuestsVisible = true;
                foreach (ItemSalesItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }
                EventType = EventType.CancelReceiptEvent;
                HasItems = CurrentItems.Count != 0;
            }
            else if (item is CancelInvoiceEventLogRecord)
            {
                var derived = (CancelInvoiceEventLogRecord) item;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                foreach (ItemSalesItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }
                EventType = EventType.CancelInvoiceEvent;
                HasItems = CurrentItems.Count != 0;
            }
            else if (item is CancelCashInvoiceEventLogRecord)
            {
                var derived = (CancelCashInvoiceEventLogRecord) item;
                WaiterName = derived.WaiterName;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.OrderingTime);
                TableName = derived.TableName;
                decimal amount = derived.Amount;
                Amount = amount.ToString("N2");
                foreach (ItemSalesItemData data in derived.Items)
                {
                    AddItem(new PmEventLogSubItem(data.ItemName, data.Quantity, data.Amount));
                }
                EventType = EventType.CancelCashInvoiceEvent;
                HasItems = CurrentItems.Count != 0;
            }
            else if (item != null)
            {
                // Fallback for any other non-null record: no waiter, amount or items, with the
                // description shown in place of the table name.
                EventLogRecord derived = item;
                OrderingTime = TimeRangeHelper.GetShortTimeString(derived.EventTime);
                TableName = derived.Description;
                EventType = EventType.UndefinedEvent;
                HasItems = false;
            }
            else
            {
                // Reached only when the record is null.
                throw new Exception("Unknown item type");
            }

            // Chosen last because it depends on the EventType set by whichever branch ran.
            Image = GetImage(EventType);
        }

        public void ShowItemDetails()
        {
            // An item whose list is empty opens nothing; the page receives null as its first
            // argument, this row and the sub-item list.
            if (CurrentItems.Count != 0)
            {
                PmApplication.ShowPage(new PmEventLogDetail(null, this, CurrentItems));
            }
        }

        /// <summary>
        /// Repeats the constructor's type checks in the same order and with the same null handling,
        /// so both must change together when a record type is added; nothing in this class calls
        /// it.
        /// </summary>
        public EventType GetEventType(EventLogRecord item)
        {
            if (item is IssueOrderEventLogRecord)
            {
                return EventType.IssueOrderEvent;
            }
            if (item is ReceiptEventLogRecord)
            {
                return EventType.ReceiptEvent;
            }
            if (item is InvoiceEventLogRecord)
            {
                return EventType.InvoiceEvent;
            }
            if (item is CashInvoiceEventLogRecord)
            {
                return EventType.CashInvoiceEvent;
            }
            if (item is CancelItemEventLogRecord)
            {
                return EventType.CancelItemEvent;
            }
            if (item is CancelOrderEventLogRecord)
            {
                return EventType.CancelOrderEvent;
            }
            if (item is CancelReceiptEventLogRecord)
            {
                return EventType.CancelReceiptEvent;
            }
            if (item is CancelInvoiceEventLogRecord)
            {
                return EventType.CancelInvoiceEvent;
            }
            if (item is CancelCashInvoiceEventLogRecord)
            {
                return EventType.CancelCashInvoiceEvent;
            }
            if (item != null)
            {
                return EventType.UndefinedEvent;
            }
            throw new Exception("Unknown item type");
        }

        public string GetImage(EventType type)
        {
            // Blue for issued orders, green for receipts and both invoice kinds, red for every
            // cancel type, grey for undefined and any value not listed.
            switch (type)
            {
                case EventType.IssueOrderEvent:
                    return "circle_blue.png";
                case EventType.ReceiptEvent:
                    return "circle_green.png";
                case EventType.InvoiceEvent:
                    return "circle_green.png";
                case EventType.CashInvoiceEvent:
                    return "circle_green.png";
                case EventType.CancelItemEvent:
                    return "circle_red.png";
                case EventType.CancelOrderEvent:
                    return "circle_red.png";
                case EventType.CancelReceiptEvent:
                    return "circle_red.png";
                case EventType.CancelInvoiceEvent:
                    return "circle_red.png";
                case EventType.CancelCashInvoiceEvent:
                    return "circle_red.png";
                case EventType.UndefinedEvent:
                    return "circle_grey.png";
                default:
                    return "circle_grey.png";
            }
        }
    }

    /// <summary>
    /// One item line of an event, shown on the detail page.
    /// </summary>
    public class PmEventLogSubItem
    {
        public string QuantityItemName { get; set; }

        public string Amount { get; set; }

        /// <summary>
        /// Leaves both strings null.
        /// </summary>
        public PmEventLogSubItem()
        {
        }

        public PmEventLogSubItem(string itemName, decimal quantity, decimal amount)
        {
            // Quantity 2 and name "Soup" give "2 x Soup"; a decimal quantity keeps its scale, so
            // 2.0m prints as "2.0 x Soup".
            QuantityItemName = String.Format("{0} x {1}", quantity, itemName);
            // Same "N2" current-culture formatting as the event's total.
            Amount = amount.ToString("N2");
        }
    }
}
