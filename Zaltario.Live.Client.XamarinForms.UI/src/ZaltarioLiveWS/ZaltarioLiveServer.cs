namespace Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/", ConfigurationName="ZaltarioLiveWS.IZaltarioLiveServer")]
    public interface IZaltarioLiveServer {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetAuthenticationToken", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetAuthenticationTokenRespons" +
            "e")]
        System.IAsyncResult BeginGetAuthenticationToken(string request, string deviceName, System.AsyncCallback callback, object asyncState);
        
        string EndGetAuthenticationToken(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetVersionInfo", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetVersionInfoResponse")]
        System.IAsyncResult BeginGetVersionInfo(System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="serverVersion")]
        string EndGetVersionInfo(out int minSupportedClientVersion, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetEstablishmentData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetEstablishmentDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetEstablishmentDataAdapterUnavailableE" +
            "xceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetEstablishmentData(AuthenticationData authenticationData, System.AsyncCallback callback, object asyncState);
        
        EstablishmentData EndGetEstablishmentData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalByWaiters", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalByWaitersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalByWaitersAdapterUnavailableExc" +
            "eptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetTotalByWaiters(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, System.AsyncCallback callback, object asyncState);
        
        TotalByWaitersData EndGetTotalByWaiters(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetWaiterSummary", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetWaiterSummaryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetWaiterSummaryAdapterUnavailableExc" +
            "eptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetWaiterSummary(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange range, System.AsyncCallback callback, object asyncState);
        
        WaiterSummaryData EndGetWaiterSummary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalByPaymentType", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalByPaymentTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalByPaymentTyelleViaUnava" +
            "ilableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetTotalByPaymentType(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, System.AsyncCallback callback, object asyncState);
        
        TotalByPaymentTypeData EndGetTotalByPaymentType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemGroupsTurnover", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemGroupsTurnoverRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemGroupsTurnoverAdapterUnava" +
            "ilableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetItemGroupsTurnover(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> parentGroupId, System.Nullable<long> parentBackofficeGroupId, string parentGroupExternalKey, TimeRange range, System.AsyncCallback callback, object asyncState);
        
        ItemGroupsTurnoverData EndGetItemGroupsTurnover(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemsSales", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemsSalesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemsSalesAdapterUnavailableExce" +
            "ptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetItemsSales(GetItemSalesRequest req, System.AsyncCallback callback, object asyncState);
        
        ItemsSalesData EndGetItemsSales(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemSalesTimeData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemSalesTimeDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemSalesTimeDataAdapterUnavai" +
            "lableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetItemSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long itemId, TimeRange timeRange, System.AsyncCallback callback, object asyncState);
        
        TimeRangeValuesData EndGetItemSalesTimeData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalSalesTimeData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalSalesTimeDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTotalSalesTimeDataAdapterUna" +
            "vailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetTotalSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, System.AsyncCallback callback, object asyncState);
        
        TimeRangeValuesData EndGetTotalSalesTimeData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetWaiterSalesTimeData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetWaiterSalesTimeDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetWaiterSalesTimeDataAdapterUna" +
            "vailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetWaiterSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange timeRange, System.AsyncCallback callback, object asyncState);
        
        TimeRangeValuesData EndGetWaiterSalesTimeData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemGroupSalesTimeData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemGroupSalesTimeDataRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetItemGroupSalesTimeDataAdapterUnav" +
            "ailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetItemGroupSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long itemGroupId, TimeRange timeRange, System.AsyncCallback callback, object asyncState);
        
        TimeRangeValuesData EndGetItemGroupSalesTimeData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCurrentWorkdayReceipts", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCurrentWorkdayReceiptsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCurrentWorkdayReceiptsAdapter" +
            "UnavailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetCurrentWorkdayReceipts(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> waiterId, System.Nullable<long> tableId, System.AsyncCallback callback, object asyncState);
        
        ReceiptListData EndGetCurrentWorkdayReceipts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetPeriodStatistics", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetPeriodStatisticsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetPeriodStatisticsAdapterUnavai" +
            "lableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetPeriodStatistics(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, System.AsyncCallback callback, object asyncState);
        
        PeriodStatisticsData EndGetPeriodStatistics(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTableInfoData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTableInfoDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTableInfoDataAdapterUnavailab" +
            "leExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetTableInfoData(AuthenticationData authenticationData, System.Nullable<long> posId, System.AsyncCallback callback, object asyncState);
        
        TableInfoData EndGetTableInfoData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTableOrderData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTableOrderDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetTableOrderDataAdapterUnavail" +
            "ableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetTableOrderData(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> tableId, System.AsyncCallback callback, object asyncState);
        
        TableOrderData EndGetTableOrderData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetEventLogDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetEventLogDataAdapterUnavaila" +
            "bleExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<System.DateTime> toTime, System.Nullable<System.DateTime> fromTime, System.DateTime workday, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        EventLogData EndGetEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetIssueOrderEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetIssueOrderEventLogDataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetIssueOrderEventLogDataAdapterUna" +
            "vailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetIssueOrderEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        IssueOrderEventLogData EndGetIssueOrderEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetReceiptEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetReceiptEventLogDataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetReceiptEventLogDataAdapterUnav" +
            "ailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetReceiptEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        ReceiptEventLogData EndGetReceiptEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetInvoiceEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetInvoiceEventLogDataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetInvoiceEventLogDataAdapterUnav" +
            "ailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        InvoiceEventLogData EndGetInvoiceEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCashInvoiceEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCashInvoiceEventLogDataRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCashInvoiceEventLogDataAdapterU" +
            "navailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetCashInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        CashInvoiceEventLogData EndGetCashInvoiceEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelItemEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelItemEventLogDataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelItemEventLogDataAdapterU" +
            "navailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetCancelItemEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        CancelItemEventLogData EndGetCancelItemEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelOrderEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelOrderEventLogDataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelOrderEventLogDataAdapterU" +
            "navailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetCancelOrderEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        CancelOrderEventLogData EndGetCancelOrderEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelReceiptEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelReceiptEventLogDataRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelReceiptEventLogDataAdapt" +
            "erUnavailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetCancelReceiptEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        CancelReceiptEventLogData EndGetCancelReceiptEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelInvoiceEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelInvoiceEventLogDataResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelInvoiceEventLogDataAdap" +
            "terUnavailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetCancelInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        CancelInvoiceEventLogData EndGetCancelInvoiceEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelCashInvoiceEventLogData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelCashInvoiceEventLogDataRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdapterUnavailableException), Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetCancelCashInvoiceEventLogDataAda" +
            "pterUnavailableExceptionFault", Name="AdapterUnavailableException")]
        System.IAsyncResult BeginGetCancelCashInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState);
        
        CancelCashInvoiceEventLogData EndGetCancelCashInvoiceEventLogData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetVersionInfoData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetVersionInfoDataResponse")]
        System.IAsyncResult BeginGetVersionInfoData(AuthenticationData authenticationData, System.Nullable<long> posId, int clientVersion, System.AsyncCallback callback, object asyncState);
        
        VersionInfoData EndGetVersionInfoData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetUpdateData", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/GetUpdateDataResponse")]
        System.IAsyncResult BeginGetUpdateData(AuthenticationData authenticationData, System.Nullable<long> posId, System.AsyncCallback callback, object asyncState);
        
        UpdateData EndGetUpdateData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/CheckConnection", ReplyAction="http://www.teltemex.com/Zaltario/Live/IZaltarioLiveServer/CheckConnectionResponse")]
        System.IAsyncResult BeginCheckConnection(System.AsyncCallback callback, object asyncState);
        
        void EndCheckConnection(System.IAsyncResult result);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeRangeType", Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public enum TimeRangeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hour = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Day = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Week = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Month = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Year = 4,
    }
}
