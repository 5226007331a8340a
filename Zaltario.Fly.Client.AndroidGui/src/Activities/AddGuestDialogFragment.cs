/*
 * Shows a guest picker bound to the order entry's add-guest model, which OnAttach takes from the
 * host activity before OnCreateView wires the list, the category buttons and the search box to it.
 * Category buttons and the delayed search both call the model's Filter and then redraw the list
 * rows, so the model owns the filtered guest data. The model closes the dialog by raising
 * RequestClose, which OnDestroy unsubscribes again.
 */
using System.Timers;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Zaltario.Fly.Client.AndroidGui.Views;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class AddGuestDialogFragment : DialogFragment
    {
        /// <summary>
        /// Set in OnAttach and used from OnCreateView on, so OnAttach must run first and the host
        /// must be an OrderEntryActivity.
        /// </summary>
        PmAddGuest _Pm;

		private LayoutInflater _LayoutInflater;

		private ListView _Guests;

        private EditText _TxtSearch;

        private Timer _SearchTimer;
        readonly Handler _UiThreadHandler = new Handler(Looper.MainLooper);

        public AddGuestDialogFragment()
            : base()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_add_guest, container, false);
           
			_LayoutInflater = inflater;
            _Pm.RequestClose += _Pm_RequestClose;

            _Guests = view.FindViewById<ListView>(Resource.Id.lstGuests);
            // The adapter reads from the same model, so after each Filter call InvalidateViews is
            // enough to redraw the rows.
            _Guests.Adapter = new AddGuestAdapter(inflater, _Pm, _Guests);

            Button btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            btnCancel.Click += (s, e) => { _Pm.CancelClick(); };

            View btnAll = view.FindViewById<View>(Resource.Id.btnAll);
            // Each category button filters with the current search text plus its own category, so
            // search text and category apply together.
            btnAll.Click += (s, e) => { _Pm.Filter(_TxtSearch.Text, GuestType.All); _Guests.InvalidateViews(); };
            View btnVip = view.FindViewById<View>(Resource.Id.btnVip);
            btnVip.Click += (s, e) => { _Pm.Filter(_TxtSearch.Text, GuestType.VipGuest); _Guests.InvalidateViews(); };
            View btnClients = view.FindViewById<View>(Resource.Id.btnClients);
            btnClients.Click += (s, e) => { _Pm.Filter(_TxtSearch.Text, GuestType.Client); _Guests.InvalidateViews(); };
            View btnRepresents = view.FindViewById<View>(Resource.Id.btnRepresents);
            btnRepresents.Click += (s, e) => { _Pm.Filter(_TxtSearch.Text, GuestType.Represent); _Guests.InvalidateViews(); };

            // Buttons the model marks as not visible are set to Gone, so they take no space in the
            // layout.
            if (!_Pm.AllVisible)
            {
                btnAll.Visibility = ViewStates.Gone;
            }

            if (!_Pm.RepresentsVisible)
            {
                btnRepresents.Visibility = ViewStates.Gone;
            }

            if (!_Pm.ClientsVisible)
            {
                btnClients.Visibility = ViewStates.Gone;
            }

            if (!_Pm.VipGuestsVisible)
            {
                btnVip.Visibility = ViewStates.Gone;
            }

            // setup the search tab
            _TxtSearch = view.FindViewById<EditText>(Resource.Id.txtSearch);
            _TxtSearch.TextChanged += _TxtSearch_TextChanged;

            // Delays the search: with AutoReset false, Elapsed fires once, 1500 ms after the timer
            // was last started.
            _SearchTimer = new Timer();
            _SearchTimer.Elapsed += _SearchTimer_Elapsed;
            _SearchTimer.Interval = 1500;
            _SearchTimer.AutoReset = false;

            return view;
        }

        /// <summary>
        /// System.Timers raises Elapsed on a thread-pool thread, so the filter and redraw are
        /// posted to the main looper, where views may be touched. Null is passed for the guest
        /// type, unlike the category buttons.
        /// </summary>
        void _SearchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _UiThreadHandler.Post(() =>
            {
                _Pm.Filter(_TxtSearch.Text, null);
                _Guests.InvalidateViews();
            });
        }

        void _TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            RestartSearchTimer();
        }

        /// <summary>
        /// Stop then Start restarts the countdown, so typing "abc" quickly filters once, 1.5 s
        /// after the "c".
        /// </summary>
        void RestartSearchTimer()
        {
            _SearchTimer.Stop();
            _SearchTimer.Start();
        }

		void _Pm_RequestClose()
        {
            Dismiss();
        }

		public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);

            // The cast uses as, so a host that is not an OrderEntryActivity gives a
            // NullReferenceException here rather than an InvalidCastException.
            _Pm = (p0 as OrderEntryActivity).GetPresentationModel().AddGuest;
        }

		public override void OnDestroy()
        {
            base.OnDestroy();

			_Pm.RequestClose -= _Pm_RequestClose;
        }
    }
}
