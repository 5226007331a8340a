/*
 * Adapts an IPrintingServiceLogger to the logging-extensions factory interface. Each CreateLogger
 * call returns a new PrintingServiceAppLogger that wraps the same shared service logger, whatever
 * category name is passed.
 */
using Microsoft.Extensions.Logging;

namespace Zaltario.Fly.Client.PrintingService
{   
    internal class FlyPrintingServiceLoggerFactory : ILoggerFactory
    {
        IPrintingServiceLogger _Logger;

        public FlyPrintingServiceLoggerFactory(IPrintingServiceLogger logger)
        {
            _Logger = logger;
        }
        public void AddProvider(ILoggerProvider provider)
        {
            
        }

        public ILogger CreateLogger(string categoryName)
        {
            return new PrintingServiceAppLogger(_Logger);
        }

        public void Dispose()
        {
            
        }
    }
}
