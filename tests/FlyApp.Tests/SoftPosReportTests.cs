/*
 * Seeds SoftPOS transaction slips straight into the app's database, opens a report from the card
 * terminal's options, and reads the queued print back from the printing service's SQLite store.
 * LastReport returns the serialized object of the newest 'Transactions report' command, so each
 * test prints one report and reads it at once. The distinct amounts (6.16, 9.19, 6.26, 7.37) show
 * which slips a report lists. Pick sets one end of the period through the date dialog and then the
 * time dialog.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Android.StandIn;
using PrintingService;
using PrintingService.Abstractions;
using Xunit;
using Zaltario.Fly.Client.PrintingService;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyApp.Tests
{
    /// <summary>
    /// The SoftPOS reports of the card terminal's options (StepW sorts after the server steps;
    /// printing is on since step 9).
    /// </summary>
    public partial class ScreensTests
    {
        [Fact]
        public void StepW1_ThePeriodReportEndsAtTheChosenEnd()
        {
            // Going three days back keeps the period clear of the slips other steps date today.
            var day = DateTime.Today.AddDays(-3);
            foreach (var (amount, hour) in new[] { (6.16, 6), (9.19, 9) })
                PmDatabase.Default.Db.AddSoftPosTransactionData(PersistenceMapper.Map(new TransactionSlipData { Amount = amount, DateTime = day.AddHours(hour), Status = TransactionSlipStatus.Approved }));
            _App.ToRegions();
            Host.Menu("MnuSoftPosOptions");
            Host.Tap("btnReportForThePeriod");
            // The period runs from the day before at 07:00 to the day itself at 07:00. The 06:00
            // slip (6.16) falls inside, and the 09:00 slip (9.19) falls after the end.
            Pick("txtDateFrom", day.AddDays(-1));
            Pick("txtDateTo", day);
            Host.Tap("btnOkFragmentReportFog");
            var report = LastReport();
            Assert.Contains("6.16", report);
            Assert.DoesNotContain("9.19", report);
        }

        [Fact]
        public void StepW2_EachPrintedLineOfTheReportShowsItsStatus()
        {
            // A minute past midnight today, and reversed rather than approved, so its printed line
            // must name Reversed.
            var time = DateTime.Today.AddMinutes(1);
            PmDatabase.Default.Db.AddSoftPosTransactionData(PersistenceMapper.Map(new TransactionSlipData { Amount = 6.26, DateTime = time, Status = TransactionSlipStatus.Reversed }));
            _App.ToRegions();
            Host.Menu("MnuSoftPosOptions");
            Host.Tap("btnDailyReport");
            // As the device's printer lays it out: 32 columns.
            var document = new ObjectSerializerService(null).Deserialize<TextDocument>(LastReport());
            // The stored document is laid out at 32 columns. One line must start with the slip's
            // time in the invariant culture's short date and time, and must also name its status.
            var lines = PrintingServiceService.Default.PrintingService.PrintTextDocumentToString(document, 32);
            Assert.Contains(lines, line => line.StartsWith(time.ToString("g", CultureInfo.InvariantCulture)) && line.Contains("Reversed"));
        }

        [Fact]
        public void StepW3_ThePeriodReportHoldsTheMinuteItsEndNames()
        {
            // A payment made in the minute the dialog opens, which its own period ends with.
            PmDatabase.Default.Db.AddSoftPosTransactionData(PersistenceMapper.Map(new TransactionSlipData { Amount = 7.37, DateTime = DateTime.Now, Status = TransactionSlipStatus.Approved }));
            _App.ToRegions();
            Host.Menu("MnuSoftPosOptions");
            Host.Tap("btnReportForThePeriod");
            // The dialog's own period is accepted unchanged, ending at the current minute.
            Host.Tap("btnOkFragmentReportFog");
            Assert.Contains("7.37", LastReport());
        }

        /// <summary>Picks a day at 07:00 for a field of the period, on the date and time pickers.</summary>
        private void Pick(string field, DateTime day)
        {
            Host.Tap(field);
            // The value shown in the open date dialog is read off the screen as quoted yyyy-MM-dd
            // text and typed over with the new date. The time dialog that follows gets 07:00 the
            // same way, so every picked end is at 07:00.
            Host.Type(Regex.Match(_App.Until("button1"), "\"(\\d{4}-\\d\\d-\\d\\d)\"").Groups[1].Value, day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            Host.Tap("button1");
            Host.Type(Regex.Match(_App.Until("button1"), "\"(\\d\\d:\\d\\d)\"").Groups[1].Value, "07:00");
            Host.Tap("button1");
        }

        private static string LastReport()
        {
            // The printing service's database sits under ApplicationData. The newest row by Id is
            // the report just queued, and ExecuteScalar returns null when there is none.
            using var connection = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrintingService.db"));
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = "SELECT Object FROM PrinterCommand WHERE Description = 'Transactions report' ORDER BY Id DESC LIMIT 1";
            return (string)command.ExecuteScalar();
        }
    }
}
