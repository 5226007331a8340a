/*
 * Loads the receipts for the TimeRangeHelper.Today range, optionally filtered by waiter and table,
 * and turns them into a display list with a closing total row. The constructor stores the filters
 * and may start a load at once; Reload starts another one later. Each load builds a request:
 * OnExecute asks the server, OnLoaded rebuilds Items, ReceiptListItems and Total from the result,
 * and OnError hands failures to the application. Adapters reported as unavailable in each result
 * are republished through UnavaliableAdaptersChanged.
 */
using System;
using System.Collections.Generic;
using MobileFramework.UI.PresentationModels;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;
using MobileFramework.UI;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmReceiptList : PmAsyncLoaderBase
	{
		/// <summary>
		/// Waiter and table ids are passed unchanged to GetReceipts on every load, including
		/// Reload, so they act as fixed filters for this instance.
		/// </summary>
		private long? _WaiterId;
		private string _WaiterName;
        private long? _TableId;
		private string _TableName;
		private UnavaliableAdapter[] _UnavaliableAdapters;

        public PmReceiptList(IContextProxy proxy, long? waiterId, string waiterName, long? tableId, string tableName, bool loadImmediately)
			: base(proxy)
		{
			_WaiterId = waiterId;
			_WaiterName = waiterName;
			_TableId = tableId;
			_TableName = tableName;

			Items = new List<ReceiptListItemData>();
            ReceiptListItems = new ObservableCollectionFast<PmReceiptListItem>();

            // When false, both lists stay empty and Total stays 0 until Reload is called.
            if (loadImmediately)
            {
				ExecuteRequest(CreateLoadDataRequest());
			}
		}

		// Total
		public decimal Total { get; private set; }
		/// <summary>
		/// Built from Total on each read, so it reflects the last completed load.
		/// </summary>
		public string TotalText { get { return PmApplication.Default.FormatNumber(Total, false); } }

        // Items
        public List<ReceiptListItemData> Items { get; private set; }
        public ObservableCollectionFast<PmReceiptListItem> ReceiptListItems { get; private set; }

		// WaiterName
		public string WaiterName
		{
			get { return _WaiterName; }
			set
			{
				// Notification is raised only when the name actually changes, so setting the same
				// value is silent.
				if (_WaiterName != value)
				{
					_WaiterName = value;
					NotifyPropertyChanged("WaiterName");
				}
			}
		}

		// UnavaliableAdapters
		public UnavaliableAdapter[] UnavaliableAdapters
		{
			get { return _UnavaliableAdapters; }
			set
			{
				// The event fires on every assignment, even when the same array or null is set
				// again, so each completed load raises it once.
				_UnavaliableAdapters = value;
                if (UnavaliableAdaptersChanged != null)
                {
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
			}
		}

		// UnavaliableAdaptersChanged
		public event EventHandler UnavaliableAdaptersChanged;

		// ShowUnavaliableAdapterDetails
		public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
		{
			Utils.ShowUnavaliableAdapterDetails(adapter);
		}

        // LoadDataRequest
        private class LoadDataRequest : Request<ReceiptListData> { }

        // CreateLoadDataRequest
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();

            // The request object itself and the base class's DataLoaded callback go to the server
            // call, which is how the result gets back to OnLoaded below.
            request.OnExecute = delegate()
            {
                ServerProxy.Default.GetReceipts(request, _WaiterId, _TableId, TimeRangeHelper.Today, DataLoaded);
            };

            request.OnLoaded = delegate(ReceiptListData result)
            {
                // UnavaliableAdapters
                UnavaliableAdapters = result.UnavailableAdapters;

                // Items
                Items.Clear();

                // Both lists are cleared first so a reload replaces the previous rows rather than
                // appending to them.
                ReceiptListItems.Clear();

                decimal lasttotal = 0;
                decimal total = 0;

                foreach (ReceiptListItemData item in result.Items)
                {
                    Items.Add(item);

                    lasttotal = item.Amount > lasttotal ? item.Amount : lasttotal;
                    // Only receipts that aren't void count towards the total.
                    if (!item.Void)
                        total += item.Amount;
                }
                // Total sums only non-void amounts, e.g. receipts of 12.50, 7.50 (void) and 3.00
                // give 15.50.
                Total = total;

                // Negating the comparison sorts newest first, e.g. a receipt issued at 10:30 comes
                // before one at 09:15; sorting after the sum does not change Total.
                Items.Sort(delegate(ReceiptListItemData a, ReceiptListItemData b)
                {
                    return -a.IssuedTime.CompareTo(b.IssuedTime);
                });

                foreach (ReceiptListItemData item in Items)
                {
                    PmReceiptListItem receiptListPm = PmReceiptListItem.GetRegularItem(item);
                    // Rows are added with false and the collection is signalled once by
                    // TriggerPropertyChanged after the total row is in place.
                    ReceiptListItems.AddItem(receiptListPm, false);
                }

                // The total row is always appended last, even when the result has no receipts, in
                // which case it shows 0.00.
                PmReceiptListItem totalItem = PmReceiptListItem.GetTotalItem(Total);
                ReceiptListItems.AddItem(totalItem, false);

                ReceiptListItems.TriggerPropertyChanged();
            };

            request.OnError = delegate(bool isCommunicationError, Exception error)
            {
                // The "Receipt list" text is passed as the label for this failure.
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Receipt list");
            };

            return request;
        }

		// Reload
		internal void Reload()
		{
			ExecuteRequest(CreateLoadDataRequest());
		}
    }
}
