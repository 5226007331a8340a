using System;
using Microsoft.Extensions.Logging;
using PrintingService.Abstractions;
using PrintingService.Drivers.EpsonTMT88Compatible.Abstractions;

namespace PrintingService.Drivers.EpsonTMT88Compatible
{
    /// <summary>
    /// ESC/POS text-mode driver. The port comes from the port factory the host registers; it is
    /// opened on the first Connect and closed after an error or on Terminate.
    /// </summary>
    public class EpsonTMT88CompatibleDriver : PrinterDriver<EpsonTMT88CompatiblePrinterSettings>
    {
        private readonly IPrinterPortFactory _PrinterPortFactory;
        private readonly IPrintingServiceStorage _PrintingServiceStorage;
        private readonly ILoggerFactory _LoggerFactory;
        private IPrinterPort _PrinterPort;

        public EpsonTMT88CompatibleDriver(int printerId, EpsonTMT88CompatiblePrinterSettings printerSettings,
            IPrintingServiceStorage printingServiceStorage, IPrinterPortFactory printerPortFactory, ILoggerFactory loggerFactory)
            : base(printerId, printerSettings, loggerFactory)
        {
            _PrinterPortFactory = printerPortFactory;
            _PrintingServiceStorage = printingServiceStorage;
            _LoggerFactory = loggerFactory;
        }

        public override void CashDrawerKickout()
        {
            Connect();
            new EpsonTMT88CompatibleCommandExecuter(_PrinterPort, Settings).CashDrawerKickOut();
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
            if (_PrinterPort == null)
            {
                var port = _PrinterPortFactory.Create(Settings.PortSettings);
                port.Open();
                _PrinterPort = port;
            }
        }

        public override void Disconnect()
        {
        }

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
                    _PrinterPort = null;
                }
            }
        }

        public override void PrintTextDocument(int printerCommandId, TextDocument document)
        {
            new TextDocumentPrinter(
                printerCommandId,
                document,
                Settings.HasCutter,
                Settings.UseDrawerKickOut,
                false,
                new EpsonTMT88CompatibleCommandExecuter(_PrinterPort, Settings),
                _PrintingServiceStorage,
                _LoggerFactory).PrintDocument();
        }
    }
}
