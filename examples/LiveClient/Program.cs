using System;
using System.IO;
using Xamarin.Forms.Platform.Android;
using Zaltario.Live.Client.XamarinForms.Droid;

namespace LiveClient
{
    /// <summary>
    /// Does what the device does for the Live app: installs its Android head (010) on the Android
    /// stand-in, starts its launcher activity (MainActivity) and hands the page in front to a person on
    /// standard input (tap NAME [ROW], type NAME TEXT, back, clip TEXT, quit).
    ///
    ///   --server HOST:PORT  the venue's ZaltarioLiveWS server (default 127.0.0.1:4004, stubs/LiveServer)
    ///   --code CODE         the venue's access code (default K7Q2-PAIR, the stand-in server's)
    ///   --data DIR          the device's data folder for the app, kept between runs
    /// The pairing code the venue hands over, zaltariolive://server/code, is printed first: type it
    /// into the pairing prompt, copy it (clip) or show it to the scanner.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = "127.0.0.1:4004", code = "K7Q2-PAIR";
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zaltario-android", "live");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--server": server = args[i + 1]; break;
                    case "--code": code = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            Console.WriteLine("pairing code: zaltariolive://" + server + "/" + code);
            FormsHost.Start(typeof(MainActivity).Assembly, data);
            return FormsHost.Drive(Console.In, Console.Out);
        }
    }
}
