using System;
using System.IO;
using Android.StandIn;
using Zaltario.Analytics.Client.AndroidGui;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using Zaltario.Analytics.Client.AndroidGui.Zxing;

namespace AnalyticsClient
{
    /// <summary>
    /// Does what the device does for the Analytics app: installs it on the Android stand-in (its
    /// GaApplication, then its launcher), and hands the screen to a person on standard input
    /// (tap ID [N], type ID TEXT, back, menu ID, look, quit).
    ///
    ///   --server HOST:PORT  the venue's AnalyticsWS server (default 127.0.0.1:4008, stubs/AnalyticsServer)
    ///   --code CODE         the venue's pairing code (default 4711, the stand-in server's)
    ///   --data DIR          the device's data folder for the app, kept between runs
    ///   --log FILE          where the app's Android log goes
    /// The pairing barcode the venue shows, GA;server;code, is what the scanner's camera sees.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = "127.0.0.1:4008", code = "4711", log = null;
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zaltario-android", "analytics");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--server": server = args[i + 1]; break;
                    case "--code": code = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    case "--log": log = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (log != null)
            {
                Host.Log = new StreamWriter(log, true) { AutoFlush = true };
            }
            CaptureActivity.InFrontOfCamera = "GA;" + server + ";" + code;
            Host.Start(typeof(GaApplication), typeof(LauncherActivity), data);
            return Host.Drive(Console.In, Console.Out);
        }
    }
}
