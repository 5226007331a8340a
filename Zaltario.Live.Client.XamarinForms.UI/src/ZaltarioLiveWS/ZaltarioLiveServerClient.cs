namespace Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ZaltarioLiveServerClient : System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>, Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer {
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetAuthenticationTokenDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetAuthenticationTokenDelegate;
        
        private System.Threading.SendOrPostCallback onGetAuthenticationTokenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetVersionInfoDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetVersionInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetVersionInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetEstablishmentDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetEstablishmentDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetEstablishmentDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetTotalByWaitersDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetTotalByWaitersDelegate;
        
        private System.Threading.SendOrPostCallback onGetTotalByWaitersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetWaiterSummaryDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetWaiterSummaryDelegate;
        
        private System.Threading.SendOrPostCallback onGetWaiterSummaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetTotalByPaymentTypeDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetTotalByPaymentTypeDelegate;
        
        private System.Threading.SendOrPostCallback onGetTotalByPaymentTypeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetItemGroupsTurnoverDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetItemGroupsTurnoverDelegate;
        
        private System.Threading.SendOrPostCallback onGetItemGroupsTurnoverCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetItemsSalesDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetItemsSalesDelegate;
        
        private System.Threading.SendOrPostCallback onGetItemsSalesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetItemSalesTimeDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetItemSalesTimeDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetItemSalesTimeDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetTotalSalesTimeDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetTotalSalesTimeDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetTotalSalesTimeDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetWaiterSalesTimeDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetWaiterSalesTimeDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetWaiterSalesTimeDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetItemGroupSalesTimeDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetItemGroupSalesTimeDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetItemGroupSalesTimeDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetCurrentWorkdayReceiptsDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetCurrentWorkdayReceiptsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCurrentWorkdayReceiptsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetPeriodStatisticsDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetPeriodStatisticsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPeriodStatisticsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetTableInfoDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetTableInfoDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetTableInfoDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetTableOrderDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetTableOrderDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetTableOrderDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetIssueOrderEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetIssueOrderEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetIssueOrderEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetReceiptEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetReceiptEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetReceiptEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetInvoiceEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetInvoiceEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetInvoiceEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetCashInvoiceEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetCashInvoiceEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCashInvoiceEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetCancelItemEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetCancelItemEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCancelItemEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetCancelOrderEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetCancelOrderEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCancelOrderEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetCancelReceiptEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetCancelReceiptEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCancelReceiptEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetCancelInvoiceEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetCancelInvoiceEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCancelInvoiceEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetCancelCashInvoiceEventLogDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetCancelCashInvoiceEventLogDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetCancelCashInvoiceEventLogDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetVersionInfoDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetVersionInfoDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetVersionInfoDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginGetUpdateDataDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndGetUpdateDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetUpdateDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginCheckConnectionDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndCheckConnectionDelegate;
        
        private System.Threading.SendOrPostCallback onCheckConnectionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ZaltarioLiveServerClient() : 
                base(ZaltarioLiveServerClient.GetDefaultBinding(), ZaltarioLiveServerClient.GetDefaultEndpointAddress()) {
        }
        
        public ZaltarioLiveServerClient(EndpointConfiguration endpointConfiguration) : 
                base(ZaltarioLiveServerClient.GetBindingForEndpoint(endpointConfiguration), ZaltarioLiveServerClient.GetEndpointAddress(endpointConfiguration)) {
        }
        
        public ZaltarioLiveServerClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ZaltarioLiveServerClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public ZaltarioLiveServerClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ZaltarioLiveServerClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        }
        
        public ZaltarioLiveServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetAuthenticationTokenCompletedEventArgs> GetAuthenticationTokenCompleted;
        
        public event System.EventHandler<GetVersionInfoCompletedEventArgs> GetVersionInfoCompleted;
        
        public event System.EventHandler<GetEstablishmentDataCompletedEventArgs> GetEstablishmentDataCompleted;
        
        public event System.EventHandler<GetTotalByWaitersCompletedEventArgs> GetTotalByWaitersCompleted;
        
        public event System.EventHandler<GetWaiterSummaryCompletedEventArgs> GetWaiterSummaryCompleted;
        
        public event System.EventHandler<GetTotalByPaymentTypeCompletedEventArgs> GetTotalByPaymentTypeCompleted;
        
        public event System.EventHandler<GetItemGroupsTurnoverCompletedEventArgs> GetItemGroupsTurnoverCompleted;
        
        public event System.EventHandler<GetItemsSalesCompletedEventArgs> GetItemsSalesCompleted;
        
        public event System.EventHandler<GetItemSalesTimeDataCompletedEventArgs> GetItemSalesTimeDataCompleted;
        
        public event System.EventHandler<GetTotalSalesTimeDataCompletedEventArgs> GetTotalSalesTimeDataCompleted;
        
        public event System.EventHandler<GetWaiterSalesTimeDataCompletedEventArgs> GetWaiterSalesTimeDataCompleted;
        
        public event System.EventHandler<GetItemGroupSalesTimeDataCompletedEventArgs> GetItemGroupSalesTimeDataCompleted;
        
        public event System.EventHandler<GetCurrentWorkdayReceiptsCompletedEventArgs> GetCurrentWorkdayReceiptsCompleted;
        
        public event System.EventHandler<GetPeriodStatisticsCompletedEventArgs> GetPeriodStatisticsCompleted;
        
        public event System.EventHandler<GetTableInfoDataCompletedEventArgs> GetTableInfoDataCompleted;
        
        public event System.EventHandler<GetTableOrderDataCompletedEventArgs> GetTableOrderDataCompleted;
        
        public event System.EventHandler<GetEventLogDataCompletedEventArgs> GetEventLogDataCompleted;
        
        public event System.EventHandler<GetIssueOrderEventLogDataCompletedEventArgs> GetIssueOrderEventLogDataCompleted;
        
        public event System.EventHandler<GetReceiptEventLogDataCompletedEventArgs> GetReceiptEventLogDataCompleted;
        
        public event System.EventHandler<GetInvoiceEventLogDataCompletedEventArgs> GetInvoiceEventLogDataCompleted;
        
        public event System.EventHandler<GetCashInvoiceEventLogDataCompletedEventArgs> GetCashInvoiceEventLogDataCompleted;
        
        public event System.EventHandler<GetCancelItemEventLogDataCompletedEventArgs> GetCancelItemEventLogDataCompleted;
        
        public event System.EventHandler<GetCancelOrderEventLogDataCompletedEventArgs> GetCancelOrderEventLogDataCompleted;
        
        public event System.EventHandler<GetCancelReceiptEventLogDataCompletedEventArgs> GetCancelReceiptEventLogDataCompleted;
        
        public event System.EventHandler<GetCancelInvoiceEventLogDataCompletedEventArgs> GetCancelInvoiceEventLogDataCompleted;
        
        public event System.EventHandler<GetCancelCashInvoiceEventLogDataCompletedEventArgs> GetCancelCashInvoiceEventLogDataCompleted;
        
        public event System.EventHandler<GetVersionInfoDataCompletedEventArgs> GetVersionInfoDataCompleted;
        
        public event System.EventHandler<GetUpdateDataCompletedEventArgs> GetUpdateDataCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CheckConnectionCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetAuthenticationToken(string request, string deviceName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAuthenticationToken(request, deviceName, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetAuthenticationToken(System.IAsyncResult result) {
            return base.Channel.EndGetAuthenticationToken(result);
        }
        
        private System.IAsyncResult OnBeginGetAuthenticationToken(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string request = ((string)(inValues[0]));
            string deviceName = ((string)(inValues[1]));
            return ((IZaltarioLiveServer)(this)).BeginGetAuthenticationToken(request, deviceName, callback, asyncState);
        }
        
        private object[] OnEndGetAuthenticationToken(System.IAsyncResult result) {
            string retVal = ((IZaltarioLiveServer)(this)).EndGetAuthenticationToken(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAuthenticationTokenCompleted(object state) {
            if ((this.GetAuthenticationTokenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAuthenticationTokenCompleted(this, new GetAuthenticationTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAuthenticationTokenAsync(string request, string deviceName) {
            this.GetAuthenticationTokenAsync(request, deviceName, null);
        }
        
        public void GetAuthenticationTokenAsync(string request, string deviceName, object userState) {
            if ((this.onBeginGetAuthenticationTokenDelegate == null)) {
                this.onBeginGetAuthenticationTokenDelegate = new BeginOperationDelegate(this.OnBeginGetAuthenticationToken);
            }
            if ((this.onEndGetAuthenticationTokenDelegate == null)) {
                this.onEndGetAuthenticationTokenDelegate = new EndOperationDelegate(this.OnEndGetAuthenticationToken);
            }
            if ((this.onGetAuthenticationTokenCompletedDelegate == null)) {
                this.onGetAuthenticationTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAuthenticationTokenCompleted);
            }
            base.InvokeAsync(this.onBeginGetAuthenticationTokenDelegate, new object[] {
                        request,
                        deviceName}, this.onEndGetAuthenticationTokenDelegate, this.onGetAuthenticationTokenCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetVersionInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVersionInfo(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetVersionInfo(out int minSupportedClientVersion, System.IAsyncResult result) {
            return base.Channel.EndGetVersionInfo(out minSupportedClientVersion, result);
        }
        
        private System.IAsyncResult OnBeginGetVersionInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IZaltarioLiveServer)(this)).BeginGetVersionInfo(callback, asyncState);
        }
        
        private object[] OnEndGetVersionInfo(System.IAsyncResult result) {
            int minSupportedClientVersion = this.GetDefaultValueForInitialization<int>();
            string retVal = ((IZaltarioLiveServer)(this)).EndGetVersionInfo(out minSupportedClientVersion, result);
            return new object[] {
                    minSupportedClientVersion,
                    retVal};
        }
        
        private void OnGetVersionInfoCompleted(object state) {
            if ((this.GetVersionInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetVersionInfoCompleted(this, new GetVersionInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetVersionInfoAsync() {
            this.GetVersionInfoAsync(null);
        }
        
        public void GetVersionInfoAsync(object userState) {
            if ((this.onBeginGetVersionInfoDelegate == null)) {
                this.onBeginGetVersionInfoDelegate = new BeginOperationDelegate(this.OnBeginGetVersionInfo);
            }
            if ((this.onEndGetVersionInfoDelegate == null)) {
                this.onEndGetVersionInfoDelegate = new EndOperationDelegate(this.OnEndGetVersionInfo);
            }
            if ((this.onGetVersionInfoCompletedDelegate == null)) {
                this.onGetVersionInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVersionInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetVersionInfoDelegate, null, this.onEndGetVersionInfoDelegate, this.onGetVersionInfoCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetEstablishmentData(AuthenticationData authenticationData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEstablishmentData(authenticationData, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        EstablishmentData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetEstablishmentData(System.IAsyncResult result) {
            return base.Channel.EndGetEstablishmentData(result);
        }
        
        private System.IAsyncResult OnBeginGetEstablishmentData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            return ((IZaltarioLiveServer)(this)).BeginGetEstablishmentData(authenticationData, callback, asyncState);
        }
        
        private object[] OnEndGetEstablishmentData(System.IAsyncResult result) {
            EstablishmentData retVal = ((IZaltarioLiveServer)(this)).EndGetEstablishmentData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEstablishmentDataCompleted(object state) {
            if ((this.GetEstablishmentDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetEstablishmentDataCompleted(this, new GetEstablishmentDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEstablishmentDataAsync(AuthenticationData authenticationData) {
            this.GetEstablishmentDataAsync(authenticationData, null);
        }
        
        public void GetEstablishmentDataAsync(AuthenticationData authenticationData, object userState) {
            if ((this.onBeginGetEstablishmentDataDelegate == null)) {
                this.onBeginGetEstablishmentDataDelegate = new BeginOperationDelegate(this.OnBeginGetEstablishmentData);
            }
            if ((this.onEndGetEstablishmentDataDelegate == null)) {
                this.onEndGetEstablishmentDataDelegate = new EndOperationDelegate(this.OnEndGetEstablishmentData);
            }
            if ((this.onGetEstablishmentDataCompletedDelegate == null)) {
                this.onGetEstablishmentDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEstablishmentDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetEstablishmentDataDelegate, new object[] {
                        authenticationData}, this.onEndGetEstablishmentDataDelegate, this.onGetEstablishmentDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetTotalByWaiters(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTotalByWaiters(authenticationData, posId, range, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TotalByWaitersData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetTotalByWaiters(System.IAsyncResult result) {
            return base.Channel.EndGetTotalByWaiters(result);
        }
        
        private System.IAsyncResult OnBeginGetTotalByWaiters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            TimeRange range = ((TimeRange)(inValues[2]));
            return ((IZaltarioLiveServer)(this)).BeginGetTotalByWaiters(authenticationData, posId, range, callback, asyncState);
        }
        
        private object[] OnEndGetTotalByWaiters(System.IAsyncResult result) {
            TotalByWaitersData retVal = ((IZaltarioLiveServer)(this)).EndGetTotalByWaiters(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTotalByWaitersCompleted(object state) {
            if ((this.GetTotalByWaitersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTotalByWaitersCompleted(this, new GetTotalByWaitersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTotalByWaitersAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range) {
            this.GetTotalByWaitersAsync(authenticationData, posId, range, null);
        }
        
        public void GetTotalByWaitersAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, object userState) {
            if ((this.onBeginGetTotalByWaitersDelegate == null)) {
                this.onBeginGetTotalByWaitersDelegate = new BeginOperationDelegate(this.OnBeginGetTotalByWaiters);
            }
            if ((this.onEndGetTotalByWaitersDelegate == null)) {
                this.onEndGetTotalByWaitersDelegate = new EndOperationDelegate(this.OnEndGetTotalByWaiters);
            }
            if ((this.onGetTotalByWaitersCompletedDelegate == null)) {
                this.onGetTotalByWaitersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTotalByWaitersCompleted);
            }
            base.InvokeAsync(this.onBeginGetTotalByWaitersDelegate, new object[] {
                        authenticationData,
                        posId,
                        range}, this.onEndGetTotalByWaitersDelegate, this.onGetTotalByWaitersCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetWaiterSummary(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange range, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWaiterSummary(authenticationData, posId, waiterId, range, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        WaiterSummaryData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetWaiterSummary(System.IAsyncResult result) {
            return base.Channel.EndGetWaiterSummary(result);
        }
        
        private System.IAsyncResult OnBeginGetWaiterSummary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            long waiterId = ((long)(inValues[2]));
            TimeRange range = ((TimeRange)(inValues[3]));
            return ((IZaltarioLiveServer)(this)).BeginGetWaiterSummary(authenticationData, posId, waiterId, range, callback, asyncState);
        }
        
        private object[] OnEndGetWaiterSummary(System.IAsyncResult result) {
            WaiterSummaryData retVal = ((IZaltarioLiveServer)(this)).EndGetWaiterSummary(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWaiterSummaryCompleted(object state) {
            if ((this.GetWaiterSummaryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetWaiterSummaryCompleted(this, new GetWaiterSummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetWaiterSummaryAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange range) {
            this.GetWaiterSummaryAsync(authenticationData, posId, waiterId, range, null);
        }
        
        public void GetWaiterSummaryAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange range, object userState) {
            if ((this.onBeginGetWaiterSummaryDelegate == null)) {
                this.onBeginGetWaiterSummaryDelegate = new BeginOperationDelegate(this.OnBeginGetWaiterSummary);
            }
            if ((this.onEndGetWaiterSummaryDelegate == null)) {
                this.onEndGetWaiterSummaryDelegate = new EndOperationDelegate(this.OnEndGetWaiterSummary);
            }
            if ((this.onGetWaiterSummaryCompletedDelegate == null)) {
                this.onGetWaiterSummaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWaiterSummaryCompleted);
            }
            base.InvokeAsync(this.onBeginGetWaiterSummaryDelegate, new object[] {
                        authenticationData,
                        posId,
                        waiterId,
                        range}, this.onEndGetWaiterSummaryDelegate, this.onGetWaiterSummaryCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetTotalByPaymentType(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTotalByPaymentType(authenticationData, posId, range, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TotalByPaymentTypeData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetTotalByPaymentType(System.IAsyncResult result) {
            return base.Channel.EndGetTotalByPaymentType(result);
        }
        
        private System.IAsyncResult OnBeginGetTotalByPaymentType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            TimeRange range = ((TimeRange)(inValues[2]));
            return ((IZaltarioLiveServer)(this)).BeginGetTotalByPaymentType(authenticationData, posId, range, callback, asyncState);
        }
        
        private object[] OnEndGetTotalByPaymentType(System.IAsyncResult result) {
            TotalByPaymentTypeData retVal = ((IZaltarioLiveServer)(this)).EndGetTotalByPaymentType(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTotalByPaymentTypeCompleted(object state) {
            if ((this.GetTotalByPaymentTypeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTotalByPaymentTypeCompleted(this, new GetTotalByPaymentTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTotalByPaymentTypeAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range) {
            this.GetTotalByPaymentTypeAsync(authenticationData, posId, range, null);
        }
        
        public void GetTotalByPaymentTypeAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, object userState) {
            if ((this.onBeginGetTotalByPaymentTypeDelegate == null)) {
                this.onBeginGetTotalByPaymentTypeDelegate = new BeginOperationDelegate(this.OnBeginGetTotalByPaymentType);
            }
            if ((this.onEndGetTotalByPaymentTypeDelegate == null)) {
                this.onEndGetTotalByPaymentTypeDelegate = new EndOperationDelegate(this.OnEndGetTotalByPaymentType);
            }
            if ((this.onGetTotalByPaymentTypeCompletedDelegate == null)) {
                this.onGetTotalByPaymentTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTotalByPaymentTypeCompleted);
            }
            base.InvokeAsync(this.onBeginGetTotalByPaymentTypeDelegate, new object[] {
                        authenticationData,
                        posId,
                        range}, this.onEndGetTotalByPaymentTypeDelegate, this.onGetTotalByPaymentTypeCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetItemGroupsTurnover(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> parentGroupId, System.Nullable<long> parentBackofficeGroupId, string parentGroupExternalKey, TimeRange range, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetItemGroupsTurnover(authenticationData, posId, parentGroupId, parentBackofficeGroupId, parentGroupExternalKey, range, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ItemGroupsTurnoverData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetItemGroupsTurnover(System.IAsyncResult result) {
            return base.Channel.EndGetItemGroupsTurnover(result);
        }
        
        private System.IAsyncResult OnBeginGetItemGroupsTurnover(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.Nullable<long> parentGroupId = ((System.Nullable<long>)(inValues[2]));
            System.Nullable<long> parentBackofficeGroupId = ((System.Nullable<long>)(inValues[3]));
            string parentGroupExternalKey = ((string)(inValues[4]));
            TimeRange range = ((TimeRange)(inValues[5]));
            return ((IZaltarioLiveServer)(this)).BeginGetItemGroupsTurnover(authenticationData, posId, parentGroupId, parentBackofficeGroupId, parentGroupExternalKey, range, callback, asyncState);
        }
        
        private object[] OnEndGetItemGroupsTurnover(System.IAsyncResult result) {
            ItemGroupsTurnoverData retVal = ((IZaltarioLiveServer)(this)).EndGetItemGroupsTurnover(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetItemGroupsTurnoverCompleted(object state) {
            if ((this.GetItemGroupsTurnoverCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetItemGroupsTurnoverCompleted(this, new GetItemGroupsTurnoverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetItemGroupsTurnoverAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> parentGroupId, System.Nullable<long> parentBackofficeGroupId, string parentGroupExternalKey, TimeRange range) {
            this.GetItemGroupsTurnoverAsync(authenticationData, posId, parentGroupId, parentBackofficeGroupId, parentGroupExternalKey, range, null);
        }
        
        public void GetItemGroupsTurnoverAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> parentGroupId, System.Nullable<long> parentBackofficeGroupId, string parentGroupExternalKey, TimeRange range, object userState) {
            if ((this.onBeginGetItemGroupsTurnoverDelegate == null)) {
                this.onBeginGetItemGroupsTurnoverDelegate = new BeginOperationDelegate(this.OnBeginGetItemGroupsTurnover);
            }
            if ((this.onEndGetItemGroupsTurnoverDelegate == null)) {
                this.onEndGetItemGroupsTurnoverDelegate = new EndOperationDelegate(this.OnEndGetItemGroupsTurnover);
            }
            if ((this.onGetItemGroupsTurnoverCompletedDelegate == null)) {
                this.onGetItemGroupsTurnoverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetItemGroupsTurnoverCompleted);
            }
            base.InvokeAsync(this.onBeginGetItemGroupsTurnoverDelegate, new object[] {
                        authenticationData,
                        posId,
                        parentGroupId,
                        parentBackofficeGroupId,
                        parentGroupExternalKey,
                        range}, this.onEndGetItemGroupsTurnoverDelegate, this.onGetItemGroupsTurnoverCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetItemsSales(GetItemSalesRequest req, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetItemsSales(req, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ItemsSalesData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetItemsSales(System.IAsyncResult result) {
            return base.Channel.EndGetItemsSales(result);
        }
        
        private System.IAsyncResult OnBeginGetItemsSales(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetItemSalesRequest req = ((GetItemSalesRequest)(inValues[0]));
            return ((IZaltarioLiveServer)(this)).BeginGetItemsSales(req, callback, asyncState);
        }
        
        private object[] OnEndGetItemsSales(System.IAsyncResult result) {
            ItemsSalesData retVal = ((IZaltarioLiveServer)(this)).EndGetItemsSales(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetItemsSalesCompleted(object state) {
            if ((this.GetItemsSalesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetItemsSalesCompleted(this, new GetItemsSalesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetItemsSalesAsync(GetItemSalesRequest req) {
            this.GetItemsSalesAsync(req, null);
        }
        
        public void GetItemsSalesAsync(GetItemSalesRequest req, object userState) {
            if ((this.onBeginGetItemsSalesDelegate == null)) {
                this.onBeginGetItemsSalesDelegate = new BeginOperationDelegate(this.OnBeginGetItemsSales);
            }
            if ((this.onEndGetItemsSalesDelegate == null)) {
                this.onEndGetItemsSalesDelegate = new EndOperationDelegate(this.OnEndGetItemsSales);
            }
            if ((this.onGetItemsSalesCompletedDelegate == null)) {
                this.onGetItemsSalesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetItemsSalesCompleted);
            }
            base.InvokeAsync(this.onBeginGetItemsSalesDelegate, new object[] {
                        req}, this.onEndGetItemsSalesDelegate, this.onGetItemsSalesCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetItemSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long itemId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetItemSalesTimeData(authenticationData, posId, itemId, timeRange, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TimeRangeValuesData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetItemSalesTimeData(System.IAsyncResult result) {
            return base.Channel.EndGetItemSalesTimeData(result);
        }
        
        private System.IAsyncResult OnBeginGetItemSalesTimeData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            long itemId = ((long)(inValues[2]));
            TimeRange timeRange = ((TimeRange)(inValues[3]));
            return ((IZaltarioLiveServer)(this)).BeginGetItemSalesTimeData(authenticationData, posId, itemId, timeRange, callback, asyncState);
        }
        
        private object[] OnEndGetItemSalesTimeData(System.IAsyncResult result) {
            TimeRangeValuesData retVal = ((IZaltarioLiveServer)(this)).EndGetItemSalesTimeData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetItemSalesTimeDataCompleted(object state) {
            if ((this.GetItemSalesTimeDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetItemSalesTimeDataCompleted(this, new GetItemSalesTimeDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetItemSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long itemId, TimeRange timeRange) {
            this.GetItemSalesTimeDataAsync(authenticationData, posId, itemId, timeRange, null);
        }
        
        public void GetItemSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long itemId, TimeRange timeRange, object userState) {
            if ((this.onBeginGetItemSalesTimeDataDelegate == null)) {
                this.onBeginGetItemSalesTimeDataDelegate = new BeginOperationDelegate(this.OnBeginGetItemSalesTimeData);
            }
            if ((this.onEndGetItemSalesTimeDataDelegate == null)) {
                this.onEndGetItemSalesTimeDataDelegate = new EndOperationDelegate(this.OnEndGetItemSalesTimeData);
            }
            if ((this.onGetItemSalesTimeDataCompletedDelegate == null)) {
                this.onGetItemSalesTimeDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetItemSalesTimeDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetItemSalesTimeDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        itemId,
                        timeRange}, this.onEndGetItemSalesTimeDataDelegate, this.onGetItemSalesTimeDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetTotalSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTotalSalesTimeData(authenticationData, posId, timeRange, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TimeRangeValuesData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetTotalSalesTimeData(System.IAsyncResult result) {
            return base.Channel.EndGetTotalSalesTimeData(result);
        }
        
        private System.IAsyncResult OnBeginGetTotalSalesTimeData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            TimeRange timeRange = ((TimeRange)(inValues[2]));
            return ((IZaltarioLiveServer)(this)).BeginGetTotalSalesTimeData(authenticationData, posId, timeRange, callback, asyncState);
        }
        
        private object[] OnEndGetTotalSalesTimeData(System.IAsyncResult result) {
            TimeRangeValuesData retVal = ((IZaltarioLiveServer)(this)).EndGetTotalSalesTimeData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTotalSalesTimeDataCompleted(object state) {
            if ((this.GetTotalSalesTimeDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTotalSalesTimeDataCompleted(this, new GetTotalSalesTimeDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTotalSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange) {
            this.GetTotalSalesTimeDataAsync(authenticationData, posId, timeRange, null);
        }
        
        public void GetTotalSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, object userState) {
            if ((this.onBeginGetTotalSalesTimeDataDelegate == null)) {
                this.onBeginGetTotalSalesTimeDataDelegate = new BeginOperationDelegate(this.OnBeginGetTotalSalesTimeData);
            }
            if ((this.onEndGetTotalSalesTimeDataDelegate == null)) {
                this.onEndGetTotalSalesTimeDataDelegate = new EndOperationDelegate(this.OnEndGetTotalSalesTimeData);
            }
            if ((this.onGetTotalSalesTimeDataCompletedDelegate == null)) {
                this.onGetTotalSalesTimeDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTotalSalesTimeDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetTotalSalesTimeDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        timeRange}, this.onEndGetTotalSalesTimeDataDelegate, this.onGetTotalSalesTimeDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetWaiterSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWaiterSalesTimeData(authenticationData, posId, waiterId, timeRange, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TimeRangeValuesData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetWaiterSalesTimeData(System.IAsyncResult result) {
            return base.Channel.EndGetWaiterSalesTimeData(result);
        }
        
        private System.IAsyncResult OnBeginGetWaiterSalesTimeData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            long waiterId = ((long)(inValues[2]));
            TimeRange timeRange = ((TimeRange)(inValues[3]));
            return ((IZaltarioLiveServer)(this)).BeginGetWaiterSalesTimeData(authenticationData, posId, waiterId, timeRange, callback, asyncState);
        }
        
        private object[] OnEndGetWaiterSalesTimeData(System.IAsyncResult result) {
            TimeRangeValuesData retVal = ((IZaltarioLiveServer)(this)).EndGetWaiterSalesTimeData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWaiterSalesTimeDataCompleted(object state) {
            if ((this.GetWaiterSalesTimeDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetWaiterSalesTimeDataCompleted(this, new GetWaiterSalesTimeDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetWaiterSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange timeRange) {
            this.GetWaiterSalesTimeDataAsync(authenticationData, posId, waiterId, timeRange, null);
        }
        
        public void GetWaiterSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange timeRange, object userState) {
            if ((this.onBeginGetWaiterSalesTimeDataDelegate == null)) {
                this.onBeginGetWaiterSalesTimeDataDelegate = new BeginOperationDelegate(this.OnBeginGetWaiterSalesTimeData);
            }
            if ((this.onEndGetWaiterSalesTimeDataDelegate == null)) {
                this.onEndGetWaiterSalesTimeDataDelegate = new EndOperationDelegate(this.OnEndGetWaiterSalesTimeData);
            }
            if ((this.onGetWaiterSalesTimeDataCompletedDelegate == null)) {
                this.onGetWaiterSalesTimeDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWaiterSalesTimeDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetWaiterSalesTimeDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        waiterId,
                        timeRange}, this.onEndGetWaiterSalesTimeDataDelegate, this.onGetWaiterSalesTimeDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetItemGroupSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long itemGroupId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetItemGroupSalesTimeData(authenticationData, posId, itemGroupId, timeRange, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TimeRangeValuesData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetItemGroupSalesTimeData(System.IAsyncResult result) {
            return base.Channel.EndGetItemGroupSalesTimeData(result);
        }
        
        private System.IAsyncResult OnBeginGetItemGroupSalesTimeData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            long itemGroupId = ((long)(inValues[2]));
            TimeRange timeRange = ((TimeRange)(inValues[3]));
            return ((IZaltarioLiveServer)(this)).BeginGetItemGroupSalesTimeData(authenticationData, posId, itemGroupId, timeRange, callback, asyncState);
        }
        
        private object[] OnEndGetItemGroupSalesTimeData(System.IAsyncResult result) {
            TimeRangeValuesData retVal = ((IZaltarioLiveServer)(this)).EndGetItemGroupSalesTimeData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetItemGroupSalesTimeDataCompleted(object state) {
            if ((this.GetItemGroupSalesTimeDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetItemGroupSalesTimeDataCompleted(this, new GetItemGroupSalesTimeDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetItemGroupSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long itemGroupId, TimeRange timeRange) {
            this.GetItemGroupSalesTimeDataAsync(authenticationData, posId, itemGroupId, timeRange, null);
        }
        
        public void GetItemGroupSalesTimeDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, long itemGroupId, TimeRange timeRange, object userState) {
            if ((this.onBeginGetItemGroupSalesTimeDataDelegate == null)) {
                this.onBeginGetItemGroupSalesTimeDataDelegate = new BeginOperationDelegate(this.OnBeginGetItemGroupSalesTimeData);
            }
            if ((this.onEndGetItemGroupSalesTimeDataDelegate == null)) {
                this.onEndGetItemGroupSalesTimeDataDelegate = new EndOperationDelegate(this.OnEndGetItemGroupSalesTimeData);
            }
            if ((this.onGetItemGroupSalesTimeDataCompletedDelegate == null)) {
                this.onGetItemGroupSalesTimeDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetItemGroupSalesTimeDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetItemGroupSalesTimeDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        itemGroupId,
                        timeRange}, this.onEndGetItemGroupSalesTimeDataDelegate, this.onGetItemGroupSalesTimeDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetCurrentWorkdayReceipts(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> waiterId, System.Nullable<long> tableId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCurrentWorkdayReceipts(authenticationData, posId, waiterId, tableId, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReceiptListData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetCurrentWorkdayReceipts(System.IAsyncResult result) {
            return base.Channel.EndGetCurrentWorkdayReceipts(result);
        }
        
        private System.IAsyncResult OnBeginGetCurrentWorkdayReceipts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.Nullable<long> waiterId = ((System.Nullable<long>)(inValues[2]));
            System.Nullable<long> tableId = ((System.Nullable<long>)(inValues[3]));
            return ((IZaltarioLiveServer)(this)).BeginGetCurrentWorkdayReceipts(authenticationData, posId, waiterId, tableId, callback, asyncState);
        }
        
        private object[] OnEndGetCurrentWorkdayReceipts(System.IAsyncResult result) {
            ReceiptListData retVal = ((IZaltarioLiveServer)(this)).EndGetCurrentWorkdayReceipts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCurrentWorkdayReceiptsCompleted(object state) {
            if ((this.GetCurrentWorkdayReceiptsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCurrentWorkdayReceiptsCompleted(this, new GetCurrentWorkdayReceiptsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCurrentWorkdayReceiptsAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> waiterId, System.Nullable<long> tableId) {
            this.GetCurrentWorkdayReceiptsAsync(authenticationData, posId, waiterId, tableId, null);
        }
        
        public void GetCurrentWorkdayReceiptsAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> waiterId, System.Nullable<long> tableId, object userState) {
            if ((this.onBeginGetCurrentWorkdayReceiptsDelegate == null)) {
                this.onBeginGetCurrentWorkdayReceiptsDelegate = new BeginOperationDelegate(this.OnBeginGetCurrentWorkdayReceipts);
            }
            if ((this.onEndGetCurrentWorkdayReceiptsDelegate == null)) {
                this.onEndGetCurrentWorkdayReceiptsDelegate = new EndOperationDelegate(this.OnEndGetCurrentWorkdayReceipts);
            }
            if ((this.onGetCurrentWorkdayReceiptsCompletedDelegate == null)) {
                this.onGetCurrentWorkdayReceiptsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrentWorkdayReceiptsCompleted);
            }
            base.InvokeAsync(this.onBeginGetCurrentWorkdayReceiptsDelegate, new object[] {
                        authenticationData,
                        posId,
                        waiterId,
                        tableId}, this.onEndGetCurrentWorkdayReceiptsDelegate, this.onGetCurrentWorkdayReceiptsCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetPeriodStatistics(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPeriodStatistics(authenticationData, posId, timeRange, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        PeriodStatisticsData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetPeriodStatistics(System.IAsyncResult result) {
            return base.Channel.EndGetPeriodStatistics(result);
        }
        
        private System.IAsyncResult OnBeginGetPeriodStatistics(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            TimeRange timeRange = ((TimeRange)(inValues[2]));
            return ((IZaltarioLiveServer)(this)).BeginGetPeriodStatistics(authenticationData, posId, timeRange, callback, asyncState);
        }
        
        private object[] OnEndGetPeriodStatistics(System.IAsyncResult result) {
            PeriodStatisticsData retVal = ((IZaltarioLiveServer)(this)).EndGetPeriodStatistics(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPeriodStatisticsCompleted(object state) {
            if ((this.GetPeriodStatisticsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPeriodStatisticsCompleted(this, new GetPeriodStatisticsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPeriodStatisticsAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange) {
            this.GetPeriodStatisticsAsync(authenticationData, posId, timeRange, null);
        }
        
        public void GetPeriodStatisticsAsync(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, object userState) {
            if ((this.onBeginGetPeriodStatisticsDelegate == null)) {
                this.onBeginGetPeriodStatisticsDelegate = new BeginOperationDelegate(this.OnBeginGetPeriodStatistics);
            }
            if ((this.onEndGetPeriodStatisticsDelegate == null)) {
                this.onEndGetPeriodStatisticsDelegate = new EndOperationDelegate(this.OnEndGetPeriodStatistics);
            }
            if ((this.onGetPeriodStatisticsCompletedDelegate == null)) {
                this.onGetPeriodStatisticsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPeriodStatisticsCompleted);
            }
            base.InvokeAsync(this.onBeginGetPeriodStatisticsDelegate, new object[] {
                        authenticationData,
                        posId,
                        timeRange}, this.onEndGetPeriodStatisticsDelegate, this.onGetPeriodStatisticsCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetTableInfoData(AuthenticationData authenticationData, System.Nullable<long> posId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTableInfoData(authenticationData, posId, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TableInfoData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetTableInfoData(System.IAsyncResult result) {
            return base.Channel.EndGetTableInfoData(result);
        }
        
        private System.IAsyncResult OnBeginGetTableInfoData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            return ((IZaltarioLiveServer)(this)).BeginGetTableInfoData(authenticationData, posId, callback, asyncState);
        }
        
        private object[] OnEndGetTableInfoData(System.IAsyncResult result) {
            TableInfoData retVal = ((IZaltarioLiveServer)(this)).EndGetTableInfoData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTableInfoDataCompleted(object state) {
            if ((this.GetTableInfoDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTableInfoDataCompleted(this, new GetTableInfoDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTableInfoDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId) {
            this.GetTableInfoDataAsync(authenticationData, posId, null);
        }
        
        public void GetTableInfoDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, object userState) {
            if ((this.onBeginGetTableInfoDataDelegate == null)) {
                this.onBeginGetTableInfoDataDelegate = new BeginOperationDelegate(this.OnBeginGetTableInfoData);
            }
            if ((this.onEndGetTableInfoDataDelegate == null)) {
                this.onEndGetTableInfoDataDelegate = new EndOperationDelegate(this.OnEndGetTableInfoData);
            }
            if ((this.onGetTableInfoDataCompletedDelegate == null)) {
                this.onGetTableInfoDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTableInfoDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetTableInfoDataDelegate, new object[] {
                        authenticationData,
                        posId}, this.onEndGetTableInfoDataDelegate, this.onGetTableInfoDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetTableOrderData(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> tableId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTableOrderData(authenticationData, posId, tableId, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        TableOrderData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetTableOrderData(System.IAsyncResult result) {
            return base.Channel.EndGetTableOrderData(result);
        }
        
        private System.IAsyncResult OnBeginGetTableOrderData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.Nullable<long> tableId = ((System.Nullable<long>)(inValues[2]));
            return ((IZaltarioLiveServer)(this)).BeginGetTableOrderData(authenticationData, posId, tableId, callback, asyncState);
        }
        
        private object[] OnEndGetTableOrderData(System.IAsyncResult result) {
            TableOrderData retVal = ((IZaltarioLiveServer)(this)).EndGetTableOrderData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTableOrderDataCompleted(object state) {
            if ((this.GetTableOrderDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTableOrderDataCompleted(this, new GetTableOrderDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTableOrderDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> tableId) {
            this.GetTableOrderDataAsync(authenticationData, posId, tableId, null);
        }
        
        public void GetTableOrderDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> tableId, object userState) {
            if ((this.onBeginGetTableOrderDataDelegate == null)) {
                this.onBeginGetTableOrderDataDelegate = new BeginOperationDelegate(this.OnBeginGetTableOrderData);
            }
            if ((this.onEndGetTableOrderDataDelegate == null)) {
                this.onEndGetTableOrderDataDelegate = new EndOperationDelegate(this.OnEndGetTableOrderData);
            }
            if ((this.onGetTableOrderDataCompletedDelegate == null)) {
                this.onGetTableOrderDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTableOrderDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetTableOrderDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        tableId}, this.onEndGetTableOrderDataDelegate, this.onGetTableOrderDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<System.DateTime> toTime, System.Nullable<System.DateTime> fromTime, System.DateTime workday, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEventLogData(authenticationData, posId, toTime, fromTime, workday, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        EventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.Nullable<System.DateTime> toTime = ((System.Nullable<System.DateTime>)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.DateTime workday = ((System.DateTime)(inValues[4]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[5]));
            return ((IZaltarioLiveServer)(this)).BeginGetEventLogData(authenticationData, posId, toTime, fromTime, workday, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetEventLogData(System.IAsyncResult result) {
            EventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEventLogDataCompleted(object state) {
            if ((this.GetEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetEventLogDataCompleted(this, new GetEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<System.DateTime> toTime, System.Nullable<System.DateTime> fromTime, System.DateTime workday, System.Nullable<int> maxReturnedItems) {
            this.GetEventLogDataAsync(authenticationData, posId, toTime, fromTime, workday, maxReturnedItems, null);
        }
        
        public void GetEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<System.DateTime> toTime, System.Nullable<System.DateTime> fromTime, System.DateTime workday, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetEventLogDataDelegate == null)) {
                this.onBeginGetEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetEventLogData);
            }
            if ((this.onEndGetEventLogDataDelegate == null)) {
                this.onEndGetEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetEventLogData);
            }
            if ((this.onGetEventLogDataCompletedDelegate == null)) {
                this.onGetEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        workday,
                        maxReturnedItems}, this.onEndGetEventLogDataDelegate, this.onGetEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetIssueOrderEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetIssueOrderEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        IssueOrderEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetIssueOrderEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetIssueOrderEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetIssueOrderEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetIssueOrderEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetIssueOrderEventLogData(System.IAsyncResult result) {
            IssueOrderEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetIssueOrderEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetIssueOrderEventLogDataCompleted(object state) {
            if ((this.GetIssueOrderEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetIssueOrderEventLogDataCompleted(this, new GetIssueOrderEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetIssueOrderEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetIssueOrderEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetIssueOrderEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetIssueOrderEventLogDataDelegate == null)) {
                this.onBeginGetIssueOrderEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetIssueOrderEventLogData);
            }
            if ((this.onEndGetIssueOrderEventLogDataDelegate == null)) {
                this.onEndGetIssueOrderEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetIssueOrderEventLogData);
            }
            if ((this.onGetIssueOrderEventLogDataCompletedDelegate == null)) {
                this.onGetIssueOrderEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIssueOrderEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetIssueOrderEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetIssueOrderEventLogDataDelegate, this.onGetIssueOrderEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetReceiptEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReceiptEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReceiptEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetReceiptEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetReceiptEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetReceiptEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetReceiptEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetReceiptEventLogData(System.IAsyncResult result) {
            ReceiptEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetReceiptEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReceiptEventLogDataCompleted(object state) {
            if ((this.GetReceiptEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetReceiptEventLogDataCompleted(this, new GetReceiptEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReceiptEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetReceiptEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetReceiptEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetReceiptEventLogDataDelegate == null)) {
                this.onBeginGetReceiptEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetReceiptEventLogData);
            }
            if ((this.onEndGetReceiptEventLogDataDelegate == null)) {
                this.onEndGetReceiptEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetReceiptEventLogData);
            }
            if ((this.onGetReceiptEventLogDataCompletedDelegate == null)) {
                this.onGetReceiptEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReceiptEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetReceiptEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetReceiptEventLogDataDelegate, this.onGetReceiptEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        InvoiceEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetInvoiceEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetInvoiceEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetInvoiceEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetInvoiceEventLogData(System.IAsyncResult result) {
            InvoiceEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetInvoiceEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetInvoiceEventLogDataCompleted(object state) {
            if ((this.GetInvoiceEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetInvoiceEventLogDataCompleted(this, new GetInvoiceEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetInvoiceEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetInvoiceEventLogDataDelegate == null)) {
                this.onBeginGetInvoiceEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetInvoiceEventLogData);
            }
            if ((this.onEndGetInvoiceEventLogDataDelegate == null)) {
                this.onEndGetInvoiceEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetInvoiceEventLogData);
            }
            if ((this.onGetInvoiceEventLogDataCompletedDelegate == null)) {
                this.onGetInvoiceEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInvoiceEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetInvoiceEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetInvoiceEventLogDataDelegate, this.onGetInvoiceEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetCashInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCashInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CashInvoiceEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetCashInvoiceEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetCashInvoiceEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetCashInvoiceEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetCashInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetCashInvoiceEventLogData(System.IAsyncResult result) {
            CashInvoiceEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetCashInvoiceEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCashInvoiceEventLogDataCompleted(object state) {
            if ((this.GetCashInvoiceEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCashInvoiceEventLogDataCompleted(this, new GetCashInvoiceEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCashInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetCashInvoiceEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetCashInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetCashInvoiceEventLogDataDelegate == null)) {
                this.onBeginGetCashInvoiceEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetCashInvoiceEventLogData);
            }
            if ((this.onEndGetCashInvoiceEventLogDataDelegate == null)) {
                this.onEndGetCashInvoiceEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetCashInvoiceEventLogData);
            }
            if ((this.onGetCashInvoiceEventLogDataCompletedDelegate == null)) {
                this.onGetCashInvoiceEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCashInvoiceEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetCashInvoiceEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetCashInvoiceEventLogDataDelegate, this.onGetCashInvoiceEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetCancelItemEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCancelItemEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelItemEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetCancelItemEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetCancelItemEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetCancelItemEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetCancelItemEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetCancelItemEventLogData(System.IAsyncResult result) {
            CancelItemEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetCancelItemEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCancelItemEventLogDataCompleted(object state) {
            if ((this.GetCancelItemEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCancelItemEventLogDataCompleted(this, new GetCancelItemEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCancelItemEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetCancelItemEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetCancelItemEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetCancelItemEventLogDataDelegate == null)) {
                this.onBeginGetCancelItemEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetCancelItemEventLogData);
            }
            if ((this.onEndGetCancelItemEventLogDataDelegate == null)) {
                this.onEndGetCancelItemEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetCancelItemEventLogData);
            }
            if ((this.onGetCancelItemEventLogDataCompletedDelegate == null)) {
                this.onGetCancelItemEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCancelItemEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetCancelItemEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetCancelItemEventLogDataDelegate, this.onGetCancelItemEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetCancelOrderEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCancelOrderEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelOrderEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetCancelOrderEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetCancelOrderEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetCancelOrderEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetCancelOrderEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetCancelOrderEventLogData(System.IAsyncResult result) {
            CancelOrderEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetCancelOrderEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCancelOrderEventLogDataCompleted(object state) {
            if ((this.GetCancelOrderEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCancelOrderEventLogDataCompleted(this, new GetCancelOrderEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCancelOrderEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetCancelOrderEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetCancelOrderEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetCancelOrderEventLogDataDelegate == null)) {
                this.onBeginGetCancelOrderEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetCancelOrderEventLogData);
            }
            if ((this.onEndGetCancelOrderEventLogDataDelegate == null)) {
                this.onEndGetCancelOrderEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetCancelOrderEventLogData);
            }
            if ((this.onGetCancelOrderEventLogDataCompletedDelegate == null)) {
                this.onGetCancelOrderEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCancelOrderEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetCancelOrderEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetCancelOrderEventLogDataDelegate, this.onGetCancelOrderEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetCancelReceiptEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCancelReceiptEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelReceiptEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetCancelReceiptEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetCancelReceiptEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetCancelReceiptEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetCancelReceiptEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetCancelReceiptEventLogData(System.IAsyncResult result) {
            CancelReceiptEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetCancelReceiptEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCancelReceiptEventLogDataCompleted(object state) {
            if ((this.GetCancelReceiptEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCancelReceiptEventLogDataCompleted(this, new GetCancelReceiptEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCancelReceiptEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetCancelReceiptEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetCancelReceiptEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetCancelReceiptEventLogDataDelegate == null)) {
                this.onBeginGetCancelReceiptEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetCancelReceiptEventLogData);
            }
            if ((this.onEndGetCancelReceiptEventLogDataDelegate == null)) {
                this.onEndGetCancelReceiptEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetCancelReceiptEventLogData);
            }
            if ((this.onGetCancelReceiptEventLogDataCompletedDelegate == null)) {
                this.onGetCancelReceiptEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCancelReceiptEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetCancelReceiptEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetCancelReceiptEventLogDataDelegate, this.onGetCancelReceiptEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetCancelInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCancelInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelInvoiceEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetCancelInvoiceEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetCancelInvoiceEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetCancelInvoiceEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetCancelInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetCancelInvoiceEventLogData(System.IAsyncResult result) {
            CancelInvoiceEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetCancelInvoiceEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCancelInvoiceEventLogDataCompleted(object state) {
            if ((this.GetCancelInvoiceEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCancelInvoiceEventLogDataCompleted(this, new GetCancelInvoiceEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCancelInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetCancelInvoiceEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetCancelInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetCancelInvoiceEventLogDataDelegate == null)) {
                this.onBeginGetCancelInvoiceEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetCancelInvoiceEventLogData);
            }
            if ((this.onEndGetCancelInvoiceEventLogDataDelegate == null)) {
                this.onEndGetCancelInvoiceEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetCancelInvoiceEventLogData);
            }
            if ((this.onGetCancelInvoiceEventLogDataCompletedDelegate == null)) {
                this.onGetCancelInvoiceEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCancelInvoiceEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetCancelInvoiceEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetCancelInvoiceEventLogDataDelegate, this.onGetCancelInvoiceEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetCancelCashInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCancelCashInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelCashInvoiceEventLogData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetCancelCashInvoiceEventLogData(System.IAsyncResult result) {
            return base.Channel.EndGetCancelCashInvoiceEventLogData(result);
        }
        
        private System.IAsyncResult OnBeginGetCancelCashInvoiceEventLogData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            System.DateTime toTime = ((System.DateTime)(inValues[2]));
            System.Nullable<System.DateTime> fromTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<int> maxReturnedItems = ((System.Nullable<int>)(inValues[4]));
            return ((IZaltarioLiveServer)(this)).BeginGetCancelCashInvoiceEventLogData(authenticationData, posId, toTime, fromTime, maxReturnedItems, callback, asyncState);
        }
        
        private object[] OnEndGetCancelCashInvoiceEventLogData(System.IAsyncResult result) {
            CancelCashInvoiceEventLogData retVal = ((IZaltarioLiveServer)(this)).EndGetCancelCashInvoiceEventLogData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCancelCashInvoiceEventLogDataCompleted(object state) {
            if ((this.GetCancelCashInvoiceEventLogDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCancelCashInvoiceEventLogDataCompleted(this, new GetCancelCashInvoiceEventLogDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCancelCashInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems) {
            this.GetCancelCashInvoiceEventLogDataAsync(authenticationData, posId, toTime, fromTime, maxReturnedItems, null);
        }
        
        public void GetCancelCashInvoiceEventLogDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, object userState) {
            if ((this.onBeginGetCancelCashInvoiceEventLogDataDelegate == null)) {
                this.onBeginGetCancelCashInvoiceEventLogDataDelegate = new BeginOperationDelegate(this.OnBeginGetCancelCashInvoiceEventLogData);
            }
            if ((this.onEndGetCancelCashInvoiceEventLogDataDelegate == null)) {
                this.onEndGetCancelCashInvoiceEventLogDataDelegate = new EndOperationDelegate(this.OnEndGetCancelCashInvoiceEventLogData);
            }
            if ((this.onGetCancelCashInvoiceEventLogDataCompletedDelegate == null)) {
                this.onGetCancelCashInvoiceEventLogDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCancelCashInvoiceEventLogDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetCancelCashInvoiceEventLogDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        toTime,
                        fromTime,
                        maxReturnedItems}, this.onEndGetCancelCashInvoiceEventLogDataDelegate, this.onGetCancelCashInvoiceEventLogDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetVersionInfoData(AuthenticationData authenticationData, System.Nullable<long> posId, int clientVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVersionInfoData(authenticationData, posId, clientVersion, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        VersionInfoData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetVersionInfoData(System.IAsyncResult result) {
            return base.Channel.EndGetVersionInfoData(result);
        }
        
        private System.IAsyncResult OnBeginGetVersionInfoData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            int clientVersion = ((int)(inValues[2]));
            return ((IZaltarioLiveServer)(this)).BeginGetVersionInfoData(authenticationData, posId, clientVersion, callback, asyncState);
        }
        
        private object[] OnEndGetVersionInfoData(System.IAsyncResult result) {
            VersionInfoData retVal = ((IZaltarioLiveServer)(this)).EndGetVersionInfoData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVersionInfoDataCompleted(object state) {
            if ((this.GetVersionInfoDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetVersionInfoDataCompleted(this, new GetVersionInfoDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetVersionInfoDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, int clientVersion) {
            this.GetVersionInfoDataAsync(authenticationData, posId, clientVersion, null);
        }
        
        public void GetVersionInfoDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, int clientVersion, object userState) {
            if ((this.onBeginGetVersionInfoDataDelegate == null)) {
                this.onBeginGetVersionInfoDataDelegate = new BeginOperationDelegate(this.OnBeginGetVersionInfoData);
            }
            if ((this.onEndGetVersionInfoDataDelegate == null)) {
                this.onEndGetVersionInfoDataDelegate = new EndOperationDelegate(this.OnEndGetVersionInfoData);
            }
            if ((this.onGetVersionInfoDataCompletedDelegate == null)) {
                this.onGetVersionInfoDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetVersionInfoDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetVersionInfoDataDelegate, new object[] {
                        authenticationData,
                        posId,
                        clientVersion}, this.onEndGetVersionInfoDataDelegate, this.onGetVersionInfoDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginGetUpdateData(AuthenticationData authenticationData, System.Nullable<long> posId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUpdateData(authenticationData, posId, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateData Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndGetUpdateData(System.IAsyncResult result) {
            return base.Channel.EndGetUpdateData(result);
        }
        
        private System.IAsyncResult OnBeginGetUpdateData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AuthenticationData authenticationData = ((AuthenticationData)(inValues[0]));
            System.Nullable<long> posId = ((System.Nullable<long>)(inValues[1]));
            return ((IZaltarioLiveServer)(this)).BeginGetUpdateData(authenticationData, posId, callback, asyncState);
        }
        
        private object[] OnEndGetUpdateData(System.IAsyncResult result) {
            UpdateData retVal = ((IZaltarioLiveServer)(this)).EndGetUpdateData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUpdateDataCompleted(object state) {
            if ((this.GetUpdateDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUpdateDataCompleted(this, new GetUpdateDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUpdateDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId) {
            this.GetUpdateDataAsync(authenticationData, posId, null);
        }
        
        public void GetUpdateDataAsync(AuthenticationData authenticationData, System.Nullable<long> posId, object userState) {
            if ((this.onBeginGetUpdateDataDelegate == null)) {
                this.onBeginGetUpdateDataDelegate = new BeginOperationDelegate(this.OnBeginGetUpdateData);
            }
            if ((this.onEndGetUpdateDataDelegate == null)) {
                this.onEndGetUpdateDataDelegate = new EndOperationDelegate(this.OnEndGetUpdateData);
            }
            if ((this.onGetUpdateDataCompletedDelegate == null)) {
                this.onGetUpdateDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUpdateDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetUpdateDataDelegate, new object[] {
                        authenticationData,
                        posId}, this.onEndGetUpdateDataDelegate, this.onGetUpdateDataCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.BeginCheckConnection(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckConnection(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        void Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer.EndCheckConnection(System.IAsyncResult result) {
            base.Channel.EndCheckConnection(result);
        }
        
        private System.IAsyncResult OnBeginCheckConnection(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IZaltarioLiveServer)(this)).BeginCheckConnection(callback, asyncState);
        }
        
        private object[] OnEndCheckConnection(System.IAsyncResult result) {
            ((IZaltarioLiveServer)(this)).EndCheckConnection(result);
            return null;
        }
        
        private void OnCheckConnectionCompleted(object state) {
            if ((this.CheckConnectionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CheckConnectionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CheckConnectionAsync() {
            this.CheckConnectionAsync(null);
        }
        
        public void CheckConnectionAsync(object userState) {
            if ((this.onBeginCheckConnectionDelegate == null)) {
                this.onBeginCheckConnectionDelegate = new BeginOperationDelegate(this.OnBeginCheckConnection);
            }
            if ((this.onEndCheckConnectionDelegate == null)) {
                this.onEndCheckConnectionDelegate = new EndOperationDelegate(this.OnEndCheckConnection);
            }
            if ((this.onCheckConnectionCompletedDelegate == null)) {
                this.onCheckConnectionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckConnectionCompleted);
            }
            base.InvokeAsync(this.onBeginCheckConnectionDelegate, null, this.onEndCheckConnectionDelegate, this.onCheckConnectionCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer CreateChannel() {
            return new ZaltarioLiveServerClientChannel(this);
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IZaltarioLiveServer)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.MaxReceivedMessageSize = int.MaxValue;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IZaltarioLiveServer)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:4004/");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return ZaltarioLiveServerClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IZaltarioLiveServer);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return ZaltarioLiveServerClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IZaltarioLiveServer);
        }
        
        private class ZaltarioLiveServerClientChannel : ChannelBase<IZaltarioLiveServer>, IZaltarioLiveServer {
            
            public ZaltarioLiveServerClientChannel(System.ServiceModel.ClientBase<Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS.IZaltarioLiveServer> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetAuthenticationToken(string request, string deviceName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = request;
                _args[1] = deviceName;
                System.IAsyncResult _result = base.BeginInvoke("GetAuthenticationToken", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetAuthenticationToken(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetAuthenticationToken", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetVersionInfo(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetVersionInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetVersionInfo(out int minSupportedClientVersion, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("GetVersionInfo", _args, result)));
                minSupportedClientVersion = ((int)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetEstablishmentData(AuthenticationData authenticationData, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = authenticationData;
                System.IAsyncResult _result = base.BeginInvoke("GetEstablishmentData", _args, callback, asyncState);
                return _result;
            }
            
            public EstablishmentData EndGetEstablishmentData(System.IAsyncResult result) {
                object[] _args = new object[0];
                EstablishmentData _result = ((EstablishmentData)(base.EndInvoke("GetEstablishmentData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTotalByWaiters(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = range;
                System.IAsyncResult _result = base.BeginInvoke("GetTotalByWaiters", _args, callback, asyncState);
                return _result;
            }
            
            public TotalByWaitersData EndGetTotalByWaiters(System.IAsyncResult result) {
                object[] _args = new object[0];
                TotalByWaitersData _result = ((TotalByWaitersData)(base.EndInvoke("GetTotalByWaiters", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetWaiterSummary(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange range, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = waiterId;
                _args[3] = range;
                System.IAsyncResult _result = base.BeginInvoke("GetWaiterSummary", _args, callback, asyncState);
                return _result;
            }
            
            public WaiterSummaryData EndGetWaiterSummary(System.IAsyncResult result) {
                object[] _args = new object[0];
                WaiterSummaryData _result = ((WaiterSummaryData)(base.EndInvoke("GetWaiterSummary", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTotalByPaymentType(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange range, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = range;
                System.IAsyncResult _result = base.BeginInvoke("GetTotalByPaymentType", _args, callback, asyncState);
                return _result;
            }
            
            public TotalByPaymentTypeData EndGetTotalByPaymentType(System.IAsyncResult result) {
                object[] _args = new object[0];
                TotalByPaymentTypeData _result = ((TotalByPaymentTypeData)(base.EndInvoke("GetTotalByPaymentType", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetItemGroupsTurnover(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> parentGroupId, System.Nullable<long> parentBackofficeGroupId, string parentGroupExternalKey, TimeRange range, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = parentGroupId;
                _args[3] = parentBackofficeGroupId;
                _args[4] = parentGroupExternalKey;
                _args[5] = range;
                System.IAsyncResult _result = base.BeginInvoke("GetItemGroupsTurnover", _args, callback, asyncState);
                return _result;
            }
            
            public ItemGroupsTurnoverData EndGetItemGroupsTurnover(System.IAsyncResult result) {
                object[] _args = new object[0];
                ItemGroupsTurnoverData _result = ((ItemGroupsTurnoverData)(base.EndInvoke("GetItemGroupsTurnover", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetItemsSales(GetItemSalesRequest req, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = req;
                System.IAsyncResult _result = base.BeginInvoke("GetItemsSales", _args, callback, asyncState);
                return _result;
            }
            
            public ItemsSalesData EndGetItemsSales(System.IAsyncResult result) {
                object[] _args = new object[0];
                ItemsSalesData _result = ((ItemsSalesData)(base.EndInvoke("GetItemsSales", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetItemSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long itemId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = itemId;
                _args[3] = timeRange;
                System.IAsyncResult _result = base.BeginInvoke("GetItemSalesTimeData", _args, callback, asyncState);
                return _result;
            }
            
            public TimeRangeValuesData EndGetItemSalesTimeData(System.IAsyncResult result) {
                object[] _args = new object[0];
                TimeRangeValuesData _result = ((TimeRangeValuesData)(base.EndInvoke("GetItemSalesTimeData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTotalSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = timeRange;
                System.IAsyncResult _result = base.BeginInvoke("GetTotalSalesTimeData", _args, callback, asyncState);
                return _result;
            }
            
            public TimeRangeValuesData EndGetTotalSalesTimeData(System.IAsyncResult result) {
                object[] _args = new object[0];
                TimeRangeValuesData _result = ((TimeRangeValuesData)(base.EndInvoke("GetTotalSalesTimeData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetWaiterSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long waiterId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = waiterId;
                _args[3] = timeRange;
                System.IAsyncResult _result = base.BeginInvoke("GetWaiterSalesTimeData", _args, callback, asyncState);
                return _result;
            }
            
            public TimeRangeValuesData EndGetWaiterSalesTimeData(System.IAsyncResult result) {
                object[] _args = new object[0];
                TimeRangeValuesData _result = ((TimeRangeValuesData)(base.EndInvoke("GetWaiterSalesTimeData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetItemGroupSalesTimeData(AuthenticationData authenticationData, System.Nullable<long> posId, long itemGroupId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = itemGroupId;
                _args[3] = timeRange;
                System.IAsyncResult _result = base.BeginInvoke("GetItemGroupSalesTimeData", _args, callback, asyncState);
                return _result;
            }
            
            public TimeRangeValuesData EndGetItemGroupSalesTimeData(System.IAsyncResult result) {
                object[] _args = new object[0];
                TimeRangeValuesData _result = ((TimeRangeValuesData)(base.EndInvoke("GetItemGroupSalesTimeData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCurrentWorkdayReceipts(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> waiterId, System.Nullable<long> tableId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = waiterId;
                _args[3] = tableId;
                System.IAsyncResult _result = base.BeginInvoke("GetCurrentWorkdayReceipts", _args, callback, asyncState);
                return _result;
            }
            
            public ReceiptListData EndGetCurrentWorkdayReceipts(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReceiptListData _result = ((ReceiptListData)(base.EndInvoke("GetCurrentWorkdayReceipts", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPeriodStatistics(AuthenticationData authenticationData, System.Nullable<long> posId, TimeRange timeRange, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = timeRange;
                System.IAsyncResult _result = base.BeginInvoke("GetPeriodStatistics", _args, callback, asyncState);
                return _result;
            }
            
            public PeriodStatisticsData EndGetPeriodStatistics(System.IAsyncResult result) {
                object[] _args = new object[0];
                PeriodStatisticsData _result = ((PeriodStatisticsData)(base.EndInvoke("GetPeriodStatistics", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTableInfoData(AuthenticationData authenticationData, System.Nullable<long> posId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = authenticationData;
                _args[1] = posId;
                System.IAsyncResult _result = base.BeginInvoke("GetTableInfoData", _args, callback, asyncState);
                return _result;
            }
            
            public TableInfoData EndGetTableInfoData(System.IAsyncResult result) {
                object[] _args = new object[0];
                TableInfoData _result = ((TableInfoData)(base.EndInvoke("GetTableInfoData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTableOrderData(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<long> tableId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = tableId;
                System.IAsyncResult _result = base.BeginInvoke("GetTableOrderData", _args, callback, asyncState);
                return _result;
            }
            
            public TableOrderData EndGetTableOrderData(System.IAsyncResult result) {
                object[] _args = new object[0];
                TableOrderData _result = ((TableOrderData)(base.EndInvoke("GetTableOrderData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.Nullable<System.DateTime> toTime, System.Nullable<System.DateTime> fromTime, System.DateTime workday, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = workday;
                _args[5] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public EventLogData EndGetEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                EventLogData _result = ((EventLogData)(base.EndInvoke("GetEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetIssueOrderEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetIssueOrderEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public IssueOrderEventLogData EndGetIssueOrderEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                IssueOrderEventLogData _result = ((IssueOrderEventLogData)(base.EndInvoke("GetIssueOrderEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetReceiptEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetReceiptEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public ReceiptEventLogData EndGetReceiptEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                ReceiptEventLogData _result = ((ReceiptEventLogData)(base.EndInvoke("GetReceiptEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetInvoiceEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public InvoiceEventLogData EndGetInvoiceEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                InvoiceEventLogData _result = ((InvoiceEventLogData)(base.EndInvoke("GetInvoiceEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCashInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetCashInvoiceEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public CashInvoiceEventLogData EndGetCashInvoiceEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                CashInvoiceEventLogData _result = ((CashInvoiceEventLogData)(base.EndInvoke("GetCashInvoiceEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCancelItemEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetCancelItemEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public CancelItemEventLogData EndGetCancelItemEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                CancelItemEventLogData _result = ((CancelItemEventLogData)(base.EndInvoke("GetCancelItemEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCancelOrderEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetCancelOrderEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public CancelOrderEventLogData EndGetCancelOrderEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                CancelOrderEventLogData _result = ((CancelOrderEventLogData)(base.EndInvoke("GetCancelOrderEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCancelReceiptEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetCancelReceiptEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public CancelReceiptEventLogData EndGetCancelReceiptEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                CancelReceiptEventLogData _result = ((CancelReceiptEventLogData)(base.EndInvoke("GetCancelReceiptEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCancelInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetCancelInvoiceEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public CancelInvoiceEventLogData EndGetCancelInvoiceEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                CancelInvoiceEventLogData _result = ((CancelInvoiceEventLogData)(base.EndInvoke("GetCancelInvoiceEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCancelCashInvoiceEventLogData(AuthenticationData authenticationData, System.Nullable<long> posId, System.DateTime toTime, System.Nullable<System.DateTime> fromTime, System.Nullable<int> maxReturnedItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = toTime;
                _args[3] = fromTime;
                _args[4] = maxReturnedItems;
                System.IAsyncResult _result = base.BeginInvoke("GetCancelCashInvoiceEventLogData", _args, callback, asyncState);
                return _result;
            }
            
            public CancelCashInvoiceEventLogData EndGetCancelCashInvoiceEventLogData(System.IAsyncResult result) {
                object[] _args = new object[0];
                CancelCashInvoiceEventLogData _result = ((CancelCashInvoiceEventLogData)(base.EndInvoke("GetCancelCashInvoiceEventLogData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetVersionInfoData(AuthenticationData authenticationData, System.Nullable<long> posId, int clientVersion, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = authenticationData;
                _args[1] = posId;
                _args[2] = clientVersion;
                System.IAsyncResult _result = base.BeginInvoke("GetVersionInfoData", _args, callback, asyncState);
                return _result;
            }
            
            public VersionInfoData EndGetVersionInfoData(System.IAsyncResult result) {
                object[] _args = new object[0];
                VersionInfoData _result = ((VersionInfoData)(base.EndInvoke("GetVersionInfoData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUpdateData(AuthenticationData authenticationData, System.Nullable<long> posId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = authenticationData;
                _args[1] = posId;
                System.IAsyncResult _result = base.BeginInvoke("GetUpdateData", _args, callback, asyncState);
                return _result;
            }
            
            public UpdateData EndGetUpdateData(System.IAsyncResult result) {
                object[] _args = new object[0];
                UpdateData _result = ((UpdateData)(base.EndInvoke("GetUpdateData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCheckConnection(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("CheckConnection", _args, callback, asyncState);
                return _result;
            }
            
            public void EndCheckConnection(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("CheckConnection", _args, result);
            }
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IZaltarioLiveServer,
        }
    }
}
