/*
 * Builds the message text for parallel port failures and keeps the WinLptPortDeviceError on the
 * exception. CreateErrorString fills the template from GetErrorString with the constructor's
 * arguments, such as the port name for PortOpenFailed. It then appends the system description of
 * the thread's last Win32 error when that error is not zero.
 */
using System;
using PrintingService.Abstractions;
using System.Runtime.InteropServices;

namespace PrintingService.Drivers
{
    public class WinLptPortException : PrinterPortException
    {
        WinLptPortDeviceError _Error;

        static string GetErrorString(WinLptPortDeviceError error)
        {
            switch(error)
            {
                case WinLptPortDeviceError.PortOpenFailed:
                    return "Lpt port open failed: {0}";
                case WinLptPortDeviceError.PortWriteFailed:
                    return "Lpt port write failed";
                case WinLptPortDeviceError.PortReadFailed:
                    return "Lpt port read failed";
                default:
                    // Codes without a case get an empty template, so formatting is skipped. The
                    // message is then only the system part, or empty when the last error is zero.
                    return ""; 
            }
        }

        static string CreateErrorString(WinLptPortDeviceError error, params object[] args)
        {
            string Temp = GetErrorString(error);
            if(!String.IsNullOrEmpty(Temp))
            {
                Temp = String.Format(Temp, args);
            }

            int LastError = Marshal.GetLastWin32Error();
            if(LastError != 0)
            {
                // Unlike the COM and file port exceptions, these lines are separated with \r\n.
                Temp += "\r\nSystem error message:";
                Temp += "\r\n" + WinNativeMethods.GetSystemErrorMessage(LastError);
            }

            return Temp;
        }

        public WinLptPortException()
        {
            
        }

        public WinLptPortException(string message) : base(message)
        {
            
        }

        /// <summary>
        /// Only this constructor assigns _Error; the other two leave Error at the enum's default
        /// value.
        /// </summary>
        public WinLptPortException(WinLptPortDeviceError error, params object[] args)
            : base(CreateErrorString(error,args))
        {
            _Error = error;
        }

        public WinLptPortDeviceError Error
        {
            get { return _Error; }
        }
    }
}
