/*
 * Shows a searchable list of VIP guests backed by the PmSelectVipGuest model of the hosting
 * OrderEntryActivity. Each change in the search box sends the full text to the model's Filter and
 * then replaces the list adapter. The list is therefore rebuilt from the model's filtered state on
 * every edit. The model closes the dialog by raising RequestClose. OnAttach must supply the model
 * first, and OnDestroy removes the close subscription.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Android.Text;
using System;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using Zaltario.Fly.Client.AndroidGui.Views;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class SelectVipGuestDialogFragment : DialogFragment
    {
        PmSelectVipGuest _Pm;
        private ListView _VipGuests;
        private EditText _TxtSearch;
        private LayoutInflater _LayoutInflater;

        public SelectVipGuestDialogFragment()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.selectvipguest_pos_fragment, container, false);

            _LayoutInflater = inflater;

            this._Pm.RequestClose += this._Pm_RequestClose;

            if (Dialog != null)
            {
                Dialog.SetTitle(GetString(Resource.String.selectVipGuest));
            }

            _TxtSearch = view.FindViewById<EditText>(Resource.Id.txtSearch);
            // TextChanged fires on each edit. Typing "Ann" calls Filter three times, with "A",
            // "An" and "Ann".
            _TxtSearch.TextChanged += _TxtSearch_TextChanged;
            
            _VipGuests = view.FindViewById<ListView>(Resource.Id.listBoxVipGuests);
            _VipGuests.Adapter = new SelectVipGuestAdapter(inflater, _Pm, _VipGuests);
            _VipGuests.TextFilterEnabled = true;

            return view;
        }

        private void _TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            _Pm.Filter(_TxtSearch.Text);
            // A new adapter is built after Filter so that the list reads the model's filtered
            // state. This uses the inflater stored in OnCreateView, because the handler runs after
            // OnCreateView has returned.
            _VipGuests.Adapter = new SelectVipGuestAdapter(_LayoutInflater, _Pm, _VipGuests);
        }

        private void _Pm_RequestClose()
        {
            this.Dismiss();
        }

        public override void OnAttach(Activity p0)
        {
            base.OnAttach(p0);
            // The cast assumes an OrderEntryActivity host. Any other host makes this line throw a
            // NullReferenceException.
            this._Pm = (p0 as OrderEntryActivity).GetPresentationModel().SelectVipGuest;

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            this._Pm.RequestClose -= this._Pm_RequestClose;

        }

    }
}
