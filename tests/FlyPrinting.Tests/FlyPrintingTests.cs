using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Bluetooth;
using Microsoft.Extensions.Logging.Abstractions;
using PrintingService;
using PrintingService.Abstractions;
using PrintingService.Drivers;
using PrintingService.Drivers.SunmiAndroidPrinter;
using PrintingService.Drivers.SunmiAndroidPrinter.Abstractions;
using PrintingService.Persistence.SQLite;
using Printing.Tests;
using Xunit;
using Zaltario.Fly.Client.PrintingService;

namespace FlyPrinting.Tests
{
    /// <summary>
    /// The Fly app's printing: 005's service started as the app starts it, the Sunmi driver (017)
    /// and the Bluetooth printer paired on the Android stand-in. One class, so the tests that pair
    /// and unpair devices on the one adapter run one after another.
    /// </summary>
    public class FlyPrintingTests
    {
        /// <summary>The app's preferences (008's PmPreferences) with printing on the device switched on.</summary>
        sealed class Preferences : IPrintingServicePreferencesManager
        {
            public bool PrintOnZaltarioFly { get; set; } = true;
            public string PrinterName { get; set; }
            public string DeviceHardwareAddress { get; set; }
            public void Save() { }
        }

        /// <summary>The app's log (008's PmPrintingServiceLogger, which hands every entry to logcat).</summary>
        sealed class Logger : IPrintingServiceLogger
        {
            public void Log(string tag, string message) { }
            public void Log(string tag, string message, Exception e) { }
        }

        // A receipt in the JSON the Fly server sends as ReceiptJson: the server's line formats, a
        // row with the text left and the amount right, then a QR code and a barcode.
        const string ReceiptJson = @"{""User"":""ana"",""Description"":""Receipt, table 1"",""LineFormats"":[""{\\Ac\\sb}"",""{\\Al}{\\Ar}""],""Operations"":[
            {""OperationType"":""PrintLineOperation"",""OperationValue"":{""FormatIndex"":1,""CellValues"":[""Total"",""12.00""]}},
            {""OperationType"":""PrintQRCodeOperation"",""OperationValue"":{""Text"":""https://example.org/r/1"",""Alignment"":""Center"",""SizeMm"":30,""Model"":""SecondModel"",""CorrectionLevel"":""LevelL""}},
            {""OperationType"":""PrintBarcodeOperation"",""OperationValue"":{""Text"":""123456"",""WidthMm"":40,""HeightMm"":10,""Format"":""CODE128""}},
            {""OperationType"":""CutOperation"",""OperationValue"":{""Full"":true}}]}";

        static void WaitUntil(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "timed out");
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void AReceiptQueuedOnTheFlyPrintingServiceReachesThePairedPrinterAsA384PixelRaster()
        {
            var printer = BluetoothAdapter.DefaultAdapter.Pair("InnerPrinter", "00:11:22:33:44:55");
            try
            {
                // The app's database folder (ApplicationData, which must exist) in a fresh place.
                var applicationData = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "flyprinting-tests-" + Guid.NewGuid().ToString("N")));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", applicationData.FullName);
                var preferences = new Preferences();
                if (preferences.PrintOnZaltarioFly && !PrintingServiceService.IsInitialized)
                    PrintingServiceService.Initialize(preferences, new Logger());
                var service = PrintingServiceService.Default;
                WaitUntil(() => service.PrintingService.CanPrinterReceiveCommands("BTPrinter"));
                Assert.Equal(PrinterStatus.Ready, service.GetPrinterStatusInfo().Status);

                service.QueueTextDocument(ReceiptJson);
                WaitUntil(() => !service.PrintingService.GetPrinterCommandQueue("BTPrinter").Any());

                var bytes = printer.Received;
                var raster = EscPos.Raster(bytes, out int widthInBytes);
                Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
                Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Skip(bytes.Length - 2));
                Assert.Equal(384 / 8, widthInBytes);
                // "Total" left and "12.00" right in 12x24 glyphs (32 columns), nothing between.
                var text = raster.Take(24).ToList();
                Assert.Contains(text, row => row.Take(12).Any(dark => dark));
                Assert.Contains(text, row => row.Skip(384 - 12).Any(dark => dark));
                Assert.All(text, row => Assert.DoesNotContain(true, row.Skip(5 * 12).Take(384 - 10 * 12)));
                // The QR code: 30 mm at 203 dpi is 239 px, centred from x = 72; its finder
                // patterns make the top left and top right corners dark.
                int qrTop = raster.FindIndex(24, row => row.Any(dark => dark));
                Assert.True(raster[qrTop][72] && raster[qrTop][72 + 238] && raster[qrTop + 238][72]);
                Assert.DoesNotContain(true, raster[qrTop].Take(72));
                Assert.DoesNotContain(true, raster[qrTop].Skip(72 + 239));
                // The barcode: 40 x 10 mm is 319 x 80 px, centred from x = 32, every row the same bars.
                int barcodeTop = raster.FindIndex(qrTop + 239, row => row.Any(dark => dark));
                var bars = raster[barcodeTop];
                Assert.All(raster.Skip(barcodeTop).Take(80), row => Assert.Equal(bars, row));
                Assert.DoesNotContain(true, bars.Take(32));
                Assert.DoesNotContain(true, bars.Skip(32 + 319));
                Assert.False(raster[barcodeTop + 80].SequenceEqual(bars));
            }
            finally
            {
                BluetoothAdapter.DefaultAdapter.Unpair(printer);
            }
        }

        static SunmiAndroidPrinterSettings Settings(string deviceName)
        {
            return new SunmiAndroidPrinterSettings
            {
                PortSettings = new PrinterPortSettings { PortType = PrinterPortType.BluetoothPort, BluetoothPort = new BluetoothPortSettings { DeviceName = deviceName } }
            };
        }

        static PrintingServiceStorage Storage()
        {
            var registry = new PrinterTypeRegistry();
            registry.RegisterPrinterType<SunmiAndroidPrinterSettings, SunmiAndroidPrinterDriver>();
            var pathProvider = new DefaultPrintingServicePathProvider();
            pathProvider.SetAbsoluteDatabasePath(Path.Combine(Path.GetTempPath(), "flyprinting-tests-" + Guid.NewGuid().ToString("N")));
            var storage = new PrintingServiceStorage(pathProvider, new ObjectSerializerService(registry));
            storage.Init();
            return storage;
        }

        [Fact]
        public void WithNoPairedPrinterTheDriverFailsWithDeviceNotFoundAndPrintsOnceOneIsPaired()
        {
            var adapter = BluetoothAdapter.DefaultAdapter;
            var headset = adapter.Pair("JBL Flip 5", "00:11:22:33:44:01");
            BluetoothDevice printer = null;
            try
            {
                var document = new TextDocument("ana", "receipt");
                document.Operations.Add(new PrintLineOperation(document.AddLineFormat(@"{\Al}"), "Total"));
                var driver = new SunmiAndroidPrinterDriver(1, Settings("FlyPrinter;OM BP*"), Storage(), new SunmiAndroidPrinterPortFactory(), NullLoggerFactory.Instance);

                // An ApplicationException: the printer's worker takes it as a device failure,
                // shows it in the status and tries again.
                var error = Assert.Throws<ApplicationException>(() => driver.Connect());
                Assert.EndsWith("device not found.", error.Message);

                printer = adapter.Pair("OM BP-58", "00:11:22:33:44:02");
                adapter.IsEnabled = false;
                Assert.Throws<ApplicationException>(() => driver.Connect());
                adapter.IsEnabled = true;

                // A failed Connect keeps no port, so this one finds the printer paired meanwhile.
                driver.Connect();
                driver.PrintTextDocument(1, document);
                var raster = EscPos.Raster(printer.Received, out int widthInBytes);
                Assert.Equal(384 / 8, widthInBytes);
                Assert.Contains(raster.Take(24), row => row.Take(12).Any(dark => dark));
            }
            finally
            {
                adapter.IsEnabled = true;
                adapter.Unpair(headset);
                if (printer != null)
                    adapter.Unpair(printer);
            }
        }

        [Fact]
        public void TheBluetoothPrinterIsTheFirstNamePatternWithABondedMatchAndTheAddressMustMatchToo()
        {
            var adapter = BluetoothAdapter.DefaultAdapter;
            var portable = adapter.Pair("om bp-58", "00:11:22:33:44:03");
            var fly = adapter.Pair("FlyPrinter", "00:11:22:33:44:04");
            var inner = adapter.Pair("InnerPrinter", "00:11:22:33:44:05");
            try
            {
                BluetoothDevice Chosen(string name, string address)
                {
                    var before = new[] { portable, fly, inner }.ToDictionary(d => d, d => d.Received.Length);
                    var port = new SunmiAndroidBluetoothPort(name, address);
                    port.Open();
                    port.Write(new byte[] { 0x1B, 0x40 });
                    port.Close();
                    return before.Single(d => d.Key.Received.Length > d.Value).Key;
                }

                // The name list's order sets priority, not the order of pairing; "OM BP*" is a
                // prefix in any case, "*Printer" a suffix.
                Assert.Same(fly, Chosen("FlyPrinter;OM BP*", null));
                Assert.Same(portable, Chosen("OM BP*;FlyPrinter", null));
                Assert.Same(inner, Chosen("*innerprinter;FlyPrinter", null));
                // With an address a device must match both; with no name the address alone.
                Assert.Same(inner, Chosen("*Printer", "00:11:22:33:44:05"));
                Assert.Same(portable, Chosen(null, "00:11:22:33:44:03"));
                Assert.Throws<ApplicationException>(() => Chosen("FlyPrinter", "00:11:22:33:44:05"));
                Assert.Throws<Exception>(() => Chosen(null, null));
            }
            finally
            {
                adapter.Unpair(portable);
                adapter.Unpair(fly);
                adapter.Unpair(inner);
            }
        }
    }
}
