/*
 * Bridges logging-extensions calls to an IPrintingServiceLogger. Every level is reported as
 * enabled, and each message is built by the caller's formatter and sent under one fixed tag.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Zaltario.Fly.Client.PrintingService
{
    public class PrintingServiceAppLogger : ILogger
    {
        private readonly IPrintingServiceLogger _ServiceLogger;
        private static string TAG = "PrintingServiceAppLoggerRedirected";

        public PrintingServiceAppLogger(IPrintingServiceLogger serviceLogger)
        {
            _ServiceLogger = serviceLogger;
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // The scope is the state object itself when it is disposable, and null otherwise.
            return state as IDisposable;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return true;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
                return;

            // A null result from the formatter is sent as an empty string.
            _ServiceLogger.Log(TAG, formatter(state, exception) ?? "");
        }
    }
}
