// Stand-in for the venue's AnalyticsWS SOAP server (not in the repo): SoapCore on ASP.NET Core,
// serving IAnalyticsServer from 003 at http://127.0.0.1:<port>/ and computing every answer from the
// receipts in a small data file (receipts.json beside it).
// Settings: --port (default 4008, the client's default port), --data (the data file).
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Stubs.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = Build(args);
            Console.WriteLine("AnalyticsWS stand-in listening on " + string.Join(", ", app.Urls));
            app.Run();
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var port = builder.Configuration.GetValue("port", 4008);
            var dataFile = builder.Configuration.GetValue("data", Path.Combine(AppContext.BaseDirectory, "receipts.json"));
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<IAnalyticsServer>(new AnalyticsService(dataFile));

            var app = builder.Build();
            ((IApplicationBuilder)app).UseSoapEndpoint<IAnalyticsServer>(options =>
            {
                options.Path = "/";
                options.EncoderOptions = new[] { new SoapEncoderOptions() };
                options.SoapSerializer = SoapSerializer.XmlSerializer;
            });
            app.Urls.Add("http://127.0.0.1:" + port);
            return app;
        }
    }
}
