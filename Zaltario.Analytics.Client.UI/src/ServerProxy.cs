/*
 * Wraps an AnalyticsServer web-service client in a process-wide single instance that must be
 * created with Initialize before Default is read. Each public service method gives ServerCall a
 * delegate that calls the service, usually with the application's AuthenticationData and PosId.
 * The delegate wraps the reply and the request in a Result and passes it to the callback, and the
 * same callback also receives error results. ServerCall runs that work on a new thread and repeats
 * it after a WebException while a Disconnected handler asks for a retry, dropping the client each
 * time. The client is built lazily under a lock on the instance and dropped whenever the URL
 * changes.
 */
using System;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using Zaltario.Analytics.Client.UI.AnalyticsWS;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.UI
{
	public class ServerProxy
	{
		#region Fields
		/// <summary>
		/// Set once by Initialize; Default throws while it is null and Initialize throws once it is
		/// set, so the instance is never replaced.
		/// </summary>
		static ServerProxy _Default;
		/// <summary>
		/// Built on demand by Server and set back to null by InvalidateService, so the next call
		/// builds a fresh client with the current _Url.
		/// </summary>
		AnalyticsServer _Server;
		string _Url; 
		#endregion

		#region Properties
		public static ServerProxy Default
		{
			get
			{
				if (_Default == null)
				{
					throw new Exception("ServerProxy not initialized. Call Initialize() first.");
				}

				return _Default;
			}
		} 
		#endregion
		#region Events
		/// <summary>
		/// Raised with an out flag after a WebException; a handler that sets the flag to true makes
		/// ServerCall run the same action again.
		/// </summary>
		public event DisconnectedEventHandler Disconnected; 
		/// <summary>
		/// Raised after every action that completes without throwing, including each success that
		/// follows retries.
		/// </summary>
		public event ConnectedEventHandler Connected;
		#endregion

		#region Initialization
		public static bool IsInitialized
		{
			get { return _Default != null; }
		}

		/// <summary>
		/// Must run before any use of Default; a second call throws instead of changing the
		/// address, which afterwards can only change through Url or SetServerAddress.
		/// </summary>
		public static void Initialize(string url)
		{
			if (_Default != null)
			{
				throw new Exception("ServerProxy already initialized");
			}

			_Default = new ServerProxy(url);
		}

		private ServerProxy(string url)
		{
			_Url = url;
		}
		#endregion

		#region Service methods
		/// <summary>
		/// The delegate runs on ServerCall's worker thread, so callback is invoked on that thread
		/// and not on the caller's.
		/// </summary>
		public void GetTotalByWaiters(MobileFramework.UI.Request<TotalByWaitersData> request, TimeRange timeRange, Action<MobileFramework.UI.Result<TotalByWaitersData>> callback)
		{

			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetTotalByWaiters(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, timeRange);

					var serverResult = new MobileFramework.UI.Result<TotalByWaitersData>(request, result);
					callback(serverResult);
				}, callback);
		}

		public void GetWaiterSummary(MobileFramework.UI.Request<WaiterSummaryData> request, long waiterId, TimeRange timeRange, Action<MobileFramework.UI.Result<WaiterSummaryData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetWaiterSummary(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, waiterId, timeRange);

					callback(new MobileFramework.UI.Result<WaiterSummaryData>(request, result));

				}, callback);
		}

		public void GetTotalByPaymentType(MobileFramework.UI.Request<TotalByPaymentTypeData> request, TimeRange timeRange, Action<MobileFramework.UI.Result<TotalByPaymentTypeData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetTotalByPaymentType(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, timeRange);

					callback(new MobileFramework.UI.Result<TotalByPaymentTypeData>(request, result));

				}, callback);
		}

		/// <summary>
		/// The service receives parentGroupId before timeRange here, the reverse of the argument
		/// order GetItemsSales uses.
		/// </summary>
		public void GetItemGroupsTurnover(MobileFramework.UI.Request<ItemGroupsTurnoverData> request, TimeRange timeRange, long? parentGroupId, Action<MobileFramework.UI.Result<ItemGroupsTurnoverData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetItemGroupsTurnover(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, parentGroupId, timeRange);

					callback(new MobileFramework.UI.Result<ItemGroupsTurnoverData>(request, result));

				}, callback);
		}

		public void GetItemsSales(MobileFramework.UI.Request<ItemsSalesData> request, TimeRange timeRange, long? parentGroupId, Action<MobileFramework.UI.Result<ItemsSalesData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetItemsSales(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, timeRange, parentGroupId);
					callback(new MobileFramework.UI.Result<ItemsSalesData>(request, result));

				}, callback);
		}

		public void GetTotalSalesTimeData(MobileFramework.UI.Request<TimeRangeValuesData> request, TimeRange timeRange, Action<MobileFramework.UI.Result<TimeRangeValuesData>> callback)
		{
			this.ServerCall(request, delegate
			{
				callback(new MobileFramework.UI.Result<TimeRangeValuesData>(request, this.Server.GetTotalSalesTimeData(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, timeRange)));
			}, callback);
		}

		public void GetWaiterSalesTimeData(MobileFramework.UI.Request<TimeRangeValuesData> request, TimeRange timeRange, long waiterId, Action<MobileFramework.UI.Result<TimeRangeValuesData>> callback)
		{
			this.ServerCall(request, delegate
			{
				callback(new MobileFramework.UI.Result<TimeRangeValuesData>(request, this.Server.GetWaiterSalesTimeData(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, waiterId, timeRange)));
			}, callback);
		}

		public void GetItemSalesTimeData(MobileFramework.UI.Request<TimeRangeValuesData> request, long itemId ,TimeRange timeRange, Action<MobileFramework.UI.Result<TimeRangeValuesData>> callback)
		{
			this.ServerCall(request, delegate
			{
				callback(new MobileFramework.UI.Result<TimeRangeValuesData>(request, this.Server.GetItemSalesTimeData(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, itemId, timeRange)));
			}, callback);
		}

		public void GetItemGroupSalesTimeData(MobileFramework.UI.Request<TimeRangeValuesData> request, long itemGroupId, TimeRange timeRange, Action<MobileFramework.UI.Result<TimeRangeValuesData>> callback)
		{
			this.ServerCall(request, delegate
			{
				callback(new MobileFramework.UI.Result<TimeRangeValuesData>(request, this.Server.GetItemGroupSalesTimeData(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, itemGroupId, timeRange)));
			}, callback);
		}

		public void GetPeriodStatistics(MobileFramework.UI.Request<PeriodStatisticsData> request, TimeRange timeRange, Action<MobileFramework.UI.Result<PeriodStatisticsData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetPeriodStatistics(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, timeRange);
					callback(new MobileFramework.UI.Result<PeriodStatisticsData>(request, result));

				}, callback);
		}


		/// <summary>
		/// Issues the same service call as GetTotalSalesTimeData, only written with an intermediate
		/// variable.
		/// </summary>
		public void GetTotalTurnoverTimeData(MobileFramework.UI.Request<TimeRangeValuesData> request, TimeRange timeRange, Action<MobileFramework.UI.Result<TimeRangeValuesData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetTotalSalesTimeData(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, timeRange);
					callback(new MobileFramework.UI.Result<TimeRangeValuesData>(request, result));

				}, callback);
		}

		/// <summary>
		/// Sends only the authentication data, with no PosId.
		/// </summary>
		public void GetEstablishmentData(MobileFramework.UI.Request<EstablishmentData> request, Action<MobileFramework.UI.Result<EstablishmentData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetEstablishmentData(PmApplication.Default.AuthenticationData);
					callback(new MobileFramework.UI.Result<EstablishmentData>(request, result));

				}, callback);
		}

		public void GetVersionInfoData(MobileFramework.UI.Request<VersionInfoData> request, int clientVersion, Action<MobileFramework.UI.Result<VersionInfoData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetVersionInfoData(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, clientVersion);
					callback(new MobileFramework.UI.Result<VersionInfoData>(request, result));

				}, callback);
		}

		public void GetUpdateData(MobileFramework.UI.Request<UpdateData> request, Action<MobileFramework.UI.Result<UpdateData>> callback)
		{
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetUpdateData(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId);
					callback(new MobileFramework.UI.Result<UpdateData>(request, result));

				}, callback);
		}

		/// <summary>
		/// Requests the full period statistics from the service and hands the callback only their
		/// GuestCount part.
		/// </summary>
		internal void GetTotalByWaiters(string login, MobileFramework.UI.Request<GuestCountStatRecord> request, TimeRange timeRange, Action<MobileFramework.UI.Result<GuestCountStatRecord>> callback)
		{ 
			this.ServerCall(request,
				delegate
				{

					var result = this.Server.GetPeriodStatistics(PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, timeRange);

					callback(new MobileFramework.UI.Result<GuestCountStatRecord>(request, result.GuestCount));
				}, callback);
		} 
		#endregion

		#region Communication core methods
		/// <summary>
		/// Manage retries on Connected/Disconnected Event 
		/// </summary>
		public void ServerCall<T>(MobileFramework.UI.Request<T> request, Action action, Action<MobileFramework.UI.Result<T>> errorAction)
		{
			// The method returns at once; all work, retries and callbacks happen on this new
			// thread, one thread per call.
			var thread = new Thread(delegate()
			{

				var error = true;
				// Retry loop
				while (error)
				{
					try
					{
						// Cleared before each attempt, so a success or a non-network exception
						// ends the loop; only a WebException whose Disconnected handler asks to
						// retry sets it back to true.
						error = false;

						// The callback runs inside this try, so an exception thrown by the
						// callback itself is caught below and reported to the same callback as an
						// error result.
						action();

						// Auto-reconnection and notification
						this.OnConnected();
					}
					catch (WebException ex)
					{
						// Auto-reconnection and notification
						error = this.OnDisconnected();

						// Invalidate service
						this.InvalidateService();

						// If disconnected will not reconnect
						// send network error result 
						if (!error)
						{
							// The true flag marks a network failure; the loop then ends because
							// error is false.
							errorAction(new MobileFramework.UI.Result<T>(request, ex, true));
						}
					}
					catch(Exception ex)
					{
						// Any other exception is reported with the flag false and is never
						// retried.
						errorAction(new MobileFramework.UI.Result<T>(request, ex, false));
					}
				}

			});
			// IsBackground is left at its default of false, so a pending call keeps the process
			// alive until it finishes.
			thread.Start();
		} 

		/// <summary>
		/// Runs on its own thread without ServerCall's retry loop, so Connected and Disconnected
		/// are not raised. Every exception, network or not, comes back flagged true. The login is
		/// sent appended to the device id.
		/// </summary>
		public void GetAuthenticationToken(MobileFramework.UI.Request<AuthenticationInfo> request, string login, Action<MobileFramework.UI.Result<AuthenticationInfo>> callback)
		{
			var thread = new Thread(delegate()
			{
				try
				{
					callback(new MobileFramework.UI.Result<AuthenticationInfo>(request, this.Server.GetAuthenticationToken(PmApplication.Default.DeviceIdProvider.GetDeviceId() + login, PmApplication.Default.DeviceIdProvider.GetDeviceName())));
				}
				catch(Exception ex)
				{
					callback(new MobileFramework.UI.Result<AuthenticationInfo>(request, ex, true));
				}

			});
			thread.Start();
		}

		#endregion

		#region Connection management
		/// <summary>
		/// Under lock(this) concurrent worker threads share one client; the Url setter takes the
		/// same lock, so a URL change cannot interleave with client creation.
		/// </summary>
		AnalyticsServer Server
		{
			get
			{
				lock (this)
				{
					if(this._Server == null)
					{
						this._Server = new AnalyticsServer();
						this._Server.Timeout = 2000000;
						this._Server.Url = this._Url;
					}
					return _Server;
				}
			}
		}


		public string Url
		{
			get { return this._Url; }
			// Only a real change drops the client, so assigning the same URL keeps the current
			// connection object.
			set 
			{
				if (this._Url != value)
				{
					lock(this)
					{
						this._Url = value;
						this.InvalidateService();
					}
				}
			}
		}

		/// <summary>
		/// With no subscriber the result stays false, so ServerCall stops retrying and reports the
		/// network error.
		/// </summary>
		bool OnDisconnected()
		{
			var retry = false;

			if(this.Disconnected != null)
			{
				this.Disconnected(out retry);
			}

			return retry;
		}

		void OnConnected()
		{
			if(this.Connected != null)
			{
				this.Connected();
			}
		}
		
		/// <summary>
		/// Takes no lock itself; the Url setter calls it while holding lock(this), while ServerCall
		/// and SetServerAddress call it without one.
		/// </summary>
		void InvalidateService()
		{
			this._Server = null;
		} 

		internal void SetServerAddress(string server, int port)
		{
			// The URL is made from the http scheme, the server, a colon, the port and a trailing
			// slash.
			var newUrl = String.Format("http://{0}:{1}/", server, port);

			// As in the Url setter, the client is dropped only when the address really changes,
			// but here no lock is taken.
			if(newUrl != this._Url)
			{
				this._Url = newUrl;
				this.InvalidateService();
			}
		}
		#endregion
	}
}
