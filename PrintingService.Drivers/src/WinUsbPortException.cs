/*
 * Exception for USB port failures, whose message joins a formatted text for the error code with
 * the system message for the last Win32 error.
 */
using System.Runtime.InteropServices;

namespace PrintingService.Drivers
{
    public class WinUsbPortException : PrinterPortException
    {
        public WinUsbPortException()
        {
        }

        public WinUsbPortException(string message) : base(message)
        {
        }

        public WinUsbPortException(WinUsbPortError error, params object[] args) : base(CreateErrorString(error, args))
        {
            _Error = error;
        }

        private WinUsbPortError _Error;

        public WinUsbPortError Error => _Error;

        private static string GetErrorString(WinUsbPortError error)
        {
            switch (error)
            {
                case WinUsbPortError.PortOpenFailed:
                    return "Usb port open failed: {0}";
                case WinUsbPortError.PortWriteFailed:
                    return "Usb port write failed";
                case WinUsbPortError.PortReadFailed:
                    return "Usb port read failed";
                default:
                    // Codes without their own text fall back to the enum name, so the message is
                    // never empty.
                    return error.ToString();
            }
        }

        private static string CreateErrorString(WinUsbPortError error, object[] args)
        {
            var errorString = GetErrorString(error);
            if (!string.IsNullOrEmpty(errorString))
            {
                errorString = string.Format(errorString, args);
            }

            // Read while the exception is being constructed, so it reflects the failing native
            // call only if nothing ran in between. A nonzero code adds the system text on new
            // lines separated by \r\n.
            var sysErrorCode = Marshal.GetLastWin32Error();
            if (sysErrorCode != 0)
            {
                errorString += "\r\nSystem error message:";
                errorString += "\r\n" + WinNativeMethods.GetSystemErrorMessage(sysErrorCode);
            }

            return errorString;
        }
    }
}
