// Stand-in for the Fly POS server (not in the repo): a small working replacement that speaks 006's
// TCP protocol on 127.0.0.1. Every answer is computed from flyserver.json and what clients sent.
// Usage: dotnet run --project stubs/FlyServer [-- --port N] [--data file] [--min-client-version N] [--update file]
// Port 0 picks a free port; the first line printed names the port it listens on. A minimum above the
// data's latest client version raises the latest to it; --update is the APK sent on GetUpdate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Responses;

namespace FlyServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string dataPath = Path.Combine(AppContext.BaseDirectory, "flyserver.json");
			var options = new Dictionary<string, string>();
			for (int i = 0; i + 1 < args.Length; i += 2)
				options[args[i]] = args[i + 1];
			if (options.TryGetValue("--data", out var path))
				dataPath = path;

			var data = FlyData.Load(dataPath);
			var settings = data.Settings;
			if (options.TryGetValue("--port", out var port))
				settings.Port = int.Parse(port);
			if (options.TryGetValue("--min-client-version", out var minimumClientVersion))
			{
				settings.MinimumClientVersion = int.Parse(minimumClientVersion);
				if (settings.MinimumClientVersion > settings.LatestClientVersionCode)
				{
					settings.LatestClientVersionCode = settings.MinimumClientVersion;
					settings.LatestClientVersionName = string.Format("{0}.{1}.{2}", settings.MinimumClientVersion / 1000, settings.MinimumClientVersion / 100 % 10, settings.MinimumClientVersion % 100);
				}
			}
			if (options.TryGetValue("--update", out var update))
				settings.UpdateFile = Path.GetFullPath(update);
			var serializer = new RequestResponseSerializer(true, settings.ServerVersion, settings.MinimumClientVersion);
			var service = new FlyService(data);
			var listener = new TcpListener(IPAddress.Loopback, settings.Port);
			listener.Start();
			Console.WriteLine("Fly server stand-in listening on 127.0.0.1:{0}", ((IPEndPoint)listener.LocalEndpoint).Port);

			while (true)
			{
				var client = listener.AcceptTcpClient();
				Task.Run(() => Serve(client, serializer, service));
			}
		}

		/// <summary>
		/// One request and one reply a connection. The reply is kept under its request id until the
		/// client's ack byte arrives, so a retry with the same id gets it again instead of a second run.
		/// </summary>
		private static void Serve(TcpClient client, RequestResponseSerializer serializer, FlyService service)
		{
			using (client)
			{
				var stream = client.GetStream();
				stream.ReadTimeout = 10000;
				Guid requestId = Guid.Empty;
				byte[] reply;
				try
				{
					var request = (Request)serializer.Deserialize(stream, out _, out _);
					requestId = request.RequestId;
					Console.WriteLine("{0} {1}", DateTime.Now.ToString("HH:mm:ss"), request.GetType().Name);
					reply = service.Execute(request, serializer);
				}
				catch (IncompatibleVersionException e)
				{
					reply = serializer.Serialize(new IncompatibleVersionResponse { IncompatibilityType = e.IncompatibilityType, ActualVersion = e.ActualVersion, MinimumRequiredVersion = e.MinimumRequiredVersion });
				}
				catch (Exception e)
				{
					reply = serializer.Serialize(FlyService.Error(e));
				}

				try
				{
					stream.Write(reply, 0, reply.Length);
					if (stream.ReadByte() == 1)
						service.Acknowledge(requestId);
				}
				catch (IOException e)
				{
					Console.WriteLine("Connection dropped before the ack: {0}", e.Message);
				}
			}
		}
	}
}
