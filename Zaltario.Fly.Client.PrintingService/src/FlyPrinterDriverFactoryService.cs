using System;
using PrintingService;
using PrintingService.Abstractions;
using PrintingService.Drivers;
using PrintingService.Drivers.SunmiAndroidPrinter;
using PrintingService.Drivers.SunmiAndroidPrinter.Abstractions;
using Microsoft.Extensions.Logging;

namespace Zaltario.Fly.Client.PrintingService
{
    /// <summary>
    /// Only SunmiAndroidPrinterSettings maps to a driver here; any other settings type makes
    /// CreateDriver throw NotSupportedException.
    /// </summary>
    public class FlyPrinterDriverFactoryService : IPrinterDriverFactoryService
    {
        private readonly IPrintingServiceStorage _Storage;
        private readonly IPrinterPortFactory _PortFactory;
        private readonly ILoggerFactory _LoggerFactory;

        /// <summary>
        /// The storage, port factory and logger factory are handed unchanged to every driver this
        /// factory creates.
        /// </summary>
        public FlyPrinterDriverFactoryService(IPrintingServiceStorage storage, IPrinterPortFactory portFactory, ILoggerFactory loggerFactory)
        {
            _PortFactory = portFactory;
            _LoggerFactory = loggerFactory;
            _Storage = storage;
        }

        /// <summary>
        /// Creates a printer driver instance based on printer settings
        /// </summary>
        /// <param name="printerId">Printer id</param>
        /// <param name="printerSettings">Printer settings</param>
        /// <returns>An instance of <see cref="IPrinterDriver" /> based on the type <see cref="PrinterSettings"/></returns>
        /// <exception cref="System.NotSupportedException">The printer settings type is not supported</exception>
        public IPrinterDriver CreateDriver(int printerId, PrinterSettings printerSettings)
        {
            //find the type of printer to return based on the type of printerSettings
            if (printerSettings is SunmiAndroidPrinterSettings adapterSettings)
                return new SunmiAndroidPrinterDriver(printerId, adapterSettings, _Storage, _PortFactory, _LoggerFactory);

            // A null printerSettings fails the type test and then throws NullReferenceException
            // here, not NotSupportedException.
            throw new NotSupportedException("Printer driver not supported. Settings type name: " + printerSettings.GetType().Name);
        }
    }
}
