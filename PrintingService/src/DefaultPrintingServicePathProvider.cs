/*
 * Builds the service's folders and file paths from the program's base directory. Only the database
 * folder can be moved, through SetAbsoluteDatabasePath; every other path stays under the base
 * directory.
 */
using System;
using System.IO;

namespace PrintingService
{
    /// <summary>
    /// Paths of the service beside its program; the database folder can be set by the host.
    /// </summary>
    public class DefaultPrintingServicePathProvider : IPrintingServicePathProvider
    {
        private string _AbsoluteDatabasePath;

        public string AbsoluteServerRootPath => AppContext.BaseDirectory;

        /// <summary>
        /// Falls back to the base directory while no database path is set. Passing null to
        /// SetAbsoluteDatabasePath brings that fallback back.
        /// </summary>
        public string AbsoluteDatabasePath => _AbsoluteDatabasePath ?? AbsoluteServerRootPath;

        public string LogFolderName => "Logs";

        public string LogFileName => "PrintingService.log";

        public string ServiceStartupLogFileName => "PrintingServiceStartup.log";

        /// <summary>
        /// The folder name is joined to the base directory, so a name change moves the logs with
        /// it.
        /// </summary>
        public string AbsoluteLogPath => Path.Combine(AbsoluteServerRootPath, LogFolderName);

        public string AbsoluteSettingsPath => AbsoluteServerRootPath;

        public string AbsoluteSettingsFilePath => Path.Combine(AbsoluteSettingsPath, "appsettings.json");

        public void SetAbsoluteDatabasePath(string absoluteDatabasePath)
        {
            _AbsoluteDatabasePath = absoluteDatabasePath;
        }
    }
}
