/*
 * Exception for named pipe failures, whose message is built from an error code, optional format
 * arguments and the last Win32 error.
 */
using System;
using System.Runtime.InteropServices;
using PrintingService.Drivers;

namespace PrintingService.Drivers.Utils
{
    [Serializable()]
    public class NamedPipePortException : PrinterPortException
    {
        public NamedPipePortException()
        {
        }

        public NamedPipePortException(string message) : base(message)
        {
        }

        /// <summary>
        /// The message is built while the base-constructor arguments are evaluated, so the
        /// exception must be created right after the failing native call, before anything else can
        /// change the last Win32 error.
        /// </summary>
        public NamedPipePortException(NamedPipeDeviceError error, params object[] args) : base(CreateErrorString(error, args))
        {
            _Error = error;
        }

        private NamedPipeDeviceError _Error;

        public NamedPipeDeviceError Error => _Error;

        private static string GetErrorString(NamedPipeDeviceError error)
        {
            switch (error)
            {
                case NamedPipeDeviceError.NamedPipeOpenFailed:
                    return "Named pipe open failed: {0}";
                case NamedPipeDeviceError.NamedPipeWriteFailed:
                    return "Named pipe write failed";
                case NamedPipeDeviceError.NamedPipeReadFailed:
                    return "Named pipe read failed";
                case NamedPipeDeviceError.OperationNotAllowedNamedPipeOpened:
                    return "Operation not allowed because named pipe is opened.";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Unknown codes yield an empty template and skip string.Format, leaving only the system
        /// error text, if any. Example: NamedPipeOpenFailed with the pipe name as argument gives
        /// "Named pipe open failed: " followed by the name, then the system message on a new line
        /// when the error code is nonzero.
        /// </summary>
        private static string CreateErrorString(NamedPipeDeviceError error, params object[] args)
        {
            var errorString = GetErrorString(error);
            if (!string.IsNullOrEmpty(errorString))
            {
                errorString = string.Format(errorString, args);
            }

            var sysErrorCode = Marshal.GetLastWin32Error();
            if (sysErrorCode != 0)
            {
                errorString += "\nSystem error message:";
                errorString += "\n" + WinNativeMethods.GetSystemErrorMessage(sysErrorCode);
            }

            return errorString;
        }
    }
}
