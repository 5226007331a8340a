using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using PrintingService.Abstractions;

namespace PrintingService.Persistence.SQLite
{
    /// <summary>
    /// Printers, settings and printer command queues in one SQLite file, PrintingService.db, in
    /// the path provider's database folder. Printer settings and service settings are stored as
    /// JSON through the object serializer. Call Init once before use.
    /// </summary>
    public class PrintingServiceStorage : IPrintingServiceStorage
    {
        public const string DatabaseFileName = "PrintingService.db";

        private readonly IPrintingServicePathProvider _PathProvider;
        private readonly IObjectSerializerService _ObjectSerializerService;
        private readonly object _SyncRoot = new object();
        private string _ConnectionString;

        public PrintingServiceStorage(IPrintingServicePathProvider pathProvider, IObjectSerializerService objectSerializerService)
        {
            _PathProvider = pathProvider;
            _ObjectSerializerService = objectSerializerService;
        }

        public void Init()
        {
            Directory.CreateDirectory(_PathProvider.AbsoluteDatabasePath);
            _ConnectionString = new SqliteConnectionStringBuilder
            {
                DataSource = Path.Combine(_PathProvider.AbsoluteDatabasePath, DatabaseFileName)
            }.ToString();

            Execute(@"
CREATE TABLE IF NOT EXISTS Printer (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT NOT NULL,
    Description TEXT,
    PrinterType TEXT,
    IsDefault INTEGER NOT NULL DEFAULT 0,
    DisableOutput INTEGER NOT NULL DEFAULT 0,
    Settings TEXT);
CREATE TABLE IF NOT EXISTS Settings (
    Id INTEGER PRIMARY KEY,
    Value TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS PrinterCommand (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    PrinterId INTEGER NOT NULL,
    CommandType INTEGER NOT NULL,
    Object TEXT,
    Queued TEXT NOT NULL,
    Started TEXT,
    Finished TEXT,
    Description TEXT,
    User TEXT,
    Error INTEGER NOT NULL DEFAULT 0,
    Status INTEGER NOT NULL,
    ErrorDescription TEXT,
    ErrorDetails TEXT,
    LinesPrinted INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS PrinterCommandQueue (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    PrinterId INTEGER NOT NULL,
    PrinterCommandId INTEGER NOT NULL);");
        }

        #region Printers

        private const string PrinterColumns = "Id, Name, Description, PrinterType, IsDefault, DisableOutput, Settings";

        public Printer GetPrinter(int printerId)
        {
            return QueryPrinters($"SELECT {PrinterColumns} FROM Printer WHERE Id = $id", ("$id", printerId)).FirstOrDefault();
        }

        public IEnumerable<Printer> GetPrinters()
        {
            return QueryPrinters($"SELECT {PrinterColumns} FROM Printer ORDER BY Id");
        }

        /// <summary>
        /// Names match without regard to case, as the service's printer keys do (NOCASE folds
        /// with ToUpperInvariant: see Open).
        /// </summary>
        public Printer GetPrinterByName(string printerName)
        {
            return QueryPrinters($"SELECT {PrinterColumns} FROM Printer WHERE Name = $name COLLATE NOCASE", ("$name", printerName?.Trim())).FirstOrDefault();
        }

        /// <summary>
        /// A printer added as default takes the default from the others.
        /// </summary>
        public int AddPrinter(Printer printer)
        {
            lock (_SyncRoot)
            {
                using var connection = Open();
                using var transaction = connection.BeginTransaction();
                if (printer.Default)
                    Execute(connection, "UPDATE Printer SET IsDefault = 0");
                var id = Convert.ToInt32(Scalar(connection,
                    "INSERT INTO Printer (Name, Description, PrinterType, IsDefault, DisableOutput, Settings) VALUES ($name, $description, $type, $default, $disable, $settings); SELECT last_insert_rowid();",
                    PrinterParameters(printer)));
                transaction.Commit();
                printer.Id = id;
                return id;
            }
        }

        public void UpdatePrinter(Printer printer)
        {
            var parameters = PrinterParameters(printer).Append(("$id", printer.Id)).ToArray();
            Execute("UPDATE Printer SET Name = $name, Description = $description, PrinterType = $type, IsDefault = $default, DisableOutput = $disable, Settings = $settings WHERE Id = $id", parameters);
        }

        /// <summary>
        /// Removes the printer and its queue; its commands stay as history.
        /// </summary>
        public void DeletePrinter(string printerName)
        {
            Execute("DELETE FROM PrinterCommandQueue WHERE PrinterId IN (SELECT Id FROM Printer WHERE Name = $name COLLATE NOCASE); DELETE FROM Printer WHERE Name = $name COLLATE NOCASE",
                ("$name", printerName?.Trim()));
        }

        public void SetAsDefault(string printerName)
        {
            lock (_SyncRoot)
            {
                using var connection = Open();
                using var transaction = connection.BeginTransaction();
                var count = Convert.ToInt32(Scalar(connection, "SELECT COUNT(*) FROM Printer WHERE Name = $name COLLATE NOCASE", ("$name", printerName?.Trim())));
                if (count == 0)
                    throw new PrintingServiceException(PrintingServiceErrorCode.NonExistingPrinter, printerName);
                Execute(connection, "UPDATE Printer SET IsDefault = CASE WHEN Name = $name COLLATE NOCASE THEN 1 ELSE 0 END", ("$name", printerName.Trim()));
                transaction.Commit();
            }
        }

        private (string, object)[] PrinterParameters(Printer printer)
        {
            return new (string, object)[]
            {
                ("$name", printer.Name),
                ("$description", printer.Description),
                ("$type", printer.PrinterType),
                ("$default", printer.Default ? 1 : 0),
                ("$disable", printer.DisableOutput ? 1 : 0),
                ("$settings", printer.Settings == null ? null : _ObjectSerializerService.Serialize(printer.Settings))
            };
        }

        private List<Printer> QueryPrinters(string sql, params (string, object)[] parameters)
        {
            return Query(sql, reader => new Printer
            {
                Id = reader.GetInt32(0),
                Name = reader.GetString(1),
                Description = reader.IsDBNull(2) ? null : reader.GetString(2),
                PrinterType = reader.IsDBNull(3) ? null : reader.GetString(3),
                Default = reader.GetInt32(4) != 0,
                DisableOutput = reader.GetInt32(5) != 0,
                Settings = reader.IsDBNull(6) ? null : _ObjectSerializerService.Deserialize<PrinterSettings>(reader.GetString(6))
            }, parameters);
        }

        #endregion

        #region Settings

        public Settings GetSettings()
        {
            var value = Query("SELECT Value FROM Settings WHERE Id = 1", reader => reader.GetString(0)).FirstOrDefault();
            return value == null ? new Settings() : _ObjectSerializerService.Deserialize<Settings>(value);
        }

        public void UpdateSettings(Settings settings)
        {
            Execute("INSERT OR REPLACE INTO Settings (Id, Value) VALUES (1, $value)", ("$value", _ObjectSerializerService.Serialize(settings)));
        }

        #endregion

        #region Commands

        private const string CommandColumns = "c.Id, c.PrinterId, c.CommandType, c.Object, c.Queued, c.Finished, c.Description, c.User, c.Error, c.Status, c.ErrorDescription, c.ErrorDetails";

        public void AddPrinterCommand(PrinterCommand command)
        {
            command.Id = Convert.ToInt32(ScalarOnce(
                "INSERT INTO PrinterCommand (PrinterId, CommandType, Object, Queued, Description, User, Error, Status) VALUES ($printerId, $type, $object, $queued, $description, $user, $error, $status); SELECT last_insert_rowid();",
                ("$printerId", command.PrinterId), ("$type", (int)command.CommandType), ("$object", command.Object), ("$queued", ToText(command.Queued)),
                ("$description", command.Description), ("$user", command.User), ("$error", command.Error), ("$status", (int)PrinterCommandStatus.Queued)));
        }

        public void AddPrinterCommandQueue(int printerId, int printerCommandId)
        {
            Execute("INSERT INTO PrinterCommandQueue (PrinterId, PrinterCommandId) VALUES ($printerId, $commandId)", ("$printerId", printerId), ("$commandId", printerCommandId));
        }

        /// <summary>
        /// The printer's queued commands in the order they were queued.
        /// </summary>
        public IEnumerable<PrinterCommand> LoadCommandQueue(int printerId)
        {
            return Query($"SELECT {CommandColumns} FROM PrinterCommandQueue q JOIN PrinterCommand c ON c.Id = q.PrinterCommandId WHERE q.PrinterId = $printerId ORDER BY q.Id",
                reader => new PrinterCommand
                {
                    Id = reader.GetInt32(0),
                    PrinterId = reader.GetInt32(1),
                    CommandType = (PrinterCommandType)reader.GetInt32(2),
                    Object = reader.IsDBNull(3) ? null : reader.GetString(3),
                    Queued = FromText(reader.GetString(4)).Value,
                    Finished = reader.IsDBNull(5) ? null : FromText(reader.GetString(5)),
                    Description = reader.IsDBNull(6) ? null : reader.GetString(6),
                    User = reader.IsDBNull(7) ? null : reader.GetString(7),
                    Error = reader.GetInt32(8),
                    Status = (PrinterCommandStatus)reader.GetInt32(9),
                    ErrorDescription = reader.IsDBNull(10) ? null : reader.GetString(10),
                    ErrorDetails = reader.IsDBNull(11) ? null : reader.GetString(11)
                }, ("$printerId", printerId));
        }

        public void PrinterCommandStarted(int printerCommandId, DateTime time)
        {
            Execute("UPDATE PrinterCommand SET Started = $time WHERE Id = $id", ("$time", ToText(time)), ("$id", printerCommandId));
        }

        public void PrinterCommandFinished(int printerCommandId, DateTime time)
        {
            Execute("UPDATE PrinterCommand SET Finished = $time WHERE Id = $id", ("$time", ToText(time)), ("$id", printerCommandId));
        }

        public void UpdatePrinterCommand(PrinterCommand command)
        {
            Execute("UPDATE PrinterCommand SET Finished = $finished, Error = $error, Status = $status, ErrorDescription = $errorDescription, ErrorDetails = $errorDetails WHERE Id = $id",
                ("$finished", ToText(command.Finished)), ("$error", command.Error), ("$status", (int)command.Status),
                ("$errorDescription", command.ErrorDescription), ("$errorDetails", command.ErrorDetails), ("$id", command.Id));
        }

        public void DeletePrinterCommand(int printerId, int printerCommandId, PrinterCommandStatus status)
        {
            DeletePrinterCommands(printerId, new[] { printerCommandId }, status);
        }

        /// <summary>
        /// Takes the commands off the printer's queue and records how they ended.
        /// </summary>
        public void DeletePrinterCommands(int printerId, IEnumerable<int> printerCommandIds, PrinterCommandStatus status)
        {
            lock (_SyncRoot)
            {
                using var connection = Open();
                using var transaction = connection.BeginTransaction();
                foreach (var id in printerCommandIds)
                {
                    Execute(connection, "DELETE FROM PrinterCommandQueue WHERE PrinterId = $printerId AND PrinterCommandId = $id", ("$printerId", printerId), ("$id", id));
                    Execute(connection, "UPDATE PrinterCommand SET Status = $status, Finished = COALESCE(Finished, $now) WHERE Id = $id AND PrinterId = $printerId",
                        ("$status", (int)status), ("$now", ToText(DateTime.Now)), ("$id", id), ("$printerId", printerId));
                }
                transaction.Commit();
            }
        }

        public void DeleteAllPrinterCommands(int printerId, PrinterCommandStatus status)
        {
            var ids = Query("SELECT PrinterCommandId FROM PrinterCommandQueue WHERE PrinterId = $printerId", reader => reader.GetInt32(0), ("$printerId", printerId));
            DeletePrinterCommands(printerId, ids, status);
        }

        public int GetPrinterCommandLinesPrinted(int printerCommandId)
        {
            return Query("SELECT LinesPrinted FROM PrinterCommand WHERE Id = $id", reader => reader.GetInt32(0), ("$id", printerCommandId)).FirstOrDefault();
        }

        public void UpdatePrinterCommandLinesPrinted(int printerCommandId, int linesPrinted)
        {
            Execute("UPDATE PrinterCommand SET LinesPrinted = $lines WHERE Id = $id", ("$lines", linesPrinted), ("$id", printerCommandId));
        }

        #endregion

        #region SQL helpers

        private static string ToText(DateTime? time)
        {
            return time?.ToString("o", CultureInfo.InvariantCulture);
        }

        private static DateTime? FromText(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(_ConnectionString);
            connection.Open();
            // SQLite's own NOCASE folds only ASCII; names fold as the service's keys do, "Š" too.
            connection.CreateCollation("NOCASE", (x, y) => string.CompareOrdinal(x.ToUpperInvariant(), y.ToUpperInvariant()));
            return connection;
        }

        private static SqliteCommand CreateCommand(SqliteConnection connection, string sql, (string, object)[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (var (name, value) in parameters)
                command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return command;
        }

        private static void Execute(SqliteConnection connection, string sql, params (string, object)[] parameters)
        {
            using var command = CreateCommand(connection, sql, parameters);
            command.ExecuteNonQuery();
        }

        private static object Scalar(SqliteConnection connection, string sql, params (string, object)[] parameters)
        {
            using var command = CreateCommand(connection, sql, parameters);
            return command.ExecuteScalar();
        }

        private void Execute(string sql, params (string, object)[] parameters)
        {
            lock (_SyncRoot)
            {
                using var connection = Open();
                Execute(connection, sql, parameters);
            }
        }

        private object ScalarOnce(string sql, params (string, object)[] parameters)
        {
            lock (_SyncRoot)
            {
                using var connection = Open();
                return Scalar(connection, sql, parameters);
            }
        }

        private List<T> Query<T>(string sql, Func<SqliteDataReader, T> read, params (string, object)[] parameters)
        {
            lock (_SyncRoot)
            {
                using var connection = Open();
                using var command = CreateCommand(connection, sql, parameters);
                using var reader = command.ExecuteReader();
                var result = new List<T>();
                while (reader.Read())
                    result.Add(read(reader));
                return result;
            }
        }

        #endregion
    }
}
