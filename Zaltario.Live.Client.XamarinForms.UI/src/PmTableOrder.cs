/*
 * Loads one table's order from the server by its id and flattens it into TableOrderItems. Each
 * order group gets a header, each order a waiter header followed by its item rows, and one total
 * row closes the list. Every load clears and rebuilds the list and replaces the unavailable
 * adapters, whose setter raises UnavaliableAdaptersChanged. A load runs from the constructor when
 * loadImmediately is set, and from Reload.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// Presentation model of one open table's order: rows grouped by order group, each order
    /// headed by its time and waiter, then a total row.
    /// </summary>
    public class PmTableOrder : PmAsyncLoaderBase, IPmBase
    {
        /// <summary>
        /// Fixed at construction; every load request reads it.
        /// </summary>
        private long _TableId;
        private UnavaliableAdapter[] _UnavaliableAdapters;

        public PmTableOrder(IContextProxy proxy, long tableId, string tableName, bool loadImmediately)
            : base(proxy)
        {
            _TableId = tableId;
            TableName = tableName;
            TableOrderItems = new ObservableCollectionFast<PmTableOrderItem>();

            if (loadImmediately)
            {
                ExecuteRequest(CreateLoadDataRequest());
            }
        }

        public static void Show(long tableId, string tableName)
        {
            // Builds the model with a null proxy and starts loading before the page is shown.
            PmApplication.ShowPage(new PmTableOrder(null, tableId, tableName, true));
        }

        public string TableName { get; private set; }
        public decimal Total { get; private set; }
        /// <summary>
        /// Total has a plain private setter, so TotalText's change is announced by hand after each
        /// load.
        /// </summary>
        public string TotalText { get { return PmApplication.Default.FormatNumber(Total, false); } }
        public ObservableCollectionFast<PmTableOrderItem> TableOrderItems { get; private set; }

        private class LoadDataRequest : Request<TableOrderData> { }

        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();
            request.OnExecute = () =>
            {
                ServerProxy.Default.GetTableOrderData(request, _TableId, DataLoaded);
            };
            request.OnLoaded = (result) =>
            {
                // Assigned before the rows are rebuilt; the setter raises its event on every
                // assignment.
                UnavaliableAdapters = result.UnavailableAdapters;

                TableOrderItems.Clear();
                // Groups come out in ascending key order and orders within a group by ordering
                // time, while items keep the server's order. Orders with groups 2, 1, 2 give group
                // 1's header first, then group 2 with both of its orders.
                foreach (var group in result.Orders.GroupBy(x => x.Group).OrderBy(x => x.Key))
                {
                    TableOrderItems.AddItem(PmTableOrderItem.GetGroupHeaderItem(group.Key), false);
                    foreach (var order in group.OrderBy(x => x.OrderingTime))
                    {
                        TableOrderItems.AddItem(PmTableOrderItem.GetWaiterHeaderItem(order.OrderingTime, order.WaiterName), false);
                        foreach (var item in order.Items)
                        {
                            TableOrderItems.AddItem(PmTableOrderItem.GetItem(item.Quantity, item.ItemName, item.Amount), false);
                        }
                    }
                }
                Total = result.Total;
                TableOrderItems.AddItem(PmTableOrderItem.GetTotalItem(Total), false);
                // Rows are added with false, and a single TriggerPropertyChanged follows once the
                // total row is in.
                TableOrderItems.TriggerPropertyChanged();
                NotifyPropertyChanged("TotalText");
            };
            request.OnError = (isCommunicationError, error) =>
            {
                // Errors go to the app-wide handler tagged "Table order"; the list is not cleared,
                // since Clear runs only on success.
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Table order");
            };
            return request;
        }

        public UnavaliableAdapter[] UnavaliableAdapters
        {
            get { return _UnavaliableAdapters; }
            set
            {
                _UnavaliableAdapters = value;
                // There is no equality check, so the event fires even when the same array is
                // assigned again.
                if (UnavaliableAdaptersChanged != null)
                {
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }

        public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;

        internal void Reload()
        {
            // Builds a fresh request each time, reading the same table id.
            ExecuteRequest(CreateLoadDataRequest());
        }
    }
}
