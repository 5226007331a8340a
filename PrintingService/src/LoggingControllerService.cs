using Serilog.Core;
using Serilog.Events;

namespace PrintingService
{
    /// <summary>
    /// Applies the service's log level to the Serilog level switch the host hands in.
    /// </summary>
    public class LoggingControllerService : ILoggingControllerService
    {
        private LoggingLevelSwitch _LoggingLevelSwitch;

        public void SetLoggingLevelSwitch(LoggingLevelSwitch loggingLevelSwitch)
        {
            _LoggingLevelSwitch = loggingLevelSwitch;
        }

        /// <summary>
        /// The levels have the same order as Serilog's, Verbose to Fatal.
        /// </summary>
        public void UpdateServerLogLevel(Abstractions.LogLevel logLevel)
        {
            if (_LoggingLevelSwitch != null)
                _LoggingLevelSwitch.MinimumLevel = (LogEventLevel)logLevel;
        }
    }
}
