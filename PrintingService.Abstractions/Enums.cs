/*
 * Named constants the printing service shares with its callers: printer state and ports,
 * queued-command kinds and outcomes, test documents, log levels, barcode and QR options, and the
 * error codes that PrintingServiceException turns into messages.
 */
namespace PrintingService.Abstractions
{
    public enum ContentAlignment
    {
        Left,
        Center,
        Right
    }

    public enum QRCodeModel
    {
        Model1 = 1,
        Model2 = 2,
        Model3 = 3,
        /// <summary>
        /// An alias: SecondModel and Model2 are the same value 2, so they compare equal.
        /// </summary>
        SecondModel = Model2
    }

    public enum QRCodeCorrectionLevel
    {
        Low,
        Medium,
        Quartile,
        High,
        /// <summary>
        /// LevelL is another name for Low (0).
        /// </summary>
        LevelL = Low
    }

    /// <summary>
    /// The values equal ZXing.BarcodeFormat's, because the graphics executer casts one to the other.
    /// </summary>
    public enum BarcodeFormat
    {
        CODABAR = 2,
        CODE_39 = 4,
        CODE_93 = 8,
        CODE_128 = 16,
        /// <summary>
        /// CODE128 is a second name for CODE_128 (16).
        /// </summary>
        CODE128 = CODE_128,
        EAN_8 = 64,
        EAN_13 = 128,
        ITF = 256,
        QR_CODE = 2048,
        UPC_A = 16384,
        UPC_E = 32768
    }

    public enum PrinterStatus
    {
        NotInitialized,
        NoConnection,
        Error,
        Connected,
        Ready
    }

    public enum PrinterCommandType
    {
        TextDocument,
        CashDrawerKickOut
    }

    public enum PrinterCommandStatus
    {
        Queued,
        Completed,
        Cancelled,
        Error
    }

    public enum TestDocumentKind
    {
        PrinterTestPage,
        CodePages,
        TestCodePageChars,
        FiscalReceipt,
        Slip
    }

    public enum LogLevel
    {
        /// <summary>
        /// Declared from least to most severe, 0 to 5, so a check such as level &gt;= Warning keeps
        /// Warning, Error and Fatal.
        /// </summary>
        Verbose,
        Debug,
        Information,
        Warning,
        Error,
        Fatal
    }

    public enum PrinterPortType
    {
        USB,
        BluetoothPort,
        ComPort,
        LptPort,
        File,
        NamedPipe
    }

    public enum UsbPortType
    {
        UnidirectionalPrinterUsb,
        TexMicro
    }

    public enum PrintingServiceErrorCode
    {
        /// <summary>
        /// Unexpected is 0, the value of an unset field.
        /// </summary>
        Unexpected,
        InvalidFormat,
        PrinterStopped,
        NonExistingPrinter,
        InvalidPrinterSettings,
        PrinterExists,
        AnyPrinterDefaultNotExsist
    }
}
