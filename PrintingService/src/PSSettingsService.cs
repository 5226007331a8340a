/*
 * Caches the service settings loaded from storage and applies updates. An update writes to
 * storage, pushes the new log level to the logging controller, then reloads the cache. GetSettings
 * returns null until RefreshSettingsAsync or an update has run at least once.
 */
using PrintingService.Abstractions;

namespace PrintingService
{
    public class PSSettingsService : IPSSettingsService
    {
        private readonly IPrintingServiceStorage _PSStorageService;
        private readonly ILoggingControllerService _LoggingControllerService;
        private Settings _Settings;

        public PSSettingsService(IPrintingServiceStorage psStorageService, ILoggingControllerService loggingControllerService)
        {
            _PSStorageService = psStorageService;
            _LoggingControllerService = loggingControllerService;
        }

        public Settings GetSettings()
        {
            return _Settings;
        }

        public void RefreshSettingsAsync()
        {
            _Settings = _PSStorageService.GetSettings();
        }

        public void UpdateSettingsAsync(Settings settings)
        {
            _PSStorageService.UpdateSettings(settings);
            _LoggingControllerService.UpdateServerLogLevel(settings.LogLevel);
            // Reloads from storage instead of caching the passed object.
            RefreshSettingsAsync();
        }
    }
}
