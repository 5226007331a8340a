/*
 * Exception type signalling an invalid printer driver state, with an optional underlying cause.
 */
using System;

namespace PrintingService
{
    class PrinterDriverInvalidStateException : ApplicationException
    {
        public PrinterDriverInvalidStateException(string msg) : base(msg) { }
        /// <summary>
        /// Passes the cause to the base class, which keeps it as InnerException.
        /// </summary>
        public PrinterDriverInvalidStateException(string msg, Exception innerException) : base(msg, innerException) { }
    }
}
