/*
 * Declares the contracts between drivers, ports, registries, text conversion and command
 * executers. A factory turns port settings into an IPrinterPort, and an IPrinterDriver owns that
 * port and prints TextDocuments. It does so by handing one ITextDocumentCommandExecuter to
 * TextDocumentPrinter. The registry maps printer type names to settings types, and settings types
 * to driver types, for the driver factory.
 */
using System;
using System.Collections.Generic;
using PrintingService.Abstractions;
using PrintingService.Drivers.Documents;
using PrintingService.GraphicsPrinter;

namespace PrintingService.Drivers
{
    /// <summary>
    /// A byte channel to a printer (COM, LPT, USB, file, named pipe, Bluetooth, or a wrapper).
    /// </summary>
    public interface IPrinterPort
    {
        void Open();
        void Close();
        void Flush();
        void Write(byte[] buffer);
        void Write(byte[] buffer, int count);
        void Write(byte[] buffer, int start, int count);
        void Read(byte[] buffer);
        void Read(byte[] buffer, int count);
        void Read(byte[] buffer, int start, int count);
    }

    public interface IPrinterPortFactory
    {
        /// <summary>
        /// PortPrinterDriver calls this once per connection and opens the returned port itself.
        /// </summary>
        IPrinterPort Create(PrinterPortSettings printerPortSettings);
    }

    public interface IPrinterDriver
    {
        PrinterSettings Settings { get; }
        void CheckDeviceStatus();
        void CheckPaperStatus();
        void Connect();
        void Disconnect();
        void PrintError(Exception e);
        void Terminate();
        /// <summary>
        /// printerCommandId keys the stored lines-printed count that a later attempt resumes from.
        /// </summary>
        void PrintTextDocument(int printerCommandId, TextDocument document);
        void CashDrawerKickout();
    }

    public interface IPrinterDriverFactoryService
    {
        IPrinterDriver CreateDriver(int printerId, PrinterSettings printerSettings);
    }

    public interface IPrinterTypeRegistry
    {
        IReadOnlyDictionary<string, Type> GetPrinterSettingsTypes();
        IReadOnlyDictionary<Type, Type> GetPrinterDriverTypes();
        /// <summary>
        /// Returns a registry, so registrations can be chained.
        /// </summary>
        IPrinterTypeRegistry RegisterPrinterType<TPrinterSettings, TPrinterDriver>()
            where TPrinterSettings : PrinterSettings
            where TPrinterDriver : IPrinterDriver;
        /// <summary>
        /// Looks up the driver type for a settings type, in the same pairing that
        /// RegisterPrinterType records.
        /// </summary>
        Type GetDriverType(Type printerSettingsType);
    }

    public interface IUsbDeviceManager
    {
        IEnumerable<UsbPortInfo> EnumerateUsbDevices();
    }

    public interface ITextToTextBytesConverter
    {
        IEnumerable<TextBytes> StringToTextBytes(string str, IDictionary<char, string> replacements, List<CodePage> codePages);
        string MapString(string str, IDictionary<char, string> replacements, List<CodePage> codePages);
    }

    /// <summary>
    /// What TextDocumentPrinter drives: one call per document operation, in text mode
    /// (EscapedPrinterCommandExecuter) or graphics mode (GraphicsPrinterCommandExecuter).
    /// </summary>
    public interface ITextDocumentCommandExecuter
    {
        /// <summary>
        /// TextDocumentPrinter reads this after a failure to store how far the document got.
        /// </summary>
        int LinesPrinted { get; }
        void StartPrinting();
        void EndPrinting();
        /// <summary>
        /// skipLinesCount is the stored count from an earlier failed attempt of the same command.
        /// </summary>
        void PrintLine(TextDocumentLineFormat lineFormat, string[] cellContents, int skipLinesCount);
        void PrintLogo(int index, ContentAlignment alignment);
        void PrintDivider(char dividerChar);
        void LineFeed(int lineCount);
        void SelectNormalMode();
        void SelectCondensedMode();
        void Cut(bool full);
        void Delay(int intervalMillis);
        void PrintQRCode(string text, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel);
        void PrintBytesQRCode(byte[] bytes, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel);
        void PrintImage(int width, int height, byte[] bytes, ContentAlignment alignment);
        void PrintImage(BitMatrix image, ContentAlignment alignment);
        void PrintImage(byte[] image, ContentAlignment alignment);
        void Eject();
        void CashDrawerKickOut();
        /// <summary>
        /// Called once at the start of a resumed attempt, before any operation.
        /// </summary>
        void LastPrintFailed();
        void PrintRectangle(double widthMm, double heightMm, int borderSize);
        void VerticalPadding(int padding);
        void PrintBarcode(string text, int widthMm, int heightMm, BarcodeFormat format);
    }
}
