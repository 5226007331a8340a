/*
 * Event-log page that binds to its page model and reports scroll position and user actions to it.
 * The constructor tells the model the list is not at the top, asks it to load older items, and
 * sets the binding context before the XAML is built. Afterwards the list's appear and disappear
 * events for the first item tell the model whether the top of the list is visible.
 */
using Zaltario.Live.Client.XamarinForms;
using Zaltario.Live.Client.XamarinForms.UI;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public partial class EventLogPage : BasePage
    {
        private PmEventLog _Pm;

        public EventLogPage(PmEventLog pm) : base(pm)
        {
            Utils.SetNavigationBackButtonAndDefaults(this);

            _Pm = pm;
            _Pm.ScrolledToTheTop(false);
            _Pm.LoadOldItems();

            _Pm.NewItemsLoaded += _Pm_NewItemsLoaded;
            _Pm.OldItemsLoaded += _Pm_OldItemsLoaded;

            // Set before InitializeComponent so the XAML bindings resolve against the model as
            // they are created.
            BindingContext = _Pm;

            InitializeComponent();

            listView.ItemAppearing += listView_ItemAppearing;
            listView.ItemDisappearing += listView_ItemDisappearing;

            // Clearing the selection removes the highlight so the same row can be tapped again;
            // taps are handled in OnItemTapped.
            listView.ItemSelected += (object sender, SelectedItemChangedEventArgs e) => { listView.SelectedItem = null; };
        }

        void ListView_Refreshing(object sender, EventArgs e)
        {
        }

        void listView_ItemDisappearing(object sender, ItemVisibilityEventArgs e)
        {
            // Only the first item matters: when it scrolls out of view the list is no longer at
            // the top.
            if (e.Item == _Pm.EventLogItems[0]) 
            {
                _Pm.ScrolledToMiddle();
            }
        }

        void listView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // The first item coming into view means the user has reached the top of the list.
            if (e.Item == _Pm.EventLogItems[0])
            {
                _Pm.ScrolledToTheTop(true);
            }
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            PmEventLogItem item = e.Item as PmEventLogItem;
            // Opening details is left to the tapped item's own model.
            item.ShowItemDetails();
        }

        public void OnBtnLoadMoreClicked(object sender, EventArgs e)
        {
            _Pm.MoreClick();
        }

        void _Pm_OldItemsLoaded(object sender, EventArgs e)
        {
         }

        void _Pm_NewItemsLoaded(object sender, PmEventLog.NewItemsLoadedEventArgs e)
        { }

        protected override void OnDisappearing()
        {
            // Leaving the page reports the list as not at the top, before the base handling runs.
            _Pm.ScrolledToMiddle();
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

    }
}
