/*
 * Declares the contracts the printing service is wired through: setting the server log level,
 * serializing objects to and from strings, reading and updating settings, listing printer settings
 * types by name, and giving the file system paths for the database, logs and settings. The service
 * collection extension binds each of these five interfaces to an implementation.
 */
using System;
using System.Collections.Generic;

namespace PrintingService
{
     public interface ILoggingControllerService
    {

        void SetLoggingLevelSwitch(Serilog.Core.LoggingLevelSwitch loggingLevelSwitch);

        void UpdateServerLogLevel(Abstractions.LogLevel logLevel);
    }

    public interface IObjectSerializerService
    {
        string Serialize<T>(T obj);

        T Deserialize<T>(string str);
    }

    public interface IPSSettingsService
    {
        Abstractions.Settings GetSettings();

        void RefreshSettingsAsync();

        void UpdateSettingsAsync(Abstractions.Settings settings);

    }
    public interface IPrinterTypeRegistryService
    {
        IReadOnlyDictionary<string, Type> GetPrinterSettingsTypes();

    }

    public interface IPrintingServicePathProvider
    {

        string AbsoluteDatabasePath { get; }

        string AbsoluteLogPath { get; }

        string LogFileName { get; }

        string LogFolderName { get; }

        string ServiceStartupLogFileName { get; }

        string AbsoluteServerRootPath { get; }

        string AbsoluteSettingsPath { get; }
        string AbsoluteSettingsFilePath { get; }

        /// <summary>
        /// The only setter on the path provider; every other path is a read-only property.
        /// </summary>
        void SetAbsoluteDatabasePath(string absoluteDatabasePath);


    }

}
