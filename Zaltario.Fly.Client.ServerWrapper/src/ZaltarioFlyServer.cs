/*
 * Client-side entry point that turns a Request into a Response. It holds the serializer, the
 * current server endpoint and the timeouts, and it runs requests one at a time, creating a new
 * BaseTcpClient for each call. Initialize must run once before Default is used, and SetServer
 * supplies the address and port that ExecuteRequest connects to. Before sending, requests are
 * stamped with ClientCache data; after receiving, version and error replies become exceptions.
 * Configuration and cache replies update ClientConfiguration and ClientCache and raise the
 * matching events, and the request's stored response is removed from ProcessedRequests once it has
 * been handled.
 */
using System;
using System.Net.Sockets;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Responses;

namespace Zaltario.Fly.Client.ServerWrapper
{
	public class ZaltarioFlyServer
	{
		private static string TAG = typeof(ZaltarioFlyServer).Name;

		/// <summary>
		/// Every BaseTcpClient reaches this serializer through Default, so the client version and
		/// minimum server version given here apply to all traffic.
		/// </summary>
		public readonly RequestResponseSerializer Serializer;

		public delegate void LogEventHandler(string tag, string message, Exception e);

		public event LogEventHandler Log;

		public delegate void CacheChangedEventHandler();

		public event CacheChangedEventHandler CacheChanged;

		public delegate void ConfigurationDataChangedEventHandler();

		public event ConfigurationDataChangedEventHandler ConfigurationDataChanged;

		public ServerConnectionType ServerConnectionType { get; private set; }

		public string Server { get; private set; }

		public int Port { get; private set; }

		public int ConnectTimeout { get; private set; }

		public int SendTimeout { get; private set; }

		public int ReceiveTimeout { get; private set; }

		private object _RequestLock = new object();

		private static ZaltarioFlyServer _Default;

		/// <summary>
		/// Unlike ProcessedRequests.Default, this getter never creates the instance; it throws
		/// until Initialize has run.
		/// </summary>
		public static ZaltarioFlyServer Default
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				if (_Default == null)
				{
					throw new Exception("ZaltarioFlyServer not initialized. Call Initialize() first.");
				}
				return _Default;
			}
		}

		/// <summary>
		/// Server and Port keep their defaults here, null and 0, so ExecuteRequest cannot connect
		/// until SetServer has been called.
		/// </summary>
		public ZaltarioFlyServer(int clientVersion, int minimumServerVersion, int connectTimeout, int sendTimeout, int receiveTimeout)
		{
			this.Serializer = new RequestResponseSerializer(false, clientVersion, minimumServerVersion);

			this.ConnectTimeout = connectTimeout;
			this.SendTimeout = sendTimeout;
			this.ReceiveTimeout = receiveTimeout;
		}

		public static void Initialize(int clientVersion, int minimumServerVersion, int connectTimeout, int sendTimeout, int receiveTimeout)
		{
			if (_Default != null)
			{
				throw new Exception("ZaltarioFlyServer already initialized");
			}
			_Default = new ZaltarioFlyServer(clientVersion, minimumServerVersion, connectTimeout, sendTimeout, receiveTimeout);
		}

		public void SetServer(ServerConnectionType serverConnectionType, string server, int port, int connectTimeout,
			int sendTimeout, int receiveTimeout)
		{
			this.OnLog(TAG, string.Format("SetServer; New server: serverConnectionType={0}, server={1}, port={2}, ", serverConnectionType, server, port) +
				string.Format("timeouts=C{0},S{1},R{2}; ", connectTimeout, sendTimeout, receiveTimeout) +
				string.Format("Old server: oldServerConnectionType={0}, oldServer={1}, oldPort={2}, ", this.ServerConnectionType, this.Server, this.Port) +
				string.Format("oldTimeouts=C{0},S{1},R{2}", this.ConnectTimeout, this.SendTimeout, this.ReceiveTimeout), null);

			// Returns early only when all six values equal the current ones; if any one of them
			// differs, all six are replaced. The log line above is written in both cases.
			if (!(this.ServerConnectionType != serverConnectionType || this.Server != server || this.Port != port
				|| this.ConnectTimeout != connectTimeout || this.SendTimeout != sendTimeout || this.ReceiveTimeout != receiveTimeout))
			{
				return;
			}

			this.ServerConnectionType = serverConnectionType;
			this.Server = server;
			this.Port = port;
			this.ConnectTimeout = connectTimeout;
			this.SendTimeout = sendTimeout;
			this.ReceiveTimeout = receiveTimeout;
		}

		private void OnLog(string tag, string message, Exception e)
		{
			if (this.Log != null)
			{
				this.Log(tag, message, e);
			}
		}

		private void OnCacheChanged()
		{
			if (this.CacheChanged != null)
			{
				this.CacheChanged();
			}
		}

		private void OnConfigurationDataChanged()
		{
			if (this.ConfigurationDataChanged != null)
			{
				this.ConfigurationDataChanged();
			}
		}

		/// <summary>
		/// lock(this) lets only one request at a time be stamped, sent and applied on this
		/// instance. When timeoutOverrides is given, it replaces all three timeouts, in the order
		/// connect, send, receive.
		/// </summary>
		public Response ExecuteRequest(Request request, Tuple<int, int, int> timeoutOverrides = null)
		{
			lock (this)
			{
				this.OnLog(TAG, string.Format("ExecuteRequest; {0}", request.GetType().Name), null);

				var timeouts = timeoutOverrides != null ?
					timeoutOverrides : new Tuple<int, int, int>(this.ConnectTimeout, this.SendTimeout, this.ReceiveTimeout);

				BaseTcpClient clientBase = new BaseTcpClient(this.Server, this.Port, this.Log,
					timeouts.Item1, timeouts.Item2, timeouts.Item3);
				// A protected request carries the current RadnaStanica id, converted to a string,
				// as its WorkStationId.
				if (request is ProtectedRequest)
				{
					var protectedRequest = request as ProtectedRequest;
					var workStationId = ClientCache.Default.CurrentRadnaStanicaId.ToString();
					protectedRequest.WorkStationId = workStationId;
					this.OnLog(TAG, string.Format("ExecuteRequest; WorkStationId = {0}",
						ClientCache.Default.CurrentRadnaStanicaId), null);
				}
				// The delta request is given the local cache revision. Over Radio, a cache in sync
				// asks only for delta status and NeedsSync set asks for no cache data; any other
				// connection type asks for the full delta. For example, Radio with NeedsSync false
				// gives RequestCacheDeltaStatusOnly.
				if (request is GetCacheDeltaRequest)
				{
					var deltaRequest = request as GetCacheDeltaRequest;
					var currentRevision = ClientCache.Default.GetCurrentRevision();
					deltaRequest.Revision = currentRevision;

					if (ServerConnectionType == ServerConnectionType.Radio && !ClientCache.Default.NeedsSync)
					{
						deltaRequest.CacheRequestMode = CacheRequestMode.RequestCacheDeltaStatusOnly;
					}
					else if (ServerConnectionType == ServerConnectionType.Radio && ClientCache.Default.NeedsSync)
					{
						deltaRequest.CacheRequestMode = CacheRequestMode.RequestNone;
					}
					else
					{
						deltaRequest.CacheRequestMode = CacheRequestMode.RequestCacheDelta;
					}

					// A login request that is also a delta request always asks for status only,
					// overriding the mode chosen above.
					if (request is LoginRequest)
					{
						deltaRequest.CacheRequestMode = CacheRequestMode.RequestCacheDeltaStatusOnly;
					}

					OnLog(TAG, string.Format("ExecuteRequest; Request is GetCacheDeltaRequest, Revision = {0}",
						currentRevision), null);
				}

				this.OnLog(TAG, "ExecuteRequest; Sending request", null);
				// Send may return a stored response for this RequestId without contacting the
				// server.
				clientBase.Send(request, true, out var response, this.Log);

				this.OnLog(TAG, "ExecuteRequest; Received response", null);

				// Version and error responses are dropped from ProcessedRequests before they throw,
				// so a retry under this RequestId reaches the server again.
				if (response is IncompatibleVersionResponse || response is ErrorResponse)
				{
					ProcessedRequests.Default.RemoveResponse(request.RequestId);
				}

				if (response is IncompatibleVersionResponse)
				{
					var incompatibleVersionResponse = response as IncompatibleVersionResponse;
					var exc = new IncompatibleVersionException(incompatibleVersionResponse.IncompatibilityType,
						incompatibleVersionResponse.ActualVersion,
						incompatibleVersionResponse.MinimumRequiredVersion);
					this.OnLog(TAG, "ExecuteRequest; IncompatibleVersionResponse", exc);
					throw exc;
				}

				if(response is ErrorResponse)
				{
					// The server's error message becomes the outer exception's message; the
					// exception name and the other details go into a nested exception.
					var exc = new Exception((response as ErrorResponse).ErrorMessage, new Exception("Name: " + (response as ErrorResponse).ExceptionName +
						"\nStackTrace: " + (response as ErrorResponse).InnerException +
						"\nInnerException: " + (response as ErrorResponse).InnerException));
					this.OnLog(TAG, "ExecuteRequest; ErrorResponse", exc);

					throw exc;
				}

				// These flags delay both events until after all updates are applied, so handlers
				// see the refreshed cache and configuration.
				bool refreshHappened = false;
				bool configurationDataRefreshHappened = false;

				if (response is GetConfigurationDataResponse)
				{
					this.OnLog(TAG, "ExecuteRequest; Response is GetConfigurationDataResponse, initializing configuration data", null);
					ClientConfiguration.Default.InitConfigurationData(response as GetConfigurationDataResponse);
					configurationDataRefreshHappened = true;
				}

				if (response is GetCacheDeltaResponse)
				{
					var deltaResponse = response as GetCacheDeltaResponse;

					if (deltaResponse.Contents == CacheDeltaResponseContents.CacheDelta)
					{
						this.OnLog(TAG, string.Format("ExecuteRequest; Response is GetCacheDeltaResponse, refreshing cache. Server cache revision = {0}",
							(response as GetCacheDeltaResponse).Revision), null);
						// CacheChanged fires only when Refresh returns true.
						refreshHappened = ClientCache.Default.Refresh(response as GetCacheDeltaResponse);
					}
					else if (deltaResponse.Contents == CacheDeltaResponseContents.CacheDeltaSyncStatus)
					{
						// A CacheDeltaSyncStatus reply carries no data; it only updates
						// NeedsSync, which selects the mode of the next delta request.
						ClientCache.Default.NeedsSync = deltaResponse.IsCacheOutOfSync;
					}
				}

				if (refreshHappened)
				{
					this.OnCacheChanged();
				}
				if (configurationDataRefreshHappened)
				{
					this.OnConfigurationDataChanged();
				}

				this.OnLog(TAG, string.Format("ExecuteRequest; Removing response for request.Guid={0} from ProcessedRequests", request.RequestId), null);
				// Removal on success means the store keeps only responses whose ExecuteRequest did
				// not finish; if Send threw after storing a response, that response stays for a
				// retry.
				ProcessedRequests.Default.RemoveResponse(request.RequestId);

				return response;

			}
		}
	}
}
