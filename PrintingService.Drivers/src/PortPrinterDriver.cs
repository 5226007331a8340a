/*
 * Shares port lifetime and document printing among the port-based drivers. Subclasses supply only
 * port settings, cutter and drawer flags, and a command executer factory. _PrinterPort is the one
 * piece of mutable state: Connect fills it, InternalDisconnect closes and clears it, and printing
 * and kick-out write through it. PrintTextDocument does not connect, so Connect must run first.
 */
using System;
using Microsoft.Extensions.Logging;
using PrintingService.Abstractions;

namespace PrintingService.Drivers
{
    /// <summary>
    /// A driver that prints through one port from the port factory the host registers and one
    /// command executer a document. The port is opened on the first Connect and stays open
    /// between jobs; an error or Terminate closes it.
    /// </summary>
    public abstract class PortPrinterDriver<TPrinterSettings> : PrinterDriver<TPrinterSettings> where TPrinterSettings : PrinterSettings
    {
        private readonly IPrinterPortFactory _PrinterPortFactory;
        private readonly IPrintingServiceStorage _PrintingServiceStorage;
        private readonly ILoggerFactory _LoggerFactory;
        private IPrinterPort _PrinterPort;

        protected PortPrinterDriver(int printerId, TPrinterSettings printerSettings,
            IPrintingServiceStorage printingServiceStorage, IPrinterPortFactory printerPortFactory, ILoggerFactory loggerFactory)
            : base(printerId, printerSettings, loggerFactory)
        {
            _PrinterPortFactory = printerPortFactory;
            _PrintingServiceStorage = printingServiceStorage;
            _LoggerFactory = loggerFactory;
        }

        protected abstract PrinterPortSettings PortSettings { get; }
        protected abstract bool HasCutter { get; }
        protected abstract bool UseDrawerKickOut { get; }
        protected abstract ITextDocumentCommandExecuter CreateCommandExecuter(IPrinterPort port);

        public override void CashDrawerKickout()
        {
            // Makes a kick-out work without a prior Connect. Nothing happens if the port is
            // already open.
            Connect();
            var executer = CreateCommandExecuter(_PrinterPort);
            executer.CashDrawerKickOut();
            // Pushes the pulse bytes written by the executer out before returning.
            _PrinterPort.Flush();
        }

        public override void CheckDeviceStatus()
        {
        }

        public override void CheckPaperStatus()
        {
        }

        public override void Connect()
        {
            // Only the first call creates a port. If Open throws, _PrinterPort stays null and the
            // next Connect tries again.
            if (_PrinterPort == null)
            {
                var port = _PrinterPortFactory.Create(PortSettings);
                port.Open();
                _PrinterPort = port;
            }
        }

        /// <summary>
        /// Leaves the port open, so the next job reuses it.
        /// </summary>
        public override void Disconnect()
        {
        }

        /// <summary>
        /// Dropping the port after a failure makes the next Connect create and open a fresh one.
        /// </summary>
        public override void PrintError(Exception e)
        {
            InternalDisconnect();
        }

        public override void Terminate()
        {
            InternalDisconnect();
        }

        private void InternalDisconnect()
        {
            if (_PrinterPort != null)
            {
                try
                {
                    _PrinterPort.Close();
                }
                finally
                {
                    // Cleared in finally, so a port whose Close throws is still dropped and the
                    // next Connect starts anew.
                    _PrinterPort = null;
                }
            }
        }

        public override void PrintTextDocument(int printerCommandId, TextDocument document)
        {
            // ignoreOutput is false, so the document is always sent. Each call builds a new
            // executer and printer over the current port.
            new TextDocumentPrinter(
                printerCommandId,
                document,
                HasCutter,
                UseDrawerKickOut,
                false,
                CreateCommandExecuter(_PrinterPort),
                _PrintingServiceStorage,
                _LoggerFactory).PrintDocument();
        }
    }
}
