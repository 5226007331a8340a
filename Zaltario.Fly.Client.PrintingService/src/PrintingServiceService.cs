/*
 * Builds and holds one process-wide printing setup. Initialize must run once before Default is
 * read; it wires a printer type registry, persistent storage, a driver factory, a shared logger
 * factory and a printing server, then starts the server. On first run, when storage holds no
 * printers, it seeds one default Bluetooth printer named "BTPrinter". Every status and queue call
 * targets that fixed name. The JSON overload deserializes a document and hands it to the object
 * overload. Callers supply the logger and preferences interfaces declared here.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using PrintingService;
using PrintingService.Abstractions;
using PrintingService.Drivers;
using PrintingService.Drivers.SunmiAndroidPrinter;
using PrintingService.Internal;
using PrintingService.Drivers.SunmiAndroidPrinter.Abstractions;
using PrintingService.Persistence.SQLite;

namespace Zaltario.Fly.Client.PrintingService
{
    /// <summary>
    /// Sink for all printing-service output. The two-argument overload carries plain messages, and
    /// the three-argument overload carries a caught exception, as in the JSON queue path.
    /// </summary>
    public interface IPrintingServiceLogger
    {
        void Log(string tag, string message);
        void Log(string tag, string message, Exception e);
    }

    public interface IPrintingServicePreferencesManager
    {
        bool PrintOnZaltarioFly { get; set; }
        string PrinterName { get; set; }

        string DeviceHardwareAddress { get; set; }

        void Save();
    }

    public class PrintingServiceService
    {
        /// <summary>
        /// Set only by Initialize; while it is null, Default throws.
        /// </summary>
        private static PrintingServiceService _Default;
        private static string TAG = "PrintingServiceServices";

        public IPrintingServiceLogger Logger { get; private set; }
        public IPrintingService PrintingService { get; private set; }

        /// <summary>
        /// Becomes true only after the instance is built, so callers can check readiness without
        /// hitting Default's exception.
        /// </summary>
        public static bool IsInitialized { get; private set; } = false;

        public static PrintingServiceService Default
        {
            get
            {
                if (_Default == null)
                    throw new Exception("Services not initialized. Call Initialize() first.");
                return _Default;
            }
        }

        /// <summary>
        /// A second call throws, so the server is built and started at most once. If the
        /// constructor throws, _Default stays null and IsInitialized stays false, so Initialize can
        /// be called again.
        /// </summary>
        public static void Initialize(IPrintingServicePreferencesManager preferencesManager, IPrintingServiceLogger serviceLogger)
        {
            if (_Default != null)
                throw new Exception("Services already initialized");

            _Default = new PrintingServiceService(preferencesManager, serviceLogger);

            IsInitialized = true;
        }

        private PrintingServiceService(IPrintingServicePreferencesManager preferencesManager, IPrintingServiceLogger serviceLogger)
        {
            Logger = serviceLogger;

            // The same registry instance is handed to both the registry service and the object
            // serializer, so all of them see the one registered settings-to-driver pairing.
            IPrinterTypeRegistry printerTypeRegistry = new PrinterTypeRegistry();
            printerTypeRegistry.RegisterPrinterType<SunmiAndroidPrinterSettings, SunmiAndroidPrinterDriver>();

            IPrinterTypeRegistryService printerTypeRegistryService = new PrinterTypeRegistryService(printerTypeRegistry);
            IPrinterPortFactory printerPortFactory = new SunmiAndroidPrinterPortFactory();

            IPrintingServicePathProvider pathProvider = new DefaultPrintingServicePathProvider();
            // The database location is set to the user's application-data folder before
            // storage.Init runs on the next lines.
            pathProvider.SetAbsoluteDatabasePath(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            IObjectSerializerService objectSerializerService = new ObjectSerializerService(printerTypeRegistry);
            var storage = new PrintingServiceStorage(pathProvider, objectSerializerService);
            storage.Init();

            // Seeding happens only when storage is empty, so a printer saved in an earlier run is
            // kept as it is and not overwritten.
            if (storage.GetPrinters().Count() == 0)
            {
                // The Bluetooth device name field holds several candidate names separated by
                // semicolons, and one of them ends in an asterisk.
                var printerSettings = new SunmiAndroidPrinterSettings
                {
                    LineFeedAfter = 3,
                    PortSettings = new PrinterPortSettings
                    {
                        PortType = PrinterPortType.BluetoothPort,
                        BluetoothPort = new BluetoothPortSettings
                        {
                            DeviceName = "FlyPrinter;FlyPrinter1;FlyPrinter2;FlyPrinter3;FlyPrinter4;FlyPrinter5;FlyPrinter6;FlyPrinter7;FlyPrinter8;FlyPrinter9;InnerPrinter;OM BP*;SPP-R200III"
                        }
                    }
                };

                // The name "BTPrinter" is the same literal that GetPrinterStatusInfo and
                // QueueTextDocument use, so renaming the printer here means changing those methods
                // too.
                var printer = new Printer
                {
                    Default = true,
                    Description = "BTPrinter",
                    Name = "BTPrinter",
                    DisableOutput = false,
                    PrinterType = "BTPrinter",
                    Settings = printerSettings
                };
                storage.AddPrinter(printer);
            }

            // One logger factory is shared by the driver factory and the server, so every logger
            // they create writes through serviceLogger.
            var loggerFactory = new FlyPrintingServiceLoggerFactory(serviceLogger);
            IPrinterDriverFactoryService driverFactory = new FlyPrinterDriverFactoryService(storage, printerPortFactory, loggerFactory);
            IUsbDeviceManager usbDeviceManager = new FlyUsbDeviceManager();
            // The server is started inside the constructor, so Initialize returns with the service
            // already running. StartService below is then a no-op until StopService has been
            // called.
            PrintingServiceServer printingService = new PrintingServiceServer(storage, driverFactory, objectSerializerService, printerTypeRegistryService, usbDeviceManager, loggerFactory);
            PrintingService = printingService;
            printingService.StartService();
        }

        /// <summary>
        /// Guarded by IsServiceStarted, so calling it while the service is running does nothing.
        /// </summary>
        public void StartService()
        {
            if (PrintingService.IsServiceStarted())
                return;

            PrintingService.StartService();
        }

        /// <summary>
        /// Stopping is skipped when the service is not running, so repeated calls are harmless.
        /// </summary>
        public void StopService()
        {
            if (PrintingService.IsServiceStarted())
                PrintingService.StopService();
        }

        /// <summary>
        /// Builds a self-test page from centred headings, two character rulers, a QR code, a
        /// barcode, a card-sized rectangle and a final cut. Operations print in the order they are
        /// added.
        /// </summary>
        private TextDocument CreatePrinterTestPage(string printerName)
        {
            var doc = new TextDocument("admin", $"Printer test page{DateTime.Now}");

            //OPERATION FORMATS
            //0: box top
            doc.AddLineFormat(@"{\Brtl}" + string.Concat(Enumerable.Repeat(@"{\Brt}", 98)));
            //1: box bottom 
            doc.LineFormats.Add(@"{\Brbl}" + string.Concat(Enumerable.Repeat(@"{\Brb}", 98)));
            //2: align center
            var formatCenter = doc.AddLineFormat(@"{\Ac}");
            //3: align center + slightly enlarge
            var formatCenterSizeWide = doc.AddLineFormat(@"{\Ac\sb}");


            // formatCenterSizeWide and formatCenter hold the indexes returned by AddLineFormat,
            // and these indexes are what the operations refer to.
            doc.Operations.Add(new PrintLineOperation(formatCenterSizeWide, "── PRINTER TEST BEGIN ──"));
            doc.Operations.Add(new PrintLineOperation(formatCenter, DateTime.Now.ToLongTimeString()));

            doc.Operations.Add(new LineFeedOperation());

            doc.Operations.Add(new PrintLineOperation(formatCenter, "Printable char count CHECK"));
            // The two ruler lines use formats 0 and 1, the box top and box bottom, each a corner
            // plus 98 edge marks. Each ruler is passed as one string element per character.
            doc.Operations.Add(new PrintLineOperation(0, "000000000111111111222222222223333333333444444444455555555556666666666777777777788888888889999999999".Select(c => c.ToString()).ToArray()));
            doc.Operations.Add(new PrintLineOperation(1, "123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789".Select(c => c.ToString()).ToArray()));

            doc.Operations.Add(new LineFeedOperation());

            doc.Operations.Add(new PrintLineOperation(formatCenter, "QR Code CHECK"));
            doc.Operations.Add(new VerticalPaddingOperation(2));
            // The QR code is centred at size 50 with model 2 and low error correction, and the
            // label printed below it reads 50mm.
            doc.Operations.Add(new PrintQRCodeOperation("https://sandbox.suf.purs.gov.rs/v/?vl=A1BQVFBXSlRDUFBUUFdKVEMDCwAAAQgAAEC1ZAAAAAAAAAABgCdcsNoAAAAzp6d%2BM2v4Ly6mVZxYkkatB14Y6ibmcogXdNHaUO8mVtq3U%2FEGwWVcyuubVjEA9m9iGI9%2BbjitiwM36mo0LtdlPburQC4JLO7Su3t2UgHUBF6A%2F3AydYZjNzoUeifC6SAXB4J0jVIN2fg%2FJ%2BdzTvVaxrq06i9E%2F1kkxE6KA0Ar6JU4JQmSqCR7zUcPZVTsIiN4H9NOE1M9aInzw8DUqnSrwa4%2B2TC2saPkyIdqmYLlitB1go4zOMpr9C1q4DfPuHUpqcpCbvV2Uzc6DI6E9%2BFDScRBNCpxnsIXRbGncRzJMP%2B5LqDaYUadngC2RpBx3ePjLxqucJtmo0O9JW5fCEK0rDOyjkJVHASZCmrkgy7qbIrqVQy4QhUP%2FPQJjTjy4IvHxMkVgtk9mmr1xekJ6ZtL4K1dA2TjTVvWjujNb35RjS9F5KbIQXq%2FEcDzP0EgGLW7GHWPQHTO%2F1D0hlVQeJaeqkWVt8%2BiCA5DDOFEm5%2F1DSYKNFSJtDBs0rVYChmF0hGr4qCVZL8aIixVl7mVbomYBiKLU0dVBJ5ghNeDJM8DG7g1o%2Fpt2yt2BltPzl%2BY4W9a7rqmzIdu3%2FITjAzfmYf5Gd7K4ORAOD1yJlEldO35Rt7ul5u3fYyvWmjRHf4ZKoGJ7AuBjmE788gAqIJTnDPCtNhRIC835wq4Aiww2susrYuBNYJ3TPO6LkekuHpz6aI%3D", ContentAlignment.Center, 50, QRCodeModel.SecondModel, QRCodeCorrectionLevel.LevelL));
            doc.Operations.Add(new VerticalPaddingOperation(2));
            doc.Operations.Add(new PrintLineOperation(formatCenter, "[50mm]"));

            doc.Operations.Add(new LineFeedOperation());

            doc.Operations.Add(new PrintLineOperation(formatCenter, "Barcode CHECK"));
            doc.Operations.Add(new VerticalPaddingOperation(2));
            // A CODE128 barcode of nine digits, framed by the same two-unit padding used around
            // the QR code.
            doc.Operations.Add(new PrintBarcodeOperation("123456789", 50, 10, BarcodeFormat.CODE128));
            doc.Operations.Add(new VerticalPaddingOperation(2));

            doc.Operations.Add(new PrintLineOperation(formatCenter, "Size CHECK"));
            doc.Operations.Add(new PrintLineOperation(formatCenter, "(to increase size, increase Dpi)"));
            doc.Operations.Add(new PrintLineOperation(formatCenter, "Place smart/credit card"));
            // 53.98 by 85.60 mm is the standard ID-1 card size. Laying a real card on the printed
            // rectangle shows whether the output scale matches the label printed below it.
            doc.Operations.Add(new PrintRectangleOperation(53.98, 85.60));
            doc.Operations.Add(new PrintLineOperation(formatCenter, "[53.98mm x 85.6mm]"));

            doc.Operations.Add(new LineFeedOperation());

            doc.Operations.Add(new PrintLineOperation(formatCenterSizeWide, "─── PRINTER TEST END ───"));

            doc.Operations.Add(new CutOperation(true));

            return doc;
        }

        /// <summary>
        /// Status is always read for the fixed "BTPrinter" name, which is the printer seeded on
        /// first run.
        /// </summary>
        public PrinterStatusInfo GetPrinterStatusInfo()
        {
            var printerName = "BTPrinter";

            return PrintingService.GetPrinterStatus(printerName);
        }

        /// <summary>
        /// The document's title includes the period and the current time, and its only operation is
        /// the delay.
        /// </summary>
        private TextDocument CreateDelayDocument(int periodMillis)
        {
            var document = new TextDocument("admin", $"Delay {periodMillis}ms {DateTime.Now.ToString()}");
            document.Operations.Add(new DelayOperation(periodMillis));
            return document;
        }

        /// <summary>
        /// Wraps the delay in a document so that a pause can be queued in order with other print
        /// jobs.
        /// </summary>
        public void PrintDelay(int periodMillis)
        {
            QueueTextDocument(CreateDelayDocument(periodMillis));
        }

        /// <summary>
        /// Every document goes to the printer named "BTPrinter", whatever printer the document was
        /// built for.
        /// </summary>
        public void QueueTextDocument(TextDocument textDocument)
        {
            var printerName = "BTPrinter";

            PrintingService.QueueTextDocument(printerName, textDocument);
        }

        public void QueueTextDocument(string documentJson)
        {
            //convert document json to object
            try
            {
                // Null or empty input is logged and dropped without raising an exception.
                // Malformed JSON is handled differently: it is logged and then rethrown.
                if (string.IsNullOrEmpty(documentJson))
                {
                    Logger.Log(TAG, "QueueTextDocument - error; Document Json is empty");
                    return;
                }

                // Property names match regardless of case, and enums are read from their names.
                // For example, a JSON key "operations" fills Operations, and an enum value written
                // as "Center" reads as ContentAlignment.Center. The custom converter handles the
                // document's operation entries.
                JsonSerializerOptions options = new JsonSerializerOptions();
                options.PropertyNameCaseInsensitive = true;
                options.Converters.Add(new JsonStringEnumConverter());
                options.Converters.Add(new TextDocumentOperationJsonConverter());
                // A JSON literal null deserializes to null, which is passed on unchanged to the
                // object overload.
                TextDocument textDocument = (TextDocument)JsonSerializer.Deserialize(documentJson, typeof(TextDocument), options);

                QueueTextDocument(textDocument);
            }
            catch (Exception e)
            {
                Logger.Log(TAG, "QueueTextDocument error", e);
                // Rethrowing after logging passes deserialization and queueing failures on to the
                // caller, with the original stack trace kept.
                throw;
            }
        }
    }
}
