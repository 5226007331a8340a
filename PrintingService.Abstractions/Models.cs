/*
 * Data carried between the printing service, its storage and its callers: printers with
 * type-specific settings, queued commands and their list view, status snapshots, global settings,
 * port settings, and an exception that builds its message from an error code. Most classes are
 * plain settable properties, while PrinterStatusInfo and the exception are fixed at construction.
 */
using System;

namespace PrintingService.Abstractions
{
    /// <summary>
    /// Settings of one printer type. Each subclass fixes its PrinterType and has a public
    /// parameterless constructor, because the printer type registry creates one to read it.
    /// </summary>
    public abstract class PrinterSettings
    {
        public abstract string PrinterType { get; }
    }

    public class Printer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string PrinterType { get; set; }
        public bool Default { get; set; }
        public bool DisableOutput { get; set; }
        /// <summary>
        /// The concrete PrinterSettings subclass carries its own PrinterType, beside the string one
        /// on Printer.
        /// </summary>
        public PrinterSettings Settings { get; set; }
    }

    /// <summary>
    /// One queued job. Id is assigned by the storage when the command is added.
    /// </summary>
    public class PrinterCommand
    {
        public int? Id { get; set; }
        public int PrinterId { get; set; }
        public PrinterCommandType CommandType { get; set; }
        public string Object { get; set; }
        public DateTime Queued { get; set; }
        public DateTime? Finished { get; set; }
        public string Description { get; set; }
        public string User { get; set; }
        public int Error { get; set; }
        public PrinterCommandStatus Status { get; set; }
        public string ErrorDescription { get; set; }
        public string ErrorDetails { get; set; }

        public override string ToString()
        {
            // With CommandType TextDocument, Id 7 and Description Receipt this gives TextDocument
            // #7 'Receipt'; a null Id leaves the number out, as in TextDocument # 'Receipt'.
            return $"{CommandType} #{Id} '{Description}'";
        }
    }

    /// <summary>
    /// A lighter view of a queued command, with a non-nullable command id.
    /// </summary>
    public class PrinterCommandQueueItem
    {
        public int PrinterCommandId { get; set; }
        public int PrinterId { get; set; }
        public string Description { get; set; }
        public string User { get; set; }
        public DateTime Queued { get; set; }
    }

    /// <summary>
    /// An immutable snapshot: all three values are set in the constructor and have no setters.
    /// ItemsRemaining may be null.
    /// </summary>
    public class PrinterStatusInfo
    {
        public PrinterStatusInfo(PrinterStatus status, string statusDescription, int? itemsRemaining)
        {
            Status = status;
            StatusDescription = statusDescription;
            ItemsRemaining = itemsRemaining;
        }

        public PrinterStatus Status { get; }
        public string StatusDescription { get; }
        public int? ItemsRemaining { get; }
    }

    public class Settings
    {
        /// <summary>
        /// New Settings start at the Information level.
        /// </summary>
        public LogLevel LogLevel { get; set; } = LogLevel.Information;
    }

    public class PrinterPortSettings
    {
        /// <summary>
        /// PortType picks the port kind; there is one settings property for each of the six
        /// PrinterPortType members.
        /// </summary>
        public PrinterPortType PortType { get; set; }
        public UsbPortSettings UsbPort { get; set; }
        public BluetoothPortSettings BluetoothPort { get; set; }
        public ComPortSettings ComPort { get; set; }
        public LptPortSettings LptPort { get; set; }
        public FilePortSettings FilePort { get; set; }
        public NamedPipePortSettings NamedPipe { get; set; }
    }

    public class UsbPortSettings
    {
        public string UsbId { get; set; }
        public UsbPortType UsbType { get; set; }
    }

    public class BluetoothPortSettings
    {
        public string DeviceName { get; set; }
        public string DeviceHardwareAddress { get; set; }
    }

    public class ComPortSettings
    {
        public string PortName { get; set; }
        /// <summary>
        /// 9600 baud unless set.
        /// </summary>
        public uint BaudRate { get; set; } = 9600;
    }

    public class LptPortSettings
    {
        public string PortName { get; set; }
    }

    public class FilePortSettings
    {
        public string FileName { get; set; }
    }

    public class NamedPipePortSettings
    {
        public string PipeName { get; set; }
    }

    /// <summary>
    /// The item type GetUsbPorts returns.
    /// </summary>
    public class UsbPortInfo
    {
        public string DeviceId { get; set; }
        public string DevicePath { get; set; }
        public UsbPortType PortType { get; set; }
    }

    public class PrintingServiceException : Exception
    {
        /// <summary>
        /// args go straight into CreateMessage, so (NonExistingPrinter, "Kitchen") gives "Printer
        /// does not exist: Kitchen".
        /// </summary>
        public PrintingServiceException(PrintingServiceErrorCode errorCode, params object[] args)
            : base(CreateMessage(errorCode, args))
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The inner exception's Message becomes the detail, so innerException must not be null: it
        /// is read before the base constructor runs.
        /// </summary>
        public PrintingServiceException(PrintingServiceErrorCode errorCode, Exception innerException)
            : base(CreateMessage(errorCode, innerException.Message), innerException)
        {
            ErrorCode = errorCode;
        }

        public PrintingServiceErrorCode ErrorCode { get; }

        private static string CreateMessage(PrintingServiceErrorCode errorCode, params object[] args)
        {
            // No args, or a null array, give no detail, and several are joined by commas. For
            // example, (InvalidPrinterSettings, "BaudRate", 0) gives "Invalid printer settings:
            // BaudRate, 0".
            string detail = args == null || args.Length == 0 ? "" : ": " + string.Join(", ", args);
            switch (errorCode)
            {
                case PrintingServiceErrorCode.InvalidFormat: return "Invalid document format" + detail;
                case PrintingServiceErrorCode.PrinterStopped: return "Printer is stopped" + detail;
                case PrintingServiceErrorCode.NonExistingPrinter: return "Printer does not exist" + detail;
                case PrintingServiceErrorCode.InvalidPrinterSettings: return "Invalid printer settings" + detail;
                case PrintingServiceErrorCode.PrinterExists: return "Printer already exists" + detail;
                case PrintingServiceErrorCode.AnyPrinterDefaultNotExsist: return "No printer is set as default" + detail;
                // Unexpected and any value not listed above fall here.
                default: return "Unexpected error" + detail;
            }
        }
    }
}
