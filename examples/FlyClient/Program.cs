using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.StandIn;
using Zaltario.Fly.Client.AndroidGui;
using Zaltario.Fly.Client.AndroidGui.Activities;
using Zaltario.Fly.Client.AndroidGui.Zxing;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyClient
{
    /// <summary>
    /// Does what the device does for the Fly app: installs it on the Android stand-in (its
    /// GfApplication, then its LauncherActivity), and hands the screen to a person on standard input
    /// (tap ID [N], hold ID [N], type ID TEXT, back, menu ID, notification N, look, quit).
    ///
    ///   --server HOST:PORT  the venue's Fly server (default 127.0.0.1:5055, stubs/FlyServer), set in
    ///                       the app's preferences (primaryServerName, primaryPort) as the venue's
    ///                       device setup does
    ///   --secondary HOST:PORT the venue's second server (secondaryServerName, secondaryPort), which the
    ///                       app fails over to with "Switch server on disconnect" ticked
    ///   --account KIND      the venue's account type (serverKind): Standard (default), Orderman or
    ///                       Piccolo; a newer version is offered for download to Piccolo, announced to Orderman
    ///   --code CODE         the pairing code the venue shows (default 4321, the stand-in server's)
    ///   --data DIR          the device's data folder for the app, kept between runs
    ///   --log FILE          where the app's Android log goes
    ///   --printer NAME      pairs a Bluetooth device of that name, as examples/FlyPrint does; at the end
    ///                       what it received is written to DIR/printer.bin, its raster to DIR/printer.pbm
    ///   --device MAKER/MODEL the device's Build.Manufacturer and Build.Model (default unknown/unknown),
    ///                       which pick the card payment's manager: lephone/A930 the PAX terminal,
    ///                       SUNMI/P2 the UniPos app, any other the SoftPOS app
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = "127.0.0.1:5055", code = "4321", log = null, printerName = null, secondary = null, account = null;
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zaltario-android", "fly");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--server": server = args[i + 1]; break;
                    case "--secondary": secondary = args[i + 1]; break;
                    case "--account": account = args[i + 1]; break;
                    case "--code": code = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    case "--log": log = args[i + 1]; break;
                    case "--printer": printerName = args[i + 1]; break;
                    case "--device": Android.OS.Build.Manufacturer = args[i + 1].Split('/')[0]; Android.OS.Build.Model = args[i + 1].Split('/').Last(); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (log != null)
            {
                Host.Log = new StreamWriter(log, true) { AutoFlush = true };
            }
            SetServer(data, server);
            if (secondary != null)
                SetServer(data, secondary, "secondary");
            if (account != null)
                SetPreferences(data, new XElement("int", new XAttribute("name", "serverKind"), new XAttribute("value", (int)Enum.Parse<AccountType>(account, true))));
            CaptureActivity.InFrontOfCamera = code;
            // The card terminals' stand-ins, as the device has them beside the app.
            Stubs.Devices.PaxTerminal.Install();
            Stubs.Devices.UniPosApp.Install();
            Stubs.Devices.IntesaSoftPos.Install();
            // The person has paired the printer in the system's Bluetooth settings.
            var printer = printerName == null ? null : Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Pair(printerName, "00:11:22:33:44:55");
            Host.Start(typeof(GfApplication), typeof(LauncherActivity), data);
            int status = Host.Drive(Console.In, Console.Out);
            if (printer != null)
            {
                // What it received, and its raster as a picture, as examples/FlyPrint writes them.
                byte[] received = printer.Received;
                string output = Path.GetFullPath(Path.Combine(data, "printer.bin"));
                Console.WriteLine($"{received.Length} bytes reached the Bluetooth printer \"{printerName}\"" + (received.Length > 0 ? ", written to " + output : "."));
                if (received.Length > 0)
                {
                    File.WriteAllBytes(output, received);
                    RasterPicture.Write(received, Path.ChangeExtension(output, ".pbm"));
                }
            }
            // The device ends the app's process, and its threads with it.
            Environment.Exit(status);
            return status;
        }

        /// <summary>
        /// Writes a server's address (kind primary or secondary) into the app's default shared preferences.
        /// </summary>
        public static void SetServer(string data, string server, string kind = "primary")
        {
            int colon = server.LastIndexOf(':');
            SetPreferences(data, new XElement("string", new XAttribute("name", kind + "ServerName"), server.Substring(0, colon)),
                new XElement("int", new XAttribute("name", kind + "Port"), new XAttribute("value", server.Substring(colon + 1))));
        }

        /// <summary>
        /// Writes preferences (Android's XML elements) into the app's default shared preferences,
        /// keeping what else the app stored there.
        /// </summary>
        public static void SetPreferences(string data, params XElement[] preferences)
        {
            string path = Path.Combine(data, "shared_prefs", "zaltario.fly.client.androidgui_preferences.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("map"));
            document.Root.Elements().Where(e => preferences.Any(p => (string)p.Attribute("name") == (string)e.Attribute("name"))).Remove();
            document.Root.Add(preferences);
            document.Save(path);
        }
    }
}
