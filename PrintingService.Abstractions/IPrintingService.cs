/*
 * Two contracts of the printing service. IPrintingService is what callers use, and it names every
 * printer by its name. IPrintingServiceStorage persists printers, settings and per-printer command
 * queues, and addresses printers and commands mostly by integer id.
 */
using System.Collections.Generic;

namespace PrintingService.Abstractions
{
    /// <summary>
    /// The printing service as its callers use it (implemented by PrintingServiceServer).
    /// </summary>
    public interface IPrintingService
    {
        void StartService();
        void StopService();
        bool IsServiceStarted();

        void QueueTextDocument(string printerName, TextDocument printDocument);
        /// <summary>
        /// An overload that takes the document as a command string rather than a TextDocument.
        /// </summary>
        void QueueTextDocument(string printerName, string printDocumentCommandString);

        void StartPrinter(string printerName);
        void StopPrinter(string printerName);

        Dictionary<string, Printer> GetPrinterList();
        IEnumerable<Printer> GetPrinters();
        Printer GetPrinterByName(string printerName);
        Printer GetDefaultPrinter();
        void AddPrinter<T>(T printer) where T : Printer;
        /// <summary>
        /// The old name is passed apart from printer, whose Name may differ from it.
        /// </summary>
        void UpdatePrinter<T>(string printerOldName, T printer) where T : Printer;
        void DeletePrinter(string printerName);
        void SetAsDefault(string printerName);
        int AutoAddPrinters();

        IEnumerable<UsbPortInfo> GetUsbPorts();
        IEnumerable<string> GetComPorts();
        IEnumerable<string> GetPrinterTypes();

        void PrintTestDocument(string printerName, TestDocumentKind documentKind);

        /// <summary>
        /// The queue and the cancel calls work per printer; CancelPrinterCommands limits the cancel
        /// to the given command ids.
        /// </summary>
        IEnumerable<PrinterCommandQueueItem> GetPrinterCommandQueue(string printerName);
        void CancelAllPrinterCommands(string printerName);
        void CancelPrinterCommands(string printerName, IEnumerable<int> commandIds);

        PrinterStatusInfo GetPrinterStatus(string printerName);
        bool CanPrinterReceiveCommands(string printerName);

        Settings GetSettings();
        void UpdateSettings(Settings settings);

        /// <summary>
        /// Renders the document to text lines for a given lineWidth; indent is optional and
        /// defaults to 0.
        /// </summary>
        IEnumerable<string> PrintTextDocumentToString(TextDocument printDocument, int lineWidth, int indent = 0);
    }

    /// <summary>
    /// Durable store of printers, settings and the printer command queues.
    /// </summary>
    public interface IPrintingServiceStorage
    {
        Printer GetPrinter(int printerId);
        IEnumerable<Printer> GetPrinters();
        Printer GetPrinterByName(string printerName);
        int AddPrinter(Printer printer);
        void UpdatePrinter(Printer printer);
        void DeletePrinter(string printerName);
        void SetAsDefault(string printerName);

        Settings GetSettings();
        void UpdateSettings(Settings settings);

        /// <summary>Stores the command and sets its Id.</summary>
        void AddPrinterCommand(PrinterCommand command);
        /// <summary>
        /// Needs the Id that AddPrinterCommand sets, so a command is stored before it is linked to
        /// a printer's queue.
        /// </summary>
        void AddPrinterCommandQueue(int printerId, int printerCommandId);
        IEnumerable<PrinterCommand> LoadCommandQueue(int printerId);
        void PrinterCommandStarted(int printerCommandId, System.DateTime time);
        void PrinterCommandFinished(int printerCommandId, System.DateTime time);
        void UpdatePrinterCommand(PrinterCommand command);
        /// <summary>
        /// Each delete variant takes a PrinterCommandStatus along with the printer and the
        /// commands: one id, a list of ids, or all of them.
        /// </summary>
        void DeletePrinterCommand(int printerId, int printerCommandId, PrinterCommandStatus status);
        void DeletePrinterCommands(int printerId, IEnumerable<int> printerCommandIds, PrinterCommandStatus status);
        void DeleteAllPrinterCommands(int printerId, PrinterCommandStatus status);

        /// <summary>Lines of the command already sent to the printer by an earlier attempt.</summary>
        int GetPrinterCommandLinesPrinted(int printerCommandId);
        /// <summary>
        /// The counterpart of GetPrinterCommandLinesPrinted, writing the count for that command.
        /// </summary>
        void UpdatePrinterCommandLinesPrinted(int printerCommandId, int linesPrinted);
    }
}
