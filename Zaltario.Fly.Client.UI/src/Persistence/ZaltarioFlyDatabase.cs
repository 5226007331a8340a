/*
 * Stores SoftPOS transactions in one SQLite table whose column list comes from the shared Columns
 * array, used alike for creating, inserting and selecting. Each call opens its own connection from
 * the stored connection string and disposes it before returning. The constructor creates the table
 * when it is missing. Reads filter on the DateTime text against bounds written in the sortable "s"
 * format, which orders like time as long as stored values use that format too.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Data.Sqlite;
using Zaltario.Fly.Client.Persistence.Model;

namespace Zaltario.Fly.Client.Persistence.SQLite
{
    /// <summary>
    /// The device's own SQLite database (PmDatabase opens it once): the SoftPOS transactions that
    /// the daily and period reports read back.
    /// </summary>
    public class ZaltarioFlyDatabase
    {
        /// <summary>
        /// Order matters here: the insert's values array and the reader's ordinals 0 to 13 follow
        /// it.
        /// </summary>
        private static readonly string[] Columns = { "Aid", "Amount", "ApplicationLabel", "Approved", "AuthorizationCode", "CardNumber", "DateTime", "MerchantId", "MerchantName", "OperationName", "ResponseCode", "StatusMessage", "Rrn", "TerminalId" };

        private readonly string _ConnectionString;

        public ZaltarioFlyDatabase(string databasePath)
        {
            _ConnectionString = new SqliteConnectionStringBuilder { DataSource = databasePath }.ToString();

            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                // Columns have no declared types, so SQLite keeps each value with the type it was
                // bound with. An existing table is left as it is.
                command.CommandText = "CREATE TABLE IF NOT EXISTS SoftposTransactionData (Id INTEGER PRIMARY KEY AUTOINCREMENT, " + string.Join(", ", Columns) + ")";
                command.ExecuteNonQuery();
            }
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(_ConnectionString);
            connection.Open();
            return connection;
        }

        public void AddSoftPosTransactionData(SoftposTransactionData data)
        {
            var values = new object[] { data.Aid, data.Amount, data.ApplicationLabel, data.Approved, data.AuthorizationCode, data.CardNumber, data.DateTime, data.MerchantId, data.MerchantName, data.OperationName, data.ResponseCode, data.StatusMessage, data.Rrn, data.TerminalId };

            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                // This yields, for example, INSERT INTO SoftposTransactionData (Aid, Amount, ...)
                // VALUES (@Aid, @Amount, ...).
                command.CommandText = "INSERT INTO SoftposTransactionData (" + string.Join(", ", Columns) + ") VALUES (@" + string.Join(", @", Columns) + ")";
                // Values are bound in the same order as Columns, and null fields are bound as
                // DBNull so they are stored as NULL.
                for (int i = 0; i < Columns.Length; i++)
                    command.Parameters.AddWithValue("@" + Columns[i], values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        public IEnumerable<SoftposTransactionData> GetDailySoftPosTransactionData(DateTime day, bool isClosed)
        {
            // For a day at 00:00, closed gives the whole day up to the next midnight. Open gives
            // an empty range, because the end equals the start.
            return GetPeriodSoftPosTransactionData(day, day, isClosed);
        }

        /// <summary>
        /// Transactions from dateFrom, its time of day included; a closed period also holds the whole
        /// minute dateTo names, or the whole of dateTo when it has no time of day; an open one ends
        /// where dateTo begins.
        /// </summary>
        public IEnumerable<SoftposTransactionData> GetPeriodSoftPosTransactionData(DateTime dateFrom, DateTime dateTo, bool isClosed)
        {
            // With a closed dateTo of 14:37:20, the ticks past the minute are dropped to 14:37 and
            // one minute is added, ending at 14:38. A closed dateTo at midnight ends at the next
            // midnight. An open one ends at dateTo's midnight.
            var end = !isClosed ? dateTo.Date
                : dateTo.TimeOfDay == TimeSpan.Zero ? dateTo.AddDays(1)
                : dateTo.AddTicks(-(dateTo.Ticks % TimeSpan.TicksPerMinute)).AddMinutes(1);
            var list = new List<SoftposTransactionData>();

            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                // Rows with equal DateTime come back in insertion order, through Id.
                command.CommandText = "SELECT " + string.Join(", ", Columns) + " FROM SoftposTransactionData WHERE DateTime >= @from AND DateTime < @to ORDER BY DateTime, Id";
                command.Parameters.AddWithValue("@from", dateFrom.ToString("s", CultureInfo.InvariantCulture));
                command.Parameters.AddWithValue("@to", end.ToString("s", CultureInfo.InvariantCulture));

                // Text columns go through Text, so NULL comes back as null. Amount and Approved
                // are read directly as decimal and int.
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        list.Add(new SoftposTransactionData
                        {
                            Aid = Text(reader, 0),
                            Amount = reader.GetDecimal(1),
                            ApplicationLabel = Text(reader, 2),
                            Approved = reader.GetInt32(3),
                            AuthorizationCode = Text(reader, 4),
                            CardNumber = Text(reader, 5),
                            DateTime = Text(reader, 6),
                            MerchantId = Text(reader, 7),
                            MerchantName = Text(reader, 8),
                            OperationName = Text(reader, 9),
                            ResponseCode = Text(reader, 10),
                            StatusMessage = Text(reader, 11),
                            Rrn = Text(reader, 12),
                            TerminalId = Text(reader, 13),
                        });
            }

            return list;
        }

        private static string Text(SqliteDataReader reader, int ordinal)
        {
            return reader.IsDBNull(ordinal) ? null : reader.GetString(ordinal);
        }
    }
}
