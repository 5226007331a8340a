/*
 * Builds the message text for COM port failures and keeps the failure code on the exception. The
 * code-based constructor passes a WinComPortError and its format arguments to CreateErrorString.
 * That method fills the template chosen by GetErrorString and then appends the system description
 * of the last Win32 error, if one is set.
 */
using System;
using PrintingService.Abstractions;
using System.Runtime.InteropServices;

namespace PrintingService.Drivers
{
    public class WinComPortException : PrinterPortException
    {
        WinComPortError _Error;
        
        /// <summary>
        /// Only PortOpenFailed has a {0} placeholder, which is filled with the port name. A code
        /// without a case falls back to the enum member's name, so the template is never empty and
        /// is always formatted.
        /// </summary>
        static string GetErrorString(WinComPortError error)
        {
            switch(error)
            {
                case WinComPortError.PortOpenFailed:
                    return "Com port open failed: {0}";
                case WinComPortError.PortWriteFailed:
                    return "Com port write failed.";
                case WinComPortError.PortReadFailed:
                    return "Com port read failed.";
                case WinComPortError.SetTimeoutsFailed:
                    return "Set timeouts failed.";
                case WinComPortError.SetDeviceControlBlockFailed:
                    return "Set device control block failed.";
                default:
                    return error.ToString();
            }
        }

        static string CreateErrorString(WinComPortError error, params object[] args)
        {
            string Temp = GetErrorString(error);
            if(!String.IsNullOrEmpty(Temp))
            {
                Temp = String.Format(Temp, args);
            }

            // If the thread's last Win32 error is zero, the message is just the filled template,
            // with no system part.
            int LastError = Marshal.GetLastWin32Error();
            if (LastError != 0)
            {
                Temp += "\nSystem error message:";
                Temp += "\n" + WinNativeMethods.GetSystemErrorMessage(LastError);
            }

            return Temp;
        }

        /// <summary>
        /// The parameterless and message-only constructors leave Error at the enum's default value,
        /// because only the code-based constructor assigns _Error.
        /// </summary>
        public WinComPortException()
        {
            
        }

        public WinComPortException(string message) : base(message)
        {
            
        }

        public WinComPortException(WinComPortError error, params object[] args)
            : base(CreateErrorString( error, args))
        {
            _Error = error;
        }

        public WinComPortError Error
        {
            get { return _Error; }
        }
    }
}
