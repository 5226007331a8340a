// Stand-in for the ZaltarioLiveWS SOAP server that the Live app (011 ServerProxy) talks to.
// Start: dotnet run --project stubs/LiveServer -- [--port 4004] [--data path/to/livedata.json]
// It listens on 127.0.0.1 only and answers every call from the data file.
using System;
using System.IO;
using System.ServiceModel.Channels;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using SoapCore;

namespace LiveServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = Build(args);
            app.Start();
            Console.WriteLine("LiveServer listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }

        /// <summary>
        /// Builds the server for --port (0 picks a free one) and --data (default: livedata.json
        /// beside the program).
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var port = 4004;
            var dataPath = Path.Combine(AppContext.BaseDirectory, "livedata.json");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--data") dataPath = args[i + 1];
            }

            var builder = WebApplication.CreateBuilder(new string[0]);
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<ILiveService>(new LiveService(LiveData.Load(dataPath)));

            var app = builder.Build();
            ((IApplicationBuilder)app).UseSoapEndpoint<ILiveService>("/", new SoapEncoderOptions { MessageVersion = MessageVersion.Soap11 }, SoapSerializer.DataContractSerializer);
            return app;
        }
    }
}
