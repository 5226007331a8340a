/*
 * Shows a waiter's turnovers as two tabs, a summary and a receipt list, each bound to a sub-model
 * of the shared panel model. Tab switches are copied into the model's ActiveView, which starts on
 * Summary.
 */
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client {
	public partial class WaiterTurnoversPage : BaseTabbedPage {
		PmWaiterPanel _Pm;
		WaiterSummaryPage _WsPage = null;
		ReceiptListPage _RlPage = null;

		public WaiterTurnoversPage(PmWaiterPanel pm) : base(pm)  {
			Utils.SetNavigationBackButtonAndDefaults(this);
			_Pm = pm;
			BindingContext = _Pm;
       
			_WsPage = new WaiterSummaryPage();
			_RlPage = new ReceiptListPage();

			_WsPage.SetPresentationModel(_Pm.PmSummary);
			_RlPage.SetPresentationModel(_Pm.PmReceipts);

			Children.Add(_WsPage);
			Children.Add(_RlPage);
			CurrentPageChanged += WaiterTurnoversPage_CurrentPageChanged;
      
			// The handler is attached after the tabs are added, so the starting tab is set here
			// directly.
			_Pm.ActiveView = PmWaiterPanel.PmWaiterPanelTab.Summary;
			_Pm.PmSummary.Reload();
			InitializeComponent();
		}

		void WaiterTurnoversPage_CurrentPageChanged(object sender, System.EventArgs e) {
			// Compares by reference with the two stored pages; any other page leaves ActiveView
			// unchanged.
			if (CurrentPage == _WsPage)
				_Pm.ActiveView = PmWaiterPanel.PmWaiterPanelTab.Summary;
			else if (CurrentPage == _RlPage)
				_Pm.ActiveView = PmWaiterPanel.PmWaiterPanelTab.Receipts;
		}
	}
}
