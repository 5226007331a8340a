/*
 * Maps each settings type to its driver type, and each printer type name to its settings type;
 * both maps are filled by chained RegisterPrinterType calls.
 */
using PrintingService.Abstractions;
using System;
using System.Collections.Generic;

namespace PrintingService.Drivers
{
    public class PrinterTypeRegistry : IPrinterTypeRegistry
    {
        public PrinterTypeRegistry()
        {
        }

        private Dictionary<Type, Type> _PrinterDriverTypes = new Dictionary<Type, Type>();
        private Dictionary<string, Type> _PrinterSettingsTypes = new Dictionary<string, Type>();

        public IReadOnlyDictionary<string, Type> GetPrinterSettingsTypes()
        {
            return _PrinterSettingsTypes;
        }

        public IReadOnlyDictionary<Type, Type> GetPrinterDriverTypes()
        {
            return _PrinterDriverTypes;
        }

        public IPrinterTypeRegistry RegisterPrinterType<TPrinterSettings, TPrinterDriver>()
            where TPrinterSettings : PrinterSettings
            where TPrinterDriver : IPrinterDriver
        {
            // Dictionary.Add throws on a repeated settings type; a repeated PrinterType throws at
            // the second Add, after this mapping is already stored.
            _PrinterDriverTypes.Add(typeof(TPrinterSettings), typeof(TPrinterDriver));

            // A settings instance is created here only to read its PrinterType, so every
            // registered settings type needs a public parameterless constructor.
            var printerSettings = (PrinterSettings)Activator.CreateInstance<TPrinterSettings>();
            _PrinterSettingsTypes.Add(printerSettings.PrinterType, typeof(TPrinterSettings));

            return this;
        }

        public Type GetDriverType(Type printerSettingsType)
        {
            // Throws KeyNotFoundException for a settings type that was never registered.
            return _PrinterDriverTypes[printerSettingsType];
        }
    }
}
