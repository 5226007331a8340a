using System;
using Android.StandIn;
using Xunit;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyApp.Tests
{
    /// <summary>
    /// Slips of 004's screens that gave a waiter a wrong result (after the numbered steps and the
    /// card payments: StepR sorts after them, before the server steps).
    /// </summary>
    public partial class ScreensTests
    {
        [Fact]
        public void StepR1_AnEarlierItemsDiscountDialogStartsFromTheItemsOwnDiscount()
        {
            // H3 holds the earlier order of step J2; its client gives the group a 10 % discount.
            _App.ToRegions();
            Host.Tap("H3");
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Hold("currentorder_list", 0);
            Host.Tap("btn_discount_item");
            Host.Type("txtNumber", "20");
            Host.Tap("btnOk");
            _App.Until("currentorderitem_discount: \"-20%\"");
            Host.Hold("currentorder_list", 0);
            Host.Tap("btn_discount_item");
            _App.Until("txtNumber: \"20\"");
            Host.Back();
        }

        [Fact]
        public void StepR2_AfterSevenThePeriodReportStartsAtSevenToday()
        {
            // The device's clock at noon, whatever the hour here: its time zone is so chosen.
            int offset = (48 - DateTime.UtcNow.Hour) % 24 - 12;
            string zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
            TimeZoneInfo.ClearCachedData();
            try
            {
                foreach (int hour in new[] { 5, 8 })
                    PmDatabase.Default.Db.AddSoftPosTransactionData(PersistenceMapper.Map(new TransactionSlipData { Amount = hour * 1.01, DateTime = DateTime.Today.AddHours(hour), Status = TransactionSlipStatus.Approved }));
                _App.ToRegions();
                Host.Menu("MnuSoftPosOptions");
                Host.Tap("btnReportForThePeriod");
                var start = DateTime.Today.AddHours(7);
                _App.Until("txtDateFrom: \"" + Host.Run(() => start.ToShortDateString() + " " + start.ToShortTimeString()) + "\"");
                // Printing is on since step 9: the report lists 08:00's slip, not 05:00's.
                Host.Tap("btnOkFragmentReportFog");
                using var connection = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrintingService.db"));
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "SELECT Object FROM PrinterCommand WHERE Description = 'Transactions report' ORDER BY Id DESC LIMIT 1";
                var report = (string)command.ExecuteScalar();
                Assert.Contains("8.08", report);
                Assert.DoesNotContain("5.05", report);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
