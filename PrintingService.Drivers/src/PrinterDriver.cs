/*
 * Gives every printer driver a printer id, its settings in their concrete type and a logger, and
 * leaves all device operations to derived classes.
 */
using System;
using Microsoft.Extensions.Logging;
using PrintingService.Abstractions;

namespace PrintingService.Drivers
{
    /// <summary>Base class for all printer drivers</summary>    
    public abstract class PrinterDriver<TPrinterSettings> : IPrinterDriver where TPrinterSettings : PrinterSettings
    {
        public PrinterDriver(int printerId, TPrinterSettings printerSettings, ILoggerFactory loggerFactory)
        {
            PrinterId = printerId;
            Settings = printerSettings;
            // Every driver logs under the same category name, whatever its concrete type.
            Logger = loggerFactory.CreateLogger("PRINTER-DRIVER");
        }

        public int PrinterId { get; private set; }
        public TPrinterSettings Settings { get; private set; }

        protected ILogger Logger { get; private set; }

        /// <summary>
        /// The explicit interface member lets callers holding only IPrinterDriver read the settings
        /// as the base PrinterSettings type.
        /// </summary>
        PrinterSettings IPrinterDriver.Settings { get { return Settings; } }

        public abstract void CheckDeviceStatus();
        public abstract void CheckPaperStatus();
        public abstract void Connect();
        public abstract void Disconnect();
        public abstract void PrintError(Exception e);
        public abstract void Terminate();
        public abstract void PrintTextDocument(int printerCommandId, TextDocument document);
        public abstract void CashDrawerKickout();
    }
}
