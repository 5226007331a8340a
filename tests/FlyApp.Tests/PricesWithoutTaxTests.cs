using System.IO;
using Android.StandIn;
using Xunit;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyApp.Tests
{
    /// <summary>
    /// Earlier orders on a venue whose prices are without tax (after the server steps: StepV sorts
    /// after StepS).
    /// </summary>
    public partial class ScreensTests
    {
        [Fact]
        public void StepV1_WithPricesWithoutTaxAnEarlierOrderCountsItsTaxAsTheServerDoes()
        {
            _App.ToRegions();
            // A server on the fixture's data, its prices without tax; it knows the paired device.
            string data = _App.DataDirectory + "-notax.json";
            File.WriteAllText(data, File.ReadAllText(_App.DataDirectory + "-server.json").Replace("\"PricesAreWithTax\": true", "\"PricesAreWithTax\": false"));
            File.Copy(_App.DataDirectory + "-server.json.pairings", data + ".pairings", true);
            var server = _App.StartServer(out string port, "--data", data);
            int primaryPort = PmPreferences.Default.PrimaryPort;
            try
            {
                // Its address is the primary server's (a failover before may have left the secondary active).
                Preferences(p => { p.ActiveServerType = StandardServerConnectionServerType.Primary; p.PrimaryPort = int.Parse(port); });
                Host.Menu("MnuLogout");
                _App.Until("BtnLogin");
                _App.OpenTable("H1");
                Host.Tap("OrderGroupsView", 1);
                Host.Tap("Soup");
                Host.Tap("OrderGroupsView", 0);
                Host.Tap("Subgroups", 2);
                Host.Tap("Beer 0.5");
                // Soup 5.50 with 10 % and beer 4.00 with 20 %: 10.85, as the server counts them.
                _App.Until("currentorder_txtTotal: \"10.85\"");
                Host.Hold("BtnIssueOrder");
                _App.Until("OrdersIndicator: \"■□\"");
                _App.Until("currentorder_txtTotal: \"10.85\"");
                Host.Tap("BtnCloseOrder");
                _App.Until("AmountLabel: \"10.85\"");
                // The next login is on the fixture's server again.
                Preferences(p => p.PrimaryPort = primaryPort);
                Host.Menu("MnuLogout");
                _App.Until("BtnLogin");
            }
            finally
            {
                Preferences(p => p.PrimaryPort = primaryPort);
                server.Kill(true);
                server.Dispose();
                File.Delete(data);
                File.Delete(data + ".pairings");
            }
        }
    }
}
