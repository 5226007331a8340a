/*
 * Builds print documents for a card transaction slip and for a transactions report as lists of
 * line, divider, feed and cut operations, serializes them to JSON and queues them on the printing
 * service. Line and Divider return anonymous objects whose OperationType and OperationValue names
 * form the serialized shape. Line's formatIndex picks one of the three LineFormats by position.
 * Queue drops the document while printing on the device is off, as PrintDelay does with its delay.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Zaltario.Fly.Client.PrintingService;
using Zaltario.Fly.Client.UI.Manager;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI
{
    /// <summary>
    /// Prints card transaction slips and the SoftPOS transactions report on the device printer,
    /// as text documents queued on the printing service (005).
    /// </summary>
    internal static class TransactionSlipPrinter
    {
        /// <summary>
        /// Line's FormatIndex 0, 1 and 2 select these by their order in LineFormats, so that order
        /// must match the indexes passed to Line.
        /// </summary>
        private const string Title = "{\\Ac\\sb}";
        private const string LabelValue = "{\\Al\\p*\\w1}{\\Ar\\a1}";
        private const string Centered = "{\\Ac}";

        public static void PrintTransactionSlip(TransactionSlipData slip, TransactionSlipPurpose purpose)
        {
            if (slip == null)
                return;

            // Missing texts become empty cells in Line, so a slip with null fields still prints
            // every row. The amount goes through Amount, so 12.5 prints as 12.50.
            var operations = new List<object>
            {
                Line(0, slip.MerchantName ?? string.Empty),
                Line(0, slip.OperationName ?? string.Empty),
                Divider(),
                Line(1, "TID", slip.TerminalId),
                Line(1, "MID", slip.MerchantId),
                Line(1, slip.ApplicationLabel, slip.CardNumber),
                Line(1, "AID", slip.Aid),
                Line(1, "RRN", slip.Rrn),
                Line(1, "AUTH", slip.AuthorizationCode),
                Line(1, slip.DateTime.ToString("g", CultureInfo.InvariantCulture), Amount(slip.Amount)),
                Divider(),
                Line(2, slip.Status.ToString()),
                Line(2, slip.StatusMessage ?? string.Empty),
                Line(2, purpose.ToString()),
            };

            Queue("Transaction slip", operations);
        }

        public static void PrintDelay(int periodMillis)
        {
            if (PmPreferences.Default.PrintOnZaltarioFly)
                PrintingServiceService.Default.PrintDelay(periodMillis);
        }

        public static void PrintTransactionsReport(TransactionsReportData report)
        {
            // The period row shows one date for a day report and otherwise from - to, each in the
            // invariant short date pattern.
            var operations = new List<object>
            {
                Line(0, report.MerchantName ?? string.Empty),
                Line(1, "TID", report.TerminalId),
                Line(1, "MID", report.MerchantId),
                report.PeriodType == TransactionsReportData.ReportPeriodType.Day
                    ? Line(2, report.PeriodTypeDay_Day.ToString("d", CultureInfo.InvariantCulture))
                    : Line(2, report.PeriodTypePeriod_From.ToString("d", CultureInfo.InvariantCulture) + " - " + report.PeriodTypePeriod_To.ToString("d", CultureInfo.InvariantCulture)),
                Divider(),
            };

            // A null slip list prints only the header and the totals.
            foreach (var slip in report.TransactionSlips ?? Enumerable.Empty<TransactionSlipData>())
                operations.Add(Line(1, slip.DateTime.ToString("g", CultureInfo.InvariantCulture) + " " + slip.Status, Amount(slip.Amount)));

            operations.Add(Divider());
            operations.Add(Line(1, TransactionSlipStatus.Approved.ToString(), Amount(report.TotalApproved)));
            operations.Add(Line(1, TransactionSlipStatus.Denied.ToString(), Amount(report.TotalDenied)));
            // Totals come from the report fields, not from the rows above, and the canceled total
            // is printed under the Reversed label.
            operations.Add(Line(1, TransactionSlipStatus.Reversed.ToString(), Amount(report.TotalCanceled)));

            Queue("Transactions report", operations);
        }

        private static string Amount(double amount)
        {
            // Invariant N2 gives two decimals and a comma thousands separator, so 1234.5 becomes
            // 1,234.50.
            return amount.ToString("N2", CultureInfo.InvariantCulture);
        }

        private static object Line(int formatIndex, params string[] cells)
        {
            // Null cells become empty strings. Through params, a caller passes either one cell or
            // a label and a value.
            return new { OperationType = "PrintLineOperation", OperationValue = new { FormatIndex = formatIndex, CellValues = cells.Select(c => c ?? string.Empty).ToArray() } };
        }

        private static object Divider()
        {
            return new { OperationType = "PrintDividerOperation", OperationValue = new { DividerChar = "-" } };
        }

        /// <summary>
        /// The document in the printing service's JSON form, ended by a feed and a cut.
        /// </summary>
        private static void Queue(string description, List<object> operations)
        {
            // As the receipts: printed on the device only while printing on the device is on.
            if (!PmPreferences.Default.PrintOnZaltarioFly)
                return;

            // Feed and cut are appended to the caller's list, after all content operations.
            operations.Add(new { OperationType = "LineFeedOperation", OperationValue = new { LineCount = 3 } });
            operations.Add(new { OperationType = "CutOperation", OperationValue = new { Full = false } });

            var document = new
            {
                User = "Fly",
                Description = description,
                LineFormats = new[] { Title, LabelValue, Centered },
                Operations = operations
            };

            // System.Text.Json writes the anonymous objects by their property names, so those
            // names are the format the service receives.
            PrintingServiceService.Default.QueueTextDocument(JsonSerializer.Serialize(document));
        }
    }
}
