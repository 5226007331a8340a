/*
 * Builds a driver for a printer by looking up the driver type registered for the settings' runtime
 * type.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PrintingService.Abstractions;

namespace PrintingService.Drivers
{
    public class PrinterDriverFactoryService : IPrinterDriverFactoryService
    {
        public PrinterDriverFactoryService(IServiceProvider serviceProvider, IPrinterTypeRegistry printerTypeRegistry)
        {
            _ServiceProvider = serviceProvider;
            _PrinterTypeRegistry = printerTypeRegistry;
        }

        private IServiceProvider _ServiceProvider;
        private IPrinterTypeRegistry _PrinterTypeRegistry;

        public IPrinterDriver CreateDriver(int printerId, PrinterSettings printerSettings)
        {
            // ActivatorUtilities passes printerId and printerSettings to matching constructor
            // parameters and resolves the rest, such as ILoggerFactory, from the service provider.
            // The lookup uses the exact runtime type, so a subclass of a registered settings type
            // is not found.
            return (IPrinterDriver)ActivatorUtilities.CreateInstance(_ServiceProvider, _PrinterTypeRegistry.GetDriverType(printerSettings.GetType()), printerId, printerSettings);
        }
    }
}
