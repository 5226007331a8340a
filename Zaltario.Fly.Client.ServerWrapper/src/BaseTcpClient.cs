/*
 * Sends one serialized request over a new TCP connection and reads one response back, but first
 * checks ProcessedRequests so that a request whose response is already stored is answered without
 * using the network. The steps are: check the store, serialize with the shared ZaltarioFlyServer
 * serializer, connect within a bounded wait, write the request, and deserialize the reply from the
 * same stream. It then stores the reply under the request's RequestId and writes a single byte 1
 * back to the server. Log messages go through the optional callback passed to the constructor.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Responses;

namespace Zaltario.Fly.Client.ServerWrapper
{
	/// <summary>
	/// Holds only connection settings; each Send creates and closes its own TcpClient, so no socket
	/// is kept between calls.
	/// </summary>
	public class BaseTcpClient
	{
		private static string TAG = typeof (BaseTcpClient).Name;

		private string _TcpServerName;
		private int _TcpServerPort;
		/// <summary>
		/// Timeouts are in milliseconds: the connect timeout bounds the wait on ConnectAsync, and
		/// the send and receive timeouts are copied onto each TcpClient.
		/// </summary>
		private int _ConnectTimeout;
		private int _SendTimeout;
		private int _ReceiveTimeout;
		private ZaltarioFlyServer.LogEventHandler _Log;

		public BaseTcpClient(string tcpServerName, int tcpServerPort, ZaltarioFlyServer.LogEventHandler log, int connectTimeout, int sendTimeout, int receiveTimeout)
		{
			this._TcpServerName = tcpServerName;
			this._TcpServerPort = tcpServerPort;
			this._Log = log;

			this._ConnectTimeout = connectTimeout;
			this._SendTimeout = sendTimeout;
			this._ReceiveTimeout = receiveTimeout;
		}

		/// <summary>
		/// The callback may be null, in which case messages are dropped.
		/// </summary>
		private void OnLog(string tag, string message, Exception e)
		{
			if(_Log != null)
				_Log.Invoke(tag, message, e);
		}

		/// <summary>
		/// The result comes back through the out parameter; failures inside the try are logged and
		/// rethrown, and the finally closes whatever client was created.
		/// </summary>
		public void Send(Request request, bool showDialogOnError, out Response response, ZaltarioFlyServer.LogEventHandler Log)
		{
			// If request was already processed and a response for it is already available, return it
			if(ProcessedRequests.Default.GetResponse(request.RequestId, out response))
			{
				this.OnLog(TAG, string.Format("Response already received. Guid={0}. Returning instance from ProcessedRequests", request.RequestId), null);
				return;
			}

			// Serialize
			this.OnLog(TAG, "Serializing command", null);

			// Serialization runs before any socket exists, so a serializer failure leaves nothing
			// to close and bypasses the catch's logging.
			byte[] commandData = ZaltarioFlyServer.Default.Serializer.Serialize(request);

			this.OnLog(TAG, string.Format("Initializing sending with requestData of size {0} bytes", commandData.Length), null);

			// Send
			TcpClient tcpClient = null;
			try
			{
				// IPAddress.Parse needs _TcpServerName to be a literal IP address; a host name or
				// null throws here, and the catch logs and rethrows it.
				if(IPAddress.Parse(this._TcpServerName).AddressFamily == AddressFamily.InterNetworkV6)
				{
					this.OnLog(TAG, "InternalSend; Create TcpClient IPv6", null);
					tcpClient = new TcpClient(AddressFamily.InterNetworkV6);
				}
				else
				{
					this.OnLog(TAG, "InternalSend; Create TcpClient IPv4", null);
					tcpClient = new TcpClient(AddressFamily.InterNetwork);
				}
				// IPv6 addresses get an IPv6 socket; every other address uses an IPv4 socket.
				tcpClient.ReceiveBufferSize = 65536;
				tcpClient.SendTimeout = this._SendTimeout;
				tcpClient.ReceiveTimeout = this._ReceiveTimeout;

				this.OnLog(TAG, string.Format("InternalSend; BeginConnect; server:port = {0}:{1}", this._TcpServerName, this._TcpServerPort), null);
				// The connect is waited for at most _ConnectTimeout milliseconds; with 5000 the
				// method throws TimeoutException after 5 s, and the finally then closes the
				// client.
				if(!tcpClient.ConnectAsync(this._TcpServerName, this._TcpServerPort).Wait(TimeSpan.FromMilliseconds(this._ConnectTimeout)))
				{
					TimeoutException e = new TimeoutException(string.Format("Connection error. Server {0}:{1}", this._TcpServerName, this._TcpServerPort));
					this.OnLog(TAG, "InternalSend timeout exception", e);
					throw e;
				}

				this.OnLog(TAG, "InternalSend; tcpClient.GetStream", null);
				var netStream = tcpClient.GetStream();

				// Disposing the BinaryWriter at the end of this block also closes netStream, after
				// the success byte has been written.
				using(System.IO.BinaryWriter writer = new System.IO.BinaryWriter(netStream))
				{
					this.OnLog(TAG, string.Format("InternalSend; netStream.Write; dataLength = {0}", commandData.Length), null);

					writer.Write(commandData, 0, commandData.Length);

					this.OnLog(TAG, "InternalSend; netStream.Flush", null);

					writer.Flush();

					this.OnLog(TAG, "InternalSend; Deserialize result; create NetworkReader", null);

					this.OnLog(TAG, "InternalSend; Deserialize result; Deserialize", null);
					long bytesRead;
					long milliseconds;
					// The reply is read from the same stream the request went out on; bytesRead
					// and milliseconds only feed the log line, where the +1 stops a
					// sub-millisecond read from dividing by zero.
					response = (Response)ZaltarioFlyServer.Default.Serializer.Deserialize(netStream,
						out bytesRead, out milliseconds);
					this.OnLog(TAG, string.Format("InternalSend; Deserialize result; Read {0} bytes in {1} milliseconds at {2:0.00} kbps",
						bytesRead, milliseconds,
						bytesRead / (milliseconds + 1)), null);

					// Put response in ProcessedRequests, so in case of network fails, we can retry the operation
					this.OnLog(TAG, string.Format("Putting response {0} in ProcessedRequests", request.RequestId), null);
					ProcessedRequests.Default.PutResponse(request.RequestId, response);

					// We are finished, tell the server it can remove the stored response
					this.OnLog(TAG, "InternalSend; Sending success flag", null);
					// The response is stored before this byte is written, so if this write fails
					// and the exception propagates, a retry with the same RequestId still gets the
					// stored response.
					writer.Write((byte)1);
					writer.Flush();
				}
			}
			catch(Exception e)
			{
				this.OnLog(TAG, "InternalSend exception", e);

				throw;
			}
			finally
			{
				this.OnLog(TAG, "Closing tcpClient", null);

				// tcpClient is still null if the failure came before it was created, for example
				// in IPAddress.Parse.
				if(tcpClient != null)
				{
					try
					{
						// Close errors are only logged, so they cannot replace an exception that
						// is already being rethrown.
						tcpClient.Close();
					}
					catch (Exception e)
					{
						this.OnLog(TAG, "ERROR during tcpClient.Close", e);
					}
				}
			}
		}
	}
}
