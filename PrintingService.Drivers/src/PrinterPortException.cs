/*
 * Declares an exception deriving from ApplicationException whose constructors pass message and
 * cause straight to the base.
 */
using System;

namespace PrintingService.Drivers
{
    public class PrinterPortException : ApplicationException
    {
        public PrinterPortException()
        {
        }

        public PrinterPortException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException, preserving the underlying failure.
        /// </summary>
        public PrinterPortException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
