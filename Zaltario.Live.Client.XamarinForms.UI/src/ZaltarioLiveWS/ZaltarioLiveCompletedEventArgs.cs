// The completed-event arguments of ZaltarioLiveServerClient's *Async/*Completed API, in the shape the client
// constructs them: (results, error, cancelled, userState), each result read from its slot in results.
namespace Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS {
    
    /// <summary>
    /// Unlike the other classes here, this one returns two results: the minimum supported client
    /// version in slot 0 and a string Result in slot 1.
    /// </summary>
    public class GetVersionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Stored as given and never checked; each getter indexes it on every read, so a missing
        /// slot surfaces only when the property is read.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// The exception, cancelled flag and user state go to AsyncCompletedEventArgs; only the
        /// results array is kept here.
        /// </summary>
        public GetVersionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int minSupportedClientVersion {
            get {
                // Throws before the array is touched: InvalidOperationException when the call was
                // cancelled, or a TargetInvocationException wrapping Error when it failed. A
                // failed call with a null results array therefore never reaches the index.
                base.RaiseExceptionIfNecessary();
                // This is an unboxing cast: the boxed value must be exactly an int, or the cast
                // throws InvalidCastException.
                return ((int)(this.results[0]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                // A string cast of a null slot simply yields null.
                return ((string)(this.results[1]));
            }
        }
        
    }
    
    /// <summary>
    /// Carries the string from the authentication token call, the same type that PmPairing's
    /// pairing request is declared for.
    /// </summary>
    public class GetAuthenticationTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAuthenticationTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                // Reading Result after a cancelled or failed call throws rather than returning
                // null; checking Error and Cancelled first avoids that.
                return ((string)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is the EstablishmentData in slot 0, guarded by the same cancel and error check as
    /// every getter here.
    /// </summary>
    public class GetEstablishmentDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetEstablishmentDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EstablishmentData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((EstablishmentData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Single-slot arguments whose Result is TotalByWaitersData.
    /// </summary>
    public class GetTotalByWaitersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetTotalByWaitersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TotalByWaitersData Result {
            get {
                base.RaiseExceptionIfNecessary();
                // A reference cast: a null slot gives null, while an object of another type throws
                // InvalidCastException.
                return ((TotalByWaitersData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Single-slot arguments carrying WaiterSummaryData.
    /// </summary>
    public class GetWaiterSummaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetWaiterSummaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public WaiterSummaryData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((WaiterSummaryData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Single-slot arguments carrying TotalByPaymentTypeData.
    /// </summary>
    public class GetTotalByPaymentTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetTotalByPaymentTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TotalByPaymentTypeData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((TotalByPaymentTypeData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is ItemGroupsTurnoverData, read from slot 0 after the cancel and error check.
    /// </summary>
    public class GetItemGroupsTurnoverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetItemGroupsTurnoverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ItemGroupsTurnoverData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ItemGroupsTurnoverData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is ItemsSalesData, read from slot 0 after the cancel and error check.
    /// </summary>
    public class GetItemsSalesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetItemsSalesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ItemsSalesData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ItemsSalesData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// This is the first of four classes whose Result has the same type, TimeRangeValuesData. Only
    /// the class, not the result type, tells the item, total, waiter and item group sales series
    /// apart.
    /// </summary>
    public class GetItemSalesTimeDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetItemSalesTimeDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TimeRangeValuesData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((TimeRangeValuesData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Same TimeRangeValuesData result as the item sales class; this class carries the total sales
    /// series.
    /// </summary>
    public class GetTotalSalesTimeDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetTotalSalesTimeDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TimeRangeValuesData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((TimeRangeValuesData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Same TimeRangeValuesData result; this class carries the waiter sales series.
    /// </summary>
    public class GetWaiterSalesTimeDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetWaiterSalesTimeDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TimeRangeValuesData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((TimeRangeValuesData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Same TimeRangeValuesData result; this class carries the item group sales series.
    /// </summary>
    public class GetItemGroupSalesTimeDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetItemGroupSalesTimeDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TimeRangeValuesData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((TimeRangeValuesData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is the ReceiptListData of the current workday call.
    /// </summary>
    public class GetCurrentWorkdayReceiptsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCurrentWorkdayReceiptsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ReceiptListData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReceiptListData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is PeriodStatisticsData, read from slot 0.
    /// </summary>
    public class GetPeriodStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPeriodStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public PeriodStatisticsData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((PeriodStatisticsData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is TableInfoData, read from slot 0.
    /// </summary>
    public class GetTableInfoDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetTableInfoDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TableInfoData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((TableInfoData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is the TableOrderData type that PmTableOrder's load request is declared for; its
    /// Orders, Total and UnavailableAdapters are read there.
    /// </summary>
    public class GetTableOrderDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetTableOrderDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TableOrderData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((TableOrderData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is the general EventLogData. The nine classes that follow each carry a data type for
    /// one kind of event.
    /// </summary>
    public class GetEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((EventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is IssueOrderEventLogData.
    /// </summary>
    public class GetIssueOrderEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetIssueOrderEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public IssueOrderEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((IssueOrderEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is ReceiptEventLogData.
    /// </summary>
    public class GetReceiptEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetReceiptEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ReceiptEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReceiptEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is InvoiceEventLogData.
    /// </summary>
    public class GetInvoiceEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetInvoiceEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InvoiceEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((InvoiceEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is CashInvoiceEventLogData.
    /// </summary>
    public class GetCashInvoiceEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCashInvoiceEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CashInvoiceEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CashInvoiceEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is CancelItemEventLogData.
    /// </summary>
    public class GetCancelItemEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCancelItemEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CancelItemEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CancelItemEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is CancelOrderEventLogData.
    /// </summary>
    public class GetCancelOrderEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCancelOrderEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CancelOrderEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CancelOrderEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is CancelReceiptEventLogData.
    /// </summary>
    public class GetCancelReceiptEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCancelReceiptEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CancelReceiptEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CancelReceiptEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is CancelInvoiceEventLogData.
    /// </summary>
    public class GetCancelInvoiceEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCancelInvoiceEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CancelInvoiceEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CancelInvoiceEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is CancelCashInvoiceEventLogData, the last of the event log kinds.
    /// </summary>
    public class GetCancelCashInvoiceEventLogDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCancelCashInvoiceEventLogDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CancelCashInvoiceEventLogData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CancelCashInvoiceEventLogData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Not to be confused with GetVersionInfoCompletedEventArgs: this one holds a single
    /// VersionInfoData in slot 0, where that class holds an int and a string.
    /// </summary>
    public class GetVersionInfoDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetVersionInfoDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public VersionInfoData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((VersionInfoData)(this.results[0]));
            }
        }
        
    }
    
    /// <summary>
    /// Result is UpdateData, read from slot 0 after the cancel and error check.
    /// </summary>
    public class GetUpdateDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetUpdateDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public UpdateData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((UpdateData)(this.results[0]));
            }
        }
        
    }
    
}
