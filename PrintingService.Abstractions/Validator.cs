/*
 * Validates printer settings before they are stored. Data annotations are run on all properties of
 * the runtime settings type. If that type has a PortSettings property, its value must also hold
 * the port group for its chosen port type. All error messages are joined with spaces into one
 * message, and the result is true only when there are none.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PrintingService.Abstractions
{
    /// <summary>
    /// Checks printer settings before a printer is stored: the data annotations of the settings
    /// type, and a port group for the chosen port type.
    /// </summary>
    public static class Validator
    {
        public static bool IsValid(PrinterSettings settings, out string message)
        {
            if (settings == null)
            {
                message = "Printer settings are missing.";
                return false;
            }

            var results = new List<ValidationResult>();
            // validateAllProperties is true, so Range and other attributes are checked, not only
            // Required. The return value is ignored because the results list decides.
            System.ComponentModel.DataAnnotations.Validator.TryValidateObject(settings, new ValidationContext(settings), results, true);

            // Found by name through reflection, since the property is declared on each derived
            // settings type. A type without it, or a null value, skips the port check.
            var portSettings = settings.GetType().GetProperty("PortSettings")?.GetValue(settings) as PrinterPortSettings;
            if (portSettings != null && !HasPortGroup(portSettings))
                results.Add(new ValidationResult($"Port settings for port type {portSettings.PortType} are missing."));

            // A Range error and a missing port group give two messages joined by one space. A
            // valid object gives an empty message.
            message = string.Join(" ", results.Select(r => r.ErrorMessage));
            return results.Count == 0;
        }

        /// <summary>
        /// Only the group matching PortType counts, and the others may be null. A port type without
        /// a case fails.
        /// </summary>
        private static bool HasPortGroup(PrinterPortSettings portSettings)
        {
            switch (portSettings.PortType)
            {
                case PrinterPortType.USB: return portSettings.UsbPort != null;
                case PrinterPortType.BluetoothPort: return portSettings.BluetoothPort != null;
                case PrinterPortType.ComPort: return portSettings.ComPort != null;
                case PrinterPortType.LptPort: return portSettings.LptPort != null;
                case PrinterPortType.File: return portSettings.FilePort != null;
                case PrinterPortType.NamedPipe: return portSettings.NamedPipe != null;
                default: return false;
            }
        }
    }
}
