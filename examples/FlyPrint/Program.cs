// The Fly app's part of printing on the device (what 004's GfApplication and 008's PmApplication,
// PmPreferences and PmPrintingServiceLogger do): with "print on Fly" switched on it starts 005's
// printing service, which prints to the one printer "BTPrinter" over Bluetooth, then queues the
// receipt JSON it is given, as the Fly server sends it (ReceiptJson). A Bluetooth printer is paired
// on the Android stand-in first; what it received is written to a file, and its raster as a PBM
// picture beside it. The service's database is in ApplicationData ($XDG_CONFIG_HOME, else ~/.config).
// Usage: dotnet run --project examples/FlyPrint -- [--printer <paired name>] [--log] <receipt.json> [<output.bin>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Bluetooth;
using PrintingService.Abstractions;
using Zaltario.Fly.Client.PrintingService;

string printerName = "InnerPrinter";
bool log = false;
var files = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--printer" && i + 1 < args.Length)
        printerName = args[++i];
    else if (args[i] == "--log")
        log = true;
    else
        files.Add(args[i]);
}
if (files.Count < 1)
{
    Console.Error.WriteLine("usage: FlyPrint [--printer <paired name>] [--log] <receipt.json> [<output.bin>]");
    return 2;
}
string receiptJson = File.ReadAllText(files[0]);
string outputPath = Path.GetFullPath(files.Count > 1 ? files[1] : "receipt.bin");

// The person has paired the printer in the system's Bluetooth settings.
var printer = BluetoothAdapter.DefaultAdapter.Pair(printerName, "00:11:22:33:44:55");
Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify));

var preferences = new Preferences { PrintOnZaltarioFly = true };
if (preferences.PrintOnZaltarioFly && !PrintingServiceService.IsInitialized)
    PrintingServiceService.Initialize(preferences, new ConsoleLogger(log));
var service = PrintingServiceService.Default;

// The printer takes jobs once its worker has looked for the Bluetooth printer.
while (!service.PrintingService.CanPrinterReceiveCommands("BTPrinter"))
    Thread.Sleep(50);
var status = service.GetPrinterStatusInfo();
Console.WriteLine($"Printer BTPrinter: {status.Status} {status.StatusDescription}");

service.QueueTextDocument(receiptJson);
var deadline = DateTime.Now.AddSeconds(10);
while (service.PrintingService.GetPrinterCommandQueue("BTPrinter").Any() && DateTime.Now < deadline)
    Thread.Sleep(50);
bool printed = !service.PrintingService.GetPrinterCommandQueue("BTPrinter").Any();
status = service.GetPrinterStatusInfo();
service.StopService();
if (!printed)
{
    Console.WriteLine($"Not printed within 10 s; printer BTPrinter: {status.Status} {status.StatusDescription}");
    return 1;
}

var bytes = printer.Received;
File.WriteAllBytes(outputPath, bytes);
Console.WriteLine($"{bytes.Length} bytes reached the Bluetooth printer \"{printerName}\", written to {outputPath}");
RasterPicture.Write(bytes, Path.ChangeExtension(outputPath, ".pbm"));
return 0;

/// <summary>The app's preferences (008's PmPreferences implements this).</summary>
class Preferences : IPrintingServicePreferencesManager
{
    public bool PrintOnZaltarioFly { get; set; }
    public string PrinterName { get; set; }
    public string DeviceHardwareAddress { get; set; }
    public void Save() { }
}

/// <summary>The app's printing log (008's PmPrintingServiceLogger, which hands entries to logcat).</summary>
class ConsoleLogger : IPrintingServiceLogger
{
    private readonly bool _Show;

    public ConsoleLogger(bool show)
    {
        _Show = show;
    }

    public void Log(string tag, string message)
    {
        Log(tag, message, null);
    }

    public void Log(string tag, string message, Exception e)
    {
        if (_Show || e != null)
            Console.Error.WriteLine($"PrintingService/{tag}: {message}{(e == null ? "" : " " + e.Message)}");
    }
}
