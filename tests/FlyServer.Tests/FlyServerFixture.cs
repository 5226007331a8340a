using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Responses;

namespace FlyServer.Tests
{
	/// <summary>
	/// The Fly server stand-in as its own process on a free port, started and stopped by the tests.
	/// </summary>
	public sealed class FlyServerProcess : IDisposable
	{
		private readonly Process _Process;

		public int Port { get; }

		public FlyServerProcess(params string[] options)
		{
			string dll = typeof(FlyServerProcess).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "FlyServerDll").Value;
			var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			foreach (var argument in new[] { dll, "--port", "0" }.Concat(options))
				start.ArgumentList.Add(argument);
			_Process = Process.Start(start);

			var firstLine = Task.Run(() => _Process.StandardOutput.ReadLine());
			if (!firstLine.Wait(TimeSpan.FromSeconds(30)) || firstLine.Result == null)
			{
				Dispose();
				throw new Exception("The Fly server stand-in did not start.");
			}
			Port = int.Parse(firstLine.Result.Substring(firstLine.Result.LastIndexOf(':') + 1));
			// The server logs each request; the rest of its output is read and dropped.
			Task.Run(() => _Process.StandardOutput.ReadToEnd());
		}

		public void Dispose()
		{
			_Process.Kill(true);
			_Process.WaitForExit();
			_Process.Dispose();
		}
	}

	/// <summary>
	/// 007's client as the app sets it up: initialized once, pointed at the stand-in, the device
	/// paired and the first workstation picked after CheckVersion.
	/// </summary>
	public sealed class FlyClientFixture : IDisposable
	{
		public const int ClientVersion = 1040;
		public const string DeviceId = "test-device";

		public FlyServerProcess Server { get; } = new FlyServerProcess();

		public string Token { get; }

		public long WorkStationId { get; }

		public FlyClientFixture()
		{
			try
			{
				ZaltarioFlyServer.Initialize(ClientVersion, 1036, 2000, 10000, 10000);
				ClientCache.Initialize(null);
				ClientConfiguration.Initialize(null);
				UseServer(Server);

				var pairing = (GetAuthenticationDataResponse)ZaltarioFlyServer.Default.ExecuteRequest(new GetAuthenticationDataRequest(Guid.NewGuid()) { RequestString = DeviceId + "4321", DeviceName = "Test" });
				Token = pairing.AuthenticationToken;

				var version = Execute<CheckVersionResponse>(new CheckVersionRequest(Guid.NewGuid()) { ClientVersion = ClientVersion });
				ClientCache.Default.WorkStations = version.WorkStations;
				WorkStationId = version.WorkStations[0].Id;
				ClientCache.Default.ChangeCurrentRadnaStanica(WorkStationId);
			}
			catch
			{
				Server.Dispose();
				throw;
			}
		}

		public void UseServer(FlyServerProcess server)
		{
			ZaltarioFlyServer.Default.SetServer(ServerConnectionType.Standard, "127.0.0.1", server.Port, 2000, 10000, 10000);
		}

		/// <summary>Sends a protected request with this device's credentials, as ServerProxy does.</summary>
		public T Execute<T>(ProtectedRequest request) where T : Response
		{
			request.DeviceId = DeviceId;
			request.AuthenticationToken = Token;
			return (T)ZaltarioFlyServer.Default.ExecuteRequest(request);
		}

		public void Dispose()
		{
			Server.Dispose();
		}
	}
}
