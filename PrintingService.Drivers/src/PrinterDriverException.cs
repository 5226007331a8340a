/*
 * Internal exception for driver failures, with constructors for a message and an optional inner
 * exception.
 */
using System;

namespace PrintingService.Drivers
{
    [System.Serializable]
    internal class PrinterDriverException : ApplicationException
    {
        public PrinterDriverException(string msg) : base(msg) { }
        public PrinterDriverException(string msg, Exception innerException) : base(msg, innerException) { }
    }
}
