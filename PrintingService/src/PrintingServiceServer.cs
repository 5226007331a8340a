/*
 * Keeps a set of running printer services in step with the printer definitions held in
 * IPrintingServiceStorage, and routes every queue, status and cancel call to the right service.
 * StartService must run first, because _Printers is only created there. It builds a PrinterService
 * for each stored printer, starts it and keys it by trimmed, upper-cased name. Add and update
 * validate settings before storage changes, then start a fresh service; delete and update stop and
 * unregister the old one. Test documents are built in code or loaded from embedded JSON and queued
 * like any other document. _SyncRoot serializes StopService, printer removal and status reads.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using PrintingService.Abstractions;
using PrintingService.Drivers;

using System.Resources;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Logging;
using PrintingService.Drivers.EscPosGraphicsPrinter.Abstractions;

namespace PrintingService
{
    public class PrintingServiceServer : IPrintingService
	{
        #region Properties


        /// <summary>
        /// Mirrors _ServiceStarted, which becomes true only after a StartService call that started
        /// every stored printer without error, and false again in StopService.
        /// </summary>
        public bool ServiceStarted
		{
            get { return this._ServiceStarted; }

		}

        #endregion Properties

        #region Fields

        /// <summary>
        /// Running printer services keyed by CreatePrinterKey, so " Kitchen " and "kitchen" share
        /// the key "KITCHEN". It is null until StartService runs and is replaced by a fresh empty
        /// dictionary on each StartService call.
        /// </summary>
        private Dictionary<string, PrinterService> _Printers;
        private readonly ResourceManager _ResourceManager = new ResourceManager("PrintingService.MessagesResource", Assembly.GetExecutingAssembly());
        private bool _ServiceStarted = false;
        /// <summary>
        /// Taken by StopService, DeletePrinterThread and GetPrinterStatus, so a status read cannot
        /// run while those are stopping printers or removing them from _Printers.
        /// </summary>
        private object _SyncRoot = new object();

        private IPrintingServiceStorage _PrintingServiceStorage;
        private ILogger _Logger;
        private ILoggerFactory _LoggerFactory;
        private IPrinterDriverFactoryService _PrinterDriverFactoryService;
        private IObjectSerializerService _ObjectSerializerService;
        private IPrinterTypeRegistryService _PrinterTypeRegistryService;
        private readonly IUsbDeviceManager _UsbDeviceManager;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Only stores the collaborators and creates the "SERVER" logger. No printer is started
        /// here, so printer calls need StartService first.
        /// </summary>
        public PrintingServiceServer(
            IPrintingServiceStorage printingServiceStorage, 
            IPrinterDriverFactoryService printerDriverFactoryService, 
            IObjectSerializerService objectSerializerService, 
            IPrinterTypeRegistryService printerTypeRegistryService,
            IUsbDeviceManager usbDeviceManager,
            ILoggerFactory loggerFactory)
        {
            
            this._PrintingServiceStorage = printingServiceStorage;
            this._LoggerFactory = loggerFactory;
            // loggerFactory is used at once, so it must not be null; the other arguments are only
            // stored.
            this._Logger = this._LoggerFactory.CreateLogger("SERVER");

            this._PrinterDriverFactoryService = printerDriverFactoryService;
            this._ObjectSerializerService = objectSerializerService;
            this._PrinterTypeRegistryService = printerTypeRegistryService;
            this._UsbDeviceManager = usbDeviceManager;
        } 

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Rebuilds the running map from storage. If any printer fails to start, StartNewPrinter
        /// rethrows and the loop stops. Printers started earlier stay registered, and
        /// _ServiceStarted is not set to true by this call.
        /// </summary>
        public void StartService()
		{
            this._Logger.LogInformation("StartingService - BEGIN");

            // A new dictionary is made on every call, so entries from an earlier start are dropped
            // rather than merged.
            this._Printers = new Dictionary<string, PrinterService>();
            
            var printers = this._PrintingServiceStorage.GetPrinters();

            foreach (var currentPrinter in printers)
            {
                StartNewPrinter(currentPrinter);
            }

            // Set only after the whole loop, so IsServiceStarted reports true only when every
            // stored printer started.
            this._ServiceStarted = true;

            this._Logger.LogInformation("StartingService - END");
        }

        /// <summary>
        /// Only the printer's Id is handed to the new PrinterService, together with the storage.
        /// The registration key comes from the service's own Name rather than from printer.Name.
        /// </summary>
        private void StartNewPrinter(Printer printer)
        {
            try
            {
                this._Logger.LogInformation("Starting printer: " + printer.Name);

                var printerService = new PrinterService(
                    printer.Id, 
                    this._PrintingServiceStorage, 
                    this._PrinterDriverFactoryService, 
                    this._ObjectSerializerService, 
                    this._LoggerFactory);
                    
                printerService.StartPrinter();
                // Starting comes before registration, so the map holds only services whose
                // StartPrinter returned normally. A key that is already present makes
                // Dictionary.Add throw ArgumentException.
                this._Printers.Add(CreatePrinterKey(printerService.Name), printerService);

                this._Logger.LogInformation("Printer started: " + printer.Name);
            }
            catch (Exception ex)
            {
                // Logged here and rethrown unchanged, so AddPrinter, UpdatePrinter and
                // StartService still see the original exception.
                this._Logger.LogError(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Stops every registered printer and empties the map under _SyncRoot. If a StopPrinter
        /// call throws, the exception leaves the lock block, the map is not cleared and
        /// _ServiceStarted stays true.
        /// </summary>
        public void StopService()
        {
            this._Logger.LogInformation("StopService - BEGIN");

            lock (this._SyncRoot)
            {
                foreach (var printerService in this._Printers)
                    printerService.Value.StopPrinter();
                
                this._Printers.Clear();

                this._ServiceStarted = false;
            }

            this._Logger.LogInformation("StopService - END");
        }

        /// <summary>
        /// A null or empty printerName falls back to the stored default printer. GetDefaultPrinter
        /// throws AnyPrinterDefaultNotExsist when none is flagged, so no other printer is chosen
        /// silently. GetPrinter then throws NonExistingPrinter if that printer is not running.
        /// </summary>
        public void QueueTextDocument(string printerName, TextDocument printDocument)
        {
            if (string.IsNullOrEmpty(printerName))
                printerName = GetDefaultPrinter()?.Name;

            var printerService = GetPrinter(printerName);
			
            printerService.QueueTextDocument(printDocument);
        }

        /// <summary>
        /// Same routing as the TextDocument overload. Here the target PrinterService turns the
        /// command string into a TextDocument, so the printer chosen decides how the string is
        /// parsed.
        /// </summary>
        public void QueueTextDocument(string printerName, string printDocumentCommandString)
		{
            if (String.IsNullOrEmpty(printerName))
                printerName = GetDefaultPrinter()?.Name;

            var printerService = GetPrinter(printerName);
			
            var printDocument = printerService.DeserializePrinterCommand(printDocumentCommandString);

            printerService.QueueTextDocument(printDocument);
        }

        /// <summary>
        /// The printer must already be in _Printers: an unregistered name throws NonExistingPrinter
        /// and nothing is created.
        /// </summary>
        public void StartPrinter(string printerName)
        {
            var printerService = GetPrinter(printerName);

            printerService.StartPrinter();
        }

        /// <summary>
        /// Stops the service but leaves it registered in _Printers, so StartPrinter can later
        /// resume it under the same name.
        /// </summary>
        public void StopPrinter(string printerName)
        {
            try
            {
                var printerService = GetPrinter(printerName);
                printerService.StopPrinter();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Throwing lookup used by every command that needs a running printer. The error carries
        /// the name as given, not the normalized key.
        /// </summary>
        private PrinterService GetPrinter(string printerName)
        {
            PrinterService printerService;

            if (!TryGetPrinter(printerName, out printerService))
                throw new PrintingServiceException(PrintingServiceErrorCode.NonExistingPrinter, printerName);

            return printerService;
        }

        /// <summary>
        /// Non-throwing counterpart of GetPrinter; the name is normalized with CreatePrinterKey
        /// before the lookup.
        /// </summary>
        private bool TryGetPrinter(string printerName, out PrinterService printerService)
        {
            return this._Printers.TryGetValue(CreatePrinterKey(printerName), out printerService);
        }

        /// <summary>
        /// Trims surrounding whitespace, then upper-cases with the invariant culture, e.g. "  Bar 1
        /// " becomes "BAR 1". A null name throws NullReferenceException here.
        /// </summary>
        private string CreatePrinterKey(string printerName)
        {
            return printerName.Trim().ToUpperInvariant();
        }

        public bool IsServiceStarted()
        {
            return this.ServiceStarted;
        }  

        /// <summary>
        /// Reads every printer from storage, not from the running map, and keys them by their exact
        /// Name. ToDictionary throws ArgumentException if two stored printers share a Name, and
        /// names that differ only in case are separate keys here.
        /// </summary>
        public Dictionary<string, Printer> GetPrinterList()
		{
            this._Logger.LogInformation("Getting Printer List");

            List<Printer> printers = new List<Printer>();
            printers.AddRange(this._PrintingServiceStorage.GetPrinters());
            
            Dictionary<string, Printer> result = printers.ToDictionary<Printer, string>((x) => { return x.Name; });
            
            this._Logger.LogInformation(String.Format("Total printers: {0}", printers.Count));

            return result;
		}

        /// <summary>
        /// Removes the stored definition first, then stops and unregisters the running service. If
        /// the printer is not running, storage has already changed when DeletePrinterThread throws
        /// NonExistingPrinter. Every failure passes through HandleException, so callers see only
        /// PrintingServiceException.
        /// </summary>
        public void DeletePrinter(string printerName)
        {           
            try
            {
                this._Logger.LogInformation("Deleting printer: " + printerName);

                this._PrintingServiceStorage.DeletePrinter(printerName);
                    
                DeletePrinterThread(printerName);
                    
                this._Logger.LogInformation("Printer deleted: " + printerName);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Adds and at once starts a printer. The name is trimmed, settings are validated and a
        /// running printer with the same normalized name is rejected. The printer is then stored,
        /// and the copy reloaded by the returned Id is the one StartNewPrinter starts.
        /// </summary>
        public void AddPrinter<T>(T printer) where T : Printer
        {
            this._Logger.LogInformation("Adding printer: " + printer.Name);

            // Trimming happens before the duplicate check, so " Bar " collides with a running
            // "bar".
            printer.Name = printer.Name?.Trim();

            string settingsValidationResult;
            if (!Validator.IsValid(printer.Settings, out settingsValidationResult))
                throw new PrintingServiceException(PrintingServiceErrorCode.InvalidPrinterSettings, settingsValidationResult);

            // Only running printers in _Printers are checked; a printer that is stored but not
            // running does not block the name.
            if (PrinterExists(printer.Name))
                throw new PrintingServiceException(PrintingServiceErrorCode.PrinterExists, printer.Name);

            var printerId = this._PrintingServiceStorage.AddPrinter(printer);
            // Reloaded by the Id storage assigned, so the started printer carries the stored
            // values, including its new Id.
            var printerModel = this._PrintingServiceStorage.GetPrinter(printerId);

            StartNewPrinter(printerModel);

            this._Logger.LogInformation("Printer added: " + printerModel.Name);
        }

        /// <summary>
        /// Registers each enumerated USB device that no stored printer already uses and returns how
        /// many were added. Each new printer gets type "Marvin", the Thermal80mm preset and a USB
        /// port with the device's id and port type, so FindUsbPrinterById matches it on the next
        /// call.
        /// </summary>
        public int AutoAddPrinters()
        {
            var added = 0;

            foreach (var device in this._UsbDeviceManager.EnumerateUsbDevices())
            {
                var deviceId = WinUsbPort.ExtractDeviceId(device.DevicePath);
                if (FindUsbPrinterById(deviceId) != null)
                    continue;

                // Picks the first free name among running printers. With "Primarni" and "Primarni
                // (1)" running, counter goes to 1 and then 2, giving "Primarni (2)". AddPrinter
                // registers each printer at once, so a second device in the same call sees the
                // name the first took.
                int counter = 0;
                string autoName = "Primarni";
                while (PrinterExists(autoName))
                {
                    autoName = $"Primarni ({++counter})";
                }

                var printer = new Printer {
                    Name = autoName,
                    PrinterType = "Marvin",
                    Settings = new EscPosGraphicsPrinterSettings
                    {
                        Preset = EscPosGraphicsPrinterWidthPreset.Thermal80mm,
                        PortSettings = new PrinterPortSettings
                        {
                            PortType = PrinterPortType.USB,
                            UsbPort = new UsbPortSettings
                            {
                                UsbId = deviceId,
                                UsbType = device.PortType
                            }
                        }
                    }
                };
                // A failure in AddPrinter ends the loop with its exception; printers added earlier
                // in the loop stay stored and running.
                AddPrinter(printer);
                added++;
            }

            return added;
        }


        /// <summary>
        /// Validates settings first, so invalid settings leave the old printer untouched. Then it
        /// stops and removes the service under printerOldName, updates storage and starts a new
        /// service. Unlike AddPrinter, it does not check that the new name is free, and it starts
        /// the object passed in rather than a reloaded copy.
        /// </summary>
        public void UpdatePrinter<T>(string printerOldName, T printer) where T : Printer
        {
            this._Logger.LogInformation("Updating printer: " + printer.Name);

            printer.Name = printer.Name?.Trim();

            string settingsValidationResult;
            if (!Validator.IsValid(printer.Settings, out settingsValidationResult))
                throw new PrintingServiceException(PrintingServiceErrorCode.InvalidPrinterSettings, settingsValidationResult);

            // printerOldName must be running, otherwise NonExistingPrinter is thrown here before
            // storage is touched.
            DeletePrinterThread(printerOldName);
                
            this._PrintingServiceStorage.UpdatePrinter(printer);
                
            StartNewPrinter(printer);

            this._Logger.LogInformation("Printer updated: " + printer.Name);
        }

        /// <summary>
        /// Lists every device the USB manager reports, including ones already assigned to printers;
        /// AutoAddPrinters does the filtering.
        /// </summary>
        public IEnumerable<UsbPortInfo> GetUsbPorts()
        {
            return this._UsbDeviceManager.EnumerateUsbDevices();
        }

        /// <summary>
        /// Returns the serial port names the system reports, each passed through
        /// ClearNonEnglishLetter, in the order GetPortNames gives them.
        /// </summary>
        public IEnumerable<string> GetComPorts()
		{
            var comPorts = new List<string>();

            var ports = SerialPort.GetPortNames();

            foreach (var port in ports)
            {
                var cleanPortName = ClearNonEnglishLetter(port);
                comPorts.Add(cleanPortName);
            }

            return comPorts;
        }

        /// <summary>
        /// Keeps only characters whose code lies between '0' and '9' or between 'A' and 'z' and
        /// drops the rest. For example, "COM3" followed by a stray non-ASCII character becomes
        /// "COM3".
        /// </summary>
        private string ClearNonEnglishLetter(string inputString)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < inputString.Length; i++)
            {
                if ((inputString[i] >= '0' && inputString[i] <= '9') || (inputString[i] >= 'A' && inputString[i] <= 'z'))
                    sb.Append(inputString[i]);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Stops and unregisters one running printer under _SyncRoot; the stored definition is left
        /// as it is.
        /// </summary>
        private void DeletePrinterThread(string printerName)
        {
            lock (this._SyncRoot)
            {
                var printerService = GetPrinter(printerName);
                printerService.StopPrinter();
                this._Printers.Remove(CreatePrinterKey(printerName));
            }
        }

        /// <summary>
        /// Same lookup as TryGetPrinter with the result discarded, so it answers only for running
        /// printers.
        /// </summary>
        private bool PrinterExists(string printerName)
        {
            PrinterService printerService;
            return this._Printers.TryGetValue(CreatePrinterKey(printerName), out printerService);
        }

        /// <summary>
        /// Searches storage on each call. A printer matches only if its type is "Marvin", its
        /// settings are EscPosGraphicsPrinterSettings and its USB port's UsbId equals id exactly.
        /// It returns null when none matches.
        /// </summary>
        private Printer FindUsbPrinterById(string id)
        {
            return this._PrintingServiceStorage.GetPrinters().FirstOrDefault(p =>
                p.PrinterType == "Marvin"
                && p.Settings is EscPosGraphicsPrinterSettings settings
                && settings.PortSettings.PortType == PrinterPortType.USB
                && settings.PortSettings.UsbPort.UsbId == id
            );
        }

        /// <summary>
        /// Comes from storage, so the result can differ from the running printers in _Printers.
        /// </summary>
        public IEnumerable<Printer> GetPrinters()
		{
            return this._PrintingServiceStorage.GetPrinters();
		}
        
        /// <summary>
        /// Goes through GetPrinterList, so a duplicate stored name throws before any default is
        /// looked for. Any stored printer with Default set can be returned; when none has it, the
        /// error is thrown rather than null returned.
        /// </summary>
        public Printer GetDefaultPrinter()
        {
            var result = GetPrinterList().Values.Where(x => x.Default).FirstOrDefault();

            if (result == null)
                throw new PrintingServiceException(PrintingServiceErrorCode.AnyPrinterDefaultNotExsist);

            return result;
        }

        /// <summary>
        /// Sends each kind to its builder. FiscalReceipt and Slip load JSON from embedded resources
        /// and go through the command-string overload, so the target printer deserializes them.
        /// Unknown kinds do nothing.
        /// </summary>
        public void PrintTestDocument(string printerName, TestDocumentKind documentKind)
        {
            switch (documentKind)
            {
                case TestDocumentKind.PrinterTestPage:
                    PrinterTestPage(printerName);
                    break;
                case TestDocumentKind.CodePages:
                    PrintCodePages(printerName);
                    break;
                case TestDocumentKind.TestCodePageChars:
                    PrintTestCodePageChars(printerName);
                    break;
                case TestDocumentKind.FiscalReceipt:
                    QueueTextDocument(printerName, LoadStringFromResource("TestFiscalReceipt1.json"));
                    break;
                case TestDocumentKind.Slip:
                    QueueTextDocument(printerName, LoadStringFromResource("TestSlip2.json"));
                    break;
                default:
                    break;
            }
        }

        private static byte[] LoadFromResource(string resourceName)
        {
            byte[] fileContent;

            using (var resource = typeof(PrintingServiceServer).GetTypeInfo().Assembly.GetManifestResourceStream("PrintingService.Resources." + resourceName))
            {
                fileContent = new byte[resource.Length];
                resource.Read(fileContent, 0, fileContent.Length);
            }

            return fileContent;
        }

        /// <summary>
        /// Reads the embedded resource "PrintingService.PrintTestDocuments." plus resourceName into
        /// a byte array sized from the stream length, then decodes it as UTF-8. The name must match
        /// a resource under that prefix.
        /// </summary>
        private static string LoadStringFromResource(string resourceName)
        {
            using (var resource = typeof(PrintingServiceServer).GetTypeInfo().Assembly.GetManifestResourceStream("PrintingService.PrintTestDocuments." + resourceName))
            {
                byte[] fileContent = new byte[resource.Length];
                resource.Read(fileContent, 0, fileContent.Length);
                return System.Text.Encoding.UTF8.GetString(fileContent, 0, fileContent.Length);
            }
        }

        /// <summary>
        /// Builds a calibration page with a numbered ruler, a QR code, a barcode and a card-sized
        /// rectangle. Each item is followed by a label giving the size it should measure, and the
        /// page ends with a cut.
        /// </summary>
        private void PrinterTestPage(string printerName)
        {
            var doc = new TextDocument("admin", "Printer test page" + DateTime.Now.ToString(), null);
            // Formats 0 and 1 are top and bottom border rows of 99 cells each (one leading group
            // plus 98 repeats). The ruler rows below refer to them by these literal indices.
            doc.AddLineFormat(@"{\Brtl}" + String.Concat(Enumerable.Repeat(@"{\Brt}", 98)));
            doc.LineFormats.Add(@"{\Brbl}" + String.Concat(Enumerable.Repeat(@"{\Brb}", 98)));
            var lineNormal = doc.AddLineFormat(@"{\Ac}");
            var lineHeader = doc.AddLineFormat(@"{\Ac\sb}");
            doc.Operations.Add(new PrintLineOperation(lineHeader, "── PRINTER TEST BEGIN ──"));
            doc.Operations.Add(new PrintLineOperation(lineNormal, DateTime.Now.ToLongTimeString()));
            doc.Operations.Add(new LineFeedOperation(1));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "Printable char count CHECK"));
            // Each character of the two 99-character strings becomes its own cell, matching the 99
            // cells of formats 0 and 1. Read vertically, the two rows give the column numbers, so
            // the last fully printed column shows how many characters fit on a line.
            doc.Operations.Add(new PrintLineOperation(0, @"000000000111111111222222222223333333333444444444455555555556666666666777777777788888888889999999999".Select(c => c.ToString()).ToArray()));
            doc.Operations.Add(new PrintLineOperation(1, @"123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789".Select(c => c.ToString()).ToArray()));
            doc.Operations.Add(new LineFeedOperation(1));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "QR Code CHECK"));
            doc.Operations.Add(new VerticalPaddingOperation(2));
            // The payload is a fixed string. The operation centers it at size 50, and the "[50mm]"
            // line printed below gives that size in millimetres.
            doc.Operations.Add(new PrintQRCodeOperation(@"https://sandbox.suf.purs.gov.rs/v/?vl=A1BQVFBXSlRDUFBUUFdKVEMDCwAAAQgAAEC1ZAAAAAAAAAABgCdcsNoAAAAzp6d%2BM2v4Ly6mVZxYkkatB14Y6ibmcogXdNHaUO8mVtq3U%2FEGwWVcyuubVjEA9m9iGI9%2BbjitiwM36mo0LtdlPburQC4JLO7Su3t2UgHUBF6A%2F3AydYZjNzoUeifC6SAXB4J0jVIN2fg%2FJ%2BdzTvVaxrq06i9E%2F1kkxE6KA0Ar6JU4JQmSqCR7zUcPZVTsIiN4H9NOE1M9aInzw8DUqnSrwa4%2B2TC2saPkyIdqmYLlitB1go4zOMpr9C1q4DfPuHUpqcpCbvV2Uzc6DI6E9%2BFDScRBNCpxnsIXRbGncRzJMP%2B5LqDaYUadngC2RpBx3ePjLxqucJtmo0O9JW5fCEK0rDOyjkJVHASZCmrkgy7qbIrqVQy4QhUP%2FPQJjTjy4IvHxMkVgtk9mmr1xekJ6ZtL4K1dA2TjTVvWjujNb35RjS9F5KbIQXq%2FEcDzP0EgGLW7GHWPQHTO%2F1D0hlVQeJaeqkWVt8%2BiCA5DDOFEm5%2F1DSYKNFSJtDBs0rVYChmF0hGr4qCVZL8aIixVl7mVbomYBiKLU0dVBJ5ghNeDJM8DG7g1o%2Fpt2yt2BltPzl%2BY4W9a7rqmzIdu3%2FITjAzfmYf5Gd7K4ORAOD1yJlEldO35Rt7ul5u3fYyvWmjRHf4ZKoGJ7AuBjmE788gAqIJTnDPCtNhRIC835wq4Aiww2susrYuBNYJ3TPO6LkekuHpz6aI%3D", ContentAlignment.Center, 50, QRCodeModel.Model3, QRCodeCorrectionLevel.Medium));
            doc.Operations.Add(new VerticalPaddingOperation(2));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "[50mm]"));
            doc.Operations.Add(new LineFeedOperation(1));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "Barcode CHECK"));
            doc.Operations.Add(new VerticalPaddingOperation(2));
            doc.Operations.Add(new PrintBarcodeOperation("123456789", 50, 10, BarcodeFormat.CODE_128));
            doc.Operations.Add(new VerticalPaddingOperation(2));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "Size CHECK"));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "(to increase size, increase Dpi)"));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "Place smart/credit card"));
            // 53.98 by 85.6 are the ID-1 card dimensions in millimetres. A real card laid on the
            // print checks the scale, as the labels around it say.
            doc.Operations.Add(new PrintRectangleOperation(53.98, 85.6, 2));
            doc.Operations.Add(new PrintLineOperation(lineNormal, "[53.98mm x 85.6mm]"));
            doc.Operations.Add(new LineFeedOperation(1));
            doc.Operations.Add(new PrintLineOperation(lineHeader, "─── PRINTER TEST END ───"));
            doc.Operations.Add(new CutOperation(true));
            QueueTextDocument(printerName, doc);
        }

        /// <summary>
        /// Prints a table for four code pages in normal and then condensed mode, followed by
        /// box-drawing rows numbered 0 to 98 in both modes.
        /// </summary>
        private void PrintCodePages(string printerName)
        {
            var doc = new TextDocument("admin", "PrintCodePages text document " + DateTime.Now.ToString());
            doc.LineFormats.Add(@"{\Al}");
            doc.Operations.Add(new SelectNormalModeOperation());
            doc.Operations.Add(new PrintDividerOperation('='));
            doc.Operations.Add(new PrintLineOperation(0, "CP TABLES BEGIN"));
            doc.Operations.Add(new PrintLineOperation(0, DateTime.Now.ToLongTimeString()));
            doc.Operations.Add(new LineFeedOperation());

            // latin
            const int cp_latin2 = 852; // CP852
            // latin cyrillic
            const int cp_latin2_cyrillic = 1250; // CP1250
            // cyrillic
            const int cp_cyrillic = 855; // CP855
            // cyrillic latin
            const int cp_cyrillic_latin2 = 1251;// CP1251;

            doc.Operations.Add(new SelectNormalModeOperation());
            doc.Operations.Add(new PrintLineOperation(0, "Regular"));
            // Header format with one group for the row number and one per code-page column,
            // matching the five strings passed next. LineFormats.Count - 1 is the index of the
            // format just added, so each Add must stay directly before the operation that uses it.
            doc.LineFormats.Add(@"{\Al\e3}{\Al\e7}{\Al\e7}{\Al\e7}{\Al\e7}");
            doc.Operations.Add(new PrintLineOperation(
                doc.LineFormats.Count - 1,
                "#", $"CP{cp_latin2}", $"CP{cp_latin2_cyrillic}", $"CP{cp_cyrillic}", $"CP{cp_cyrillic_latin2}"
                ));
            doc.Operations.Add(new PrintDividerOperation('-'));
            // One format is added per row because the row number i goes into each column's CP
            // group. For i = 5 the second group is {\Al\CP852=5\e7}; the doubled braces in the
            // interpolated strings produce single literal braces.
            for (int i = 0; i < 100; i++)
            {
                doc.LineFormats.Add(@"{\Al\e3}" +
                    $@"{{\Al\CP{cp_latin2}={i}\e7}}" +
                    $@"{{\Al\CP{cp_latin2_cyrillic}={i}\e7}}" +
                    $@"{{\Al\CP{cp_cyrillic}={i}\e7}}" +
                    $@"{{\Al\CP{cp_cyrillic_latin2}={i}\e7}}");
                doc.Operations.Add(new PrintLineOperation(
                    doc.LineFormats.Count - 1,
                    i.ToString(), "ŠŽĆđčć", "ŠŽĆđčć", "ШЖЋђчћ", "ШЖЋђчћ"
                    ));
            }

            doc.Operations.Add(new SelectNormalModeOperation());
            doc.Operations.Add(new PrintDividerOperation('-'));
            doc.Operations.Add(new LineFeedOperation());

            // The condensed section repeats the regular table and adds another 100 row formats.
            // With the header and box-drawing formats, the document holds 269 formats in all.
            doc.Operations.Add(new SelectCondensedModeOperation());
            doc.Operations.Add(new PrintLineOperation(0, "Condensed"));
            doc.LineFormats.Add(@"{\Al\e3}{\Al\e7}{\Al\e7}{\Al\e7}{\Al\e7}");
            doc.Operations.Add(new PrintLineOperation(
                doc.LineFormats.Count - 1,
                "#", $"CP{cp_latin2}", $"CP{cp_latin2_cyrillic}", $"CP{cp_cyrillic}", $"CP{cp_cyrillic_latin2}"
                ));
            doc.Operations.Add(new PrintDividerOperation('-'));
            for (int i = 0; i < 100; i++)
            {
                doc.LineFormats.Add(@"{\Al\e3}" +
                    $@"{{\Al\CP{cp_latin2}={i}\e7}}" +
                    $@"{{\Al\CP{cp_latin2_cyrillic}={i}\e7}}" +
                    $@"{{\Al\CP{cp_cyrillic}={i}\e7}}" +
                    $@"{{\Al\CP{cp_cyrillic_latin2}={i}\e7}}");
                doc.Operations.Add(new PrintLineOperation(
                    doc.LineFormats.Count - 1,
                    i.ToString(), "ŠŽĆđčć", "ŠŽĆđčć", "ШЖЋђчћ", "ШЖЋђчћ"
                    ));
            }

            doc.Operations.Add(new SelectNormalModeOperation());
            doc.Operations.Add(new PrintDividerOperation('-'));
            doc.Operations.Add(new LineFeedOperation());


            doc.Operations.Add(new PrintLineOperation(0, "Box-drawing regular"));
            // 33 rows of three give 99 cells numbered 0 to 98. For i = 2 the row shows 6, 7 and 8,
            // each followed by the same box-drawing sample under the matching CP10000 value.
            for (int i = 0; i < 33; i++)
            {
                doc.LineFormats.Add(@"{\Ar\e3}" +
                    $@"{{\Al\CP10000={i * 3}\e7}}" +
                    $@"{{\Ar\e3}}" +
                    $@"{{\Al\CP10000={i * 3 + 1}\e7}}" +
                    $@"{{\Ar\e3}}" +
                    $@"{{\Al\CP10000={i * 3 + 2}\e7}}");
                doc.Operations.Add(new PrintLineOperation(
                    doc.LineFormats.Count - 1,
                    (i * 3).ToString(), "╔═╦─┐", (i * 3 + 1).ToString(), "╔═╦─┐", (i * 3 + 2).ToString(), "╔═╦─┐"
                    ));

            }

            doc.Operations.Add(new SelectNormalModeOperation());
            doc.Operations.Add(new PrintDividerOperation('-'));
            doc.Operations.Add(new LineFeedOperation());

            // The heading is printed before condensed mode is selected, so it stays in normal
            // mode.
            doc.Operations.Add(new PrintLineOperation(0, "Box-drawing condensed"));
            doc.Operations.Add(new SelectCondensedModeOperation());
            for (int i = 0; i < 33; i++)
            {
                doc.LineFormats.Add(@"{\Ar\e3}" +
                    $@"{{\Al\CP10000={i * 3}\e7}}" +
                    $@"{{\Ar\e3}}" +
                    $@"{{\Al\CP10000={i * 3 + 1}\e7}}" +
                    $@"{{\Ar\e3}}" +
                    $@"{{\Al\CP10000={i * 3 + 2}\e7}}");
                doc.Operations.Add(new PrintLineOperation(
                    doc.LineFormats.Count - 1,
                    (i * 3).ToString(), "╔═╦─┐", (i * 3 + 1).ToString(), "╔═╦─┐", (i * 3 + 2).ToString(), "╔═╦─┐"
                    ));
            }

            doc.Operations.Add(new SelectNormalModeOperation());
            doc.Operations.Add(new LineFeedOperation());
            doc.Operations.Add(new PrintLineOperation(0, "CP TABLES END"));
            doc.Operations.Add(new PrintDividerOperation('='));
            doc.Operations.Add(new LineFeedOperation());

            doc.Operations.Add(new CutOperation());
            QueueTextDocument(printerName, doc);
        }

        private void PrintTestCharsFull(string printerName)
        {
            int dataWidth_in_bytes = 49;
            int dataHeight_dpi = dataWidth_in_bytes * 8;
            byte[] graphicsContent = new byte[dataWidth_in_bytes * dataHeight_dpi];
            Random rand = new Random();
            rand.NextBytes(graphicsContent);
            for (int i = 0; i < graphicsContent.Length; i++)
            {
                graphicsContent[i] = (byte)(graphicsContent[i] & ((byte)0xF0));
            }

            int dataWidth_in_bytes2 = 50;
            int dataHeight_dpi2 = dataWidth_in_bytes2 * 8;
            byte[] graphicsContent2 = new byte[dataWidth_in_bytes2 * dataHeight_dpi2];
            rand.NextBytes(graphicsContent2);

            var testDoc = new TextDocument("admin", "Test text document " + DateTime.Now.ToString());
            testDoc.LineFormats.Add(@"{\Ar}");
            testDoc.LineFormats.Add(@"{\p50\Al}{\p*\Ar}");
            testDoc.LineFormats.Add(@"{\p*\Al}{\e4\Al}{\p25\Ar}{\p25\Ar}");
            testDoc.LineFormats.Add(@"{\p50\Ar}{\p*\Ar}");
            testDoc.LineFormats.Add(@"{\p50\Al\sb}{\p50\Ar}");
            testDoc.LineFormats.Add(@"{\Ac\sbh}");
            testDoc.LineFormats.Add(@"{\Al\t=}{\Ac\e10}{\Al\t=}");
            testDoc.LineFormats.Add(@"{\sbh\t=}{\Ac\sbh\a1}{\sbh\t=}");
            testDoc.LineFormats.Add(@"{\Al}");
            testDoc.LineFormats.Add(@"{\Al\sh}");
            testDoc.LineFormats.Add(@"{\Al\sw}");
            testDoc.LineFormats.Add(@"{\Al\shw}");
            testDoc.LineFormats.Add(@"{\Al\sb}");
            testDoc.LineFormats.Add(@"{\Al\sbh}");
            testDoc.LineFormats.Add(@"{\Al\sbw}");
            testDoc.LineFormats.Add(@"{\Al\sbhw}");
            testDoc.LineFormats.Add(@"{\Al\ss}");
            testDoc.LineFormats.Add(@"{\Al\ssh}");
            testDoc.LineFormats.Add(@"{\Al\ssw}");
            testDoc.LineFormats.Add(@"{\Al\sshw}");
            testDoc.LineFormats.Add(@"{\Al\ssb}");
            testDoc.LineFormats.Add(@"{\Al\ssbh}");
            testDoc.LineFormats.Add(@"{\Al\ssbw}");
            testDoc.LineFormats.Add(@"{\Al\ssbhw}");
            testDoc.LineFormats.Add(@"{\Brtl}" + String.Concat(Enumerable.Repeat(@"{\Brt}", 98)));
            testDoc.LineFormats.Add(@"{\Brbl}" + String.Concat(Enumerable.Repeat(@"{\Brb}", 98)));
            testDoc.LineFormats.Add(@"{\ssb\Brtl}" + String.Concat(Enumerable.Repeat(@"{\ssb\Brt}", 99)));
            testDoc.LineFormats.Add(@"{\ssb\Brbl}" + String.Concat(Enumerable.Repeat(@"{\ssb\Brb}", 99)));

            testDoc.Operations.Add(new SelectNormalModeOperation());
            testDoc.Operations.Add(new PrintLineOperation(8, "==== TEST BEGIN ===="));



            testDoc.Operations.Add(new PrintLineOperation(8, "Regular:"));
            testDoc.Operations.Add(new PrintDividerOperation('-'));
            for (int i = 8; i <= 15; i++)
            {
                testDoc.Operations.Add(new PrintLineOperation(i, "ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽa"));
                testDoc.Operations.Add(new PrintLineOperation(i, "bcčćdđefghijklmnopqrsštuvwxyzž01"));
                testDoc.Operations.Add(new PrintLineOperation(i, "23456789(){}[]/*-+=@%,.<>;':\"\\|^"));
                testDoc.Operations.Add(new PrintLineOperation(i, "&!?#$`~_АБВГДЂЕЖЗИЈКЉМНЊОПРСТЋУФ"));
                testDoc.Operations.Add(new PrintLineOperation(i, "ХЦЧЏШабвгдђежзијклљмнњопрстћуфхц"));
                testDoc.Operations.Add(new PrintLineOperation(i, "чџш"));
                testDoc.Operations.Add(new PrintDividerOperation('-'));
            }
            testDoc.Operations.Add(new PrintLineOperation(8, "Condensed:"));
            testDoc.Operations.Add(new PrintDividerOperation('-'));
            testDoc.Operations.Add(new SelectCondensedModeOperation());
            for (int i = 16; i <= 23; i++)
            {
                testDoc.Operations.Add(new PrintLineOperation(i, "ABCČĆDĐEFGHIJKLM"));
                testDoc.Operations.Add(new PrintLineOperation(i, "NOPQRSŠTUVWXYZŽa"));
                testDoc.Operations.Add(new PrintLineOperation(i, "bcčćdđefghijklmn"));
                testDoc.Operations.Add(new PrintLineOperation(i, "opqrsštuvwxyzž01"));
                testDoc.Operations.Add(new PrintLineOperation(i, "23456789(){}[]/*"));
                testDoc.Operations.Add(new PrintLineOperation(i, "-+=@%,.<>;':\"\\|^"));
                testDoc.Operations.Add(new PrintLineOperation(i, "&!?#$`~_АБВГДЂЕЖ"));
                testDoc.Operations.Add(new PrintLineOperation(i, "ЗИЈКЉМНЊОПРСТЋУФ"));
                testDoc.Operations.Add(new PrintLineOperation(i, "ХЦЧЏШабвгдђежзиј"));
                testDoc.Operations.Add(new PrintLineOperation(i, "клљмнњопрстћуфхц"));
                testDoc.Operations.Add(new PrintLineOperation(i, "чџш"));
                testDoc.Operations.Add(new PrintDividerOperation('-'));
            }
            testDoc.Operations.Add(new LineFeedOperation(1));
            testDoc.Operations.Add(new LineFeedOperation(1));
            testDoc.Operations.Add(new CutOperation(true));
            testDoc.Operations.Add(new SelectNormalModeOperation());
            testDoc.Operations.Add(new PrintLineOperation(8, "==== TEST END ===="));
            QueueTextDocument(printerName, testDoc);
        }

        /// <summary>
        /// Prints Latin, Cyrillic, symbol and box-drawing samples in regular and bold, in normal
        /// mode and then condensed mode, using just two formats.
        /// </summary>
        private void PrintTestCodePageChars(string printerName)
        {
            var testDoc = new TextDocument("admin", "Test text document " + DateTime.Now.ToString());

            // The indices returned by AddLineFormat are kept and reused for every line, instead of
            // adding a format per line.
            int lfLeft = testDoc.AddLineFormat(@"{\Al}");
            int lfLeftBold = testDoc.AddLineFormat(@"{\Al\sb}");

            testDoc.Operations.Add(new PrintDividerOperation('='));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "TEST BEGIN"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, DateTime.Now.ToLongTimeString()));
            testDoc.Operations.Add(new LineFeedOperation());




            testDoc.Operations.Add(new SelectNormalModeOperation());
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Latin regular"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "abcčćdđefghijklmnopqrsštuvwxyzž"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "abcčćdđefghijklmnopqrsštuvwxyzž"));
            testDoc.Operations.Add(new LineFeedOperation());

            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Cyrillic regular"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "абвгдђежзијклљмнњопрстћуфхцчџш"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "абвгдђежзијклљмнњопрстћуфхцчџш"));
            testDoc.Operations.Add(new LineFeedOperation());

            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Symbols regular"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "01234567890(){}[]/*-+=@%,.<>;'"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, ":\"\\|^ &!?#$`~_×✓□"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "3 × 50 = 150 ✓"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "01234567890(){}[]/*-+=@%,.<>;'"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, ":\"\\|^ &!?#$`~_×✓□"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "3 × 50 = 150 ✓"));
            testDoc.Operations.Add(new LineFeedOperation());
            testDoc.Operations.Add(new PrintDividerOperation('-'));







            // Condensed mode stays in effect until the SelectNormalModeOperation below, so the
            // same strings show how each sample fits at condensed width.
            testDoc.Operations.Add(new SelectCondensedModeOperation());
            testDoc.Operations.Add(new LineFeedOperation());
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Latin condensed"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "abcčćdđefghijklmnopqrsštuvwxyzž"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "abcčćdđefghijklmnopqrsštuvwxyzž"));
            testDoc.Operations.Add(new LineFeedOperation());

            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Cyrillic condensed"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "абвгдђежзијклљмнњопрстћуфхцчџш"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШ"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "абвгдђежзијклљмнњопрстћуфхцчџш"));
            testDoc.Operations.Add(new LineFeedOperation());

            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Symbols condensed"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "01234567890(){}[]/*-+=@%,.<>;'"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, ":\"\\|^ &!?#$`~_×✓□"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "3 × 50 = 150 ✓"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "01234567890(){}[]/*-+=@%,.<>;'"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, ":\"\\|^ &!?#$`~_×✓□"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "3 × 50 = 150 ✓"));
            testDoc.Operations.Add(new LineFeedOperation());

            testDoc.Operations.Add(new SelectNormalModeOperation());
            testDoc.Operations.Add(new PrintDividerOperation('-'));


            testDoc.Operations.Add(new SelectNormalModeOperation());
            testDoc.Operations.Add(new LineFeedOperation());
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Box drawing regular"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "╔══════╦══════╦═════════════╗"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "╠══════╬══════╣             ║"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "╚══════╩══════╩═════════════╝"));

            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "┌──────┬──────┬─────────────┐"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "├──────┼──────┤             │"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "└──────┴──────┴─────────────┘"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "╔══════╦══════╦═════════════╗"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "╠══════╬══════╣             ║"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "╚══════╩══════╩═════════════╝"));

            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "┌──────┬──────┬─────────────┐"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "├──────┼──────┤             │"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "└──────┴──────┴─────────────┘"));

            testDoc.Operations.Add(new LineFeedOperation());
            testDoc.Operations.Add(new SelectCondensedModeOperation());
            testDoc.Operations.Add(new LineFeedOperation());
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "Box drawing condensed"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "╔══════╦══════╦═════════════╗"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "╠══════╬══════╣             ║"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "╚══════╩══════╩═════════════╝"));

            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "┌──────┬──────┬─────────────┐"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "├──────┼──────┤             │"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeft, "└──────┴──────┴─────────────┘"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "╔══════╦══════╦═════════════╗"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "╠══════╬══════╣             ║"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "╚══════╩══════╩═════════════╝"));

            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "┌──────┬──────┬─────────────┐"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "├──────┼──────┤             │"));
            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "└──────┴──────┴─────────────┘"));

            testDoc.Operations.Add(new LineFeedOperation());
            testDoc.Operations.Add(new SelectNormalModeOperation());













            testDoc.Operations.Add(new PrintLineOperation(lfLeftBold, "TEST END"));
            testDoc.Operations.Add(new PrintDividerOperation('='));
            testDoc.Operations.Add(new CutOperation());

            QueueTextDocument(printerName, testDoc);
        }

        /// <summary>
        /// Changes only the stored flag and leaves running services alone. GetDefaultPrinter reads
        /// storage, so the next queue call with an empty name goes to this printer.
        /// </summary>
        public void SetAsDefault(string printerName)
        {            
            this._PrintingServiceStorage.SetAsDefault(printerName);
        }

        /// <summary>
        /// Returns an empty list while the service is stopped instead of throwing; otherwise the
        /// printer must be running. GetCommands runs now, but the mapping runs lazily when the
        /// caller enumerates. A command without an Id shows PrinterCommandId 0.
        /// </summary>
        public IEnumerable<PrinterCommandQueueItem> GetPrinterCommandQueue(string printerName)
        {
            if (!this._ServiceStarted)
            {
                return new List<PrinterCommandQueueItem>();
            }

            return GetPrinter(printerName).GetCommands()
                .Select(command => new PrinterCommandQueueItem
                {
                    PrinterCommandId = command.Id.GetValueOrDefault(),
                    PrinterId = command.PrinterId,
                    Description = command.Description,
                    User = command.User,
                    Queued = command.Queued
                });
        }

        /// <summary>
        /// Every failure, including NonExistingPrinter, goes through HandleException, so only
        /// PrintingServiceException leaves this method.
        /// </summary>
        public void CancelAllPrinterCommands(string printerName)
        {
            try
            {
                GetPrinter(printerName).CancelAllCommands();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Same wrapping as CancelAllPrinterCommands; the ids are handed unchanged to the printer's
        /// own CancelCommands.
        /// </summary>
        public void CancelPrinterCommands(string printerName, IEnumerable<int> commandIds)
        {
            try
            {
                GetPrinter(printerName).CancelCommands(commandIds);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Never returns normally. It rethrows a PrintingServiceException as it is and wraps any
        /// other exception, passing it to a new PrintingServiceException with the Unexpected code.
        /// </summary>
        private void HandleException(Exception ex)
        {
            if (ex is PrintingServiceException)  
                throw ex;
            else
                throw new PrintingServiceException(PrintingServiceErrorCode.Unexpected, ex);
        }

        /// <summary>
        /// Runs under _SyncRoot, so it cannot interleave with StopService or DeletePrinterThread. A
        /// stopped service reports NoConnection with an empty description and no item count,
        /// instead of failing on the lookup.
        /// </summary>
        public PrinterStatusInfo GetPrinterStatus(string printerName)
        {
            lock (this._SyncRoot)
            {
                if (!this._ServiceStarted)
                {
                    return new PrinterStatusInfo(PrinterStatus.NoConnection, "", null);
                }
                GetPrinter(printerName).GetStatus(out PrinterStatus printerStatus, out string printerStatusDescription, out int itemsRemaining);

                return new PrinterStatusInfo(printerStatus, printerStatusDescription, itemsRemaining);
            }
        }

        /// <summary>
        /// Asks storage directly, so printers that are stored but not running are found too.
        /// </summary>
        public Printer GetPrinterByName(string printerName)
        {
            return this._PrintingServiceStorage.GetPrinterByName(printerName);
        }



        /// <summary>
        /// The names are the keys of the registry's settings-type map.
        /// </summary>
        public IEnumerable<string> GetPrinterTypes()
        {
            return this._PrinterTypeRegistryService.GetPrinterSettingsTypes().Keys;
        }

        /// <summary>
        /// Passed straight to storage; running printer services are not restarted or told about it
        /// here.
        /// </summary>
        public void UpdateSettings(Settings settings)
        {
            this._PrintingServiceStorage.UpdateSettings(settings);
        }

        public Settings GetSettings()
        {
            return this._PrintingServiceStorage.GetSettings();
        }

        /// <summary>
        /// Returns false for a name that is not running instead of throwing; otherwise the
        /// printer's own check decides.
        /// </summary>
        public bool CanPrinterReceiveCommands(string printerName)
        {
            if (!TryGetPrinter(printerName, out PrinterService printerService))
                return false;
            return printerService.CanReceiveCommands();
        }

        /// <summary>
        /// Renders a text document into lines of text.
        /// </summary>
        /// <param name="printDocument">Text document to render.</param>
        public IEnumerable<string> PrintTextDocumentToString(TextDocument printDocument, int lineWidth, int indent = 0)
		{
            // A new StringTextDocumentPrinter is made for each call and no server state is used,
            // so rendering needs no started service or configured printer.
            var printer = new StringTextDocumentPrinter(lineWidth, indent);
            return printer.PrintDocument(printDocument);
        }

        #endregion Methods
    }
}
