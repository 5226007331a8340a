/*
 * Builds the message text for file port failures and keeps the WinFilePortError on the exception.
 * CreateErrorString fills the template from GetErrorString with the constructor's arguments, such
 * as the file name for FileOpenFailed. It then appends the system text for the thread's last Win32
 * error when that error is not zero.
 */
using System;
using PrintingService.Abstractions;
using System.Runtime.InteropServices;

namespace PrintingService.Drivers
{
    public class WinFilePortException : PrinterPortException
    {
        WinFilePortError _Error;
        
        static string GetErrorString(WinFilePortError error)
        {
            switch(error)
            {
                case WinFilePortError.FileOpenFailed:
                    return "File open failed: {0}";
                case WinFilePortError.FileWriteFailed:
                    return "File write failed";
                case WinFilePortError.FileReadFailed:
                    return "File read failed";
                default:
                    // Codes without a case get an empty template, so String.Format is skipped. The
                    // message then holds only the system error part, or is empty when the last
                    // error is zero.
                    return ""; 
            }
        }

        static string CreateErrorString( WinFilePortError error, params object[] args)
        {
            string Temp = GetErrorString(error);

            if(!String.IsNullOrEmpty(Temp))
            {
                Temp = String.Format(Temp, args);
            }
            
            // Lines are separated with \n here, as in the COM port exception.
            int LastError = Marshal.GetLastWin32Error();
            if(LastError != 0)
            {
                Temp += "\nSystem error message:";
                Temp += "\n" + WinNativeMethods.GetSystemErrorMessage(LastError);
            }

            return Temp;
        }

        public WinFilePortException()
        {
            
        }

        public WinFilePortException(string message) : base(message)
        {
            
        }

        public WinFilePortException(WinFilePortError error, params object[] args)
            : base(CreateErrorString(error, args))
        {
            _Error = error;
        }

        public WinFilePortError Error
        {
            get { return _Error; }
        }
    }
}
