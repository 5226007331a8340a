/*
 * Exposes an injected registry's map from string keys to printer settings types, forwarding each
 * request to it unchanged.
 */
using System;
using System.Collections.Generic;
using PrintingService.Drivers;

namespace PrintingService
{
    public class PrinterTypeRegistryService : IPrinterTypeRegistryService
    {
        private readonly IPrinterTypeRegistry _PrinterTypeRegistry;

        public PrinterTypeRegistryService(IPrinterTypeRegistry printerTypeRegistry)
        {
            _PrinterTypeRegistry = printerTypeRegistry;
        }

        /// <summary>
        /// Nothing is cached here, so each call returns whatever dictionary the registry hands
        /// back.
        /// </summary>
        public IReadOnlyDictionary<string, Type> GetPrinterSettingsTypes()
        {
            return _PrinterTypeRegistry.GetPrinterSettingsTypes();
        }
    }
}
