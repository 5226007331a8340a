using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    /// <summary>
    /// The line items of one event log entry, under the entry itself.
    /// </summary>
    public partial class EventLogDetailPage : BasePage
    {
        private PmEventLogDetail _Pm;

        public EventLogDetailPage(PmEventLogDetail pm) : base(pm)
        {
            this.SetNavigationBackButtonAndDefaults();
            _Pm = pm;
            BindingContext = _Pm;
            InitializeComponent();
            listView.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; }; //set NULL to avoid item highlight
        }
    }
}
