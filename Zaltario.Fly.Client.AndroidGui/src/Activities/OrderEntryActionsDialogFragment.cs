/*
 * Takes the OrderEntryActions presentation model from the hosting activity in OnAttach, then
 * builds the order action menu around it in OnCreateView. Every button click is forwarded to a
 * matching model call, and the fragment closes itself only when the model raises RequestClose, so
 * the model alone decides whether an action ends the menu. Apart from view references the fragment
 * keeps no state of its own. OnCreateView depends on OnAttach having run first, which the fragment
 * lifecycle ensures.
 */
using Android.Views;
using AndroidX.Fragment.App;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// Main action menu for an order; each button forwards to the OrderEntryActions model, which
    /// decides what happens next.
    /// </summary>
    public class OrderEntryActionsDialogFragment : DialogFragment
    {
        OrderEntryActivity _ParentActivity;
        PmOrderEntryActions _Pm;

        View _BtnAdvanced;
        View _BtnDiscount;
        View _BtnEditDiscount;
        View _BtnCancelDiscount;
        View _BtnRemoveClient;
        View _BtnAddClient;
        View _BtnNumberOfGuests;
		View _BtnEditTakeaway;
		View _BtnBuyerIdentification;

        /// <summary>
        /// Android re-creates a fragment through this no-argument constructor, so all setup happens
        /// in the lifecycle methods instead.
        /// </summary>
        public OrderEntryActionsDialogFragment()
            : base()
        {

        }

        /// <summary>
        /// Dereferences _Pm straight away, which works because OnAttach has already assigned it.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_order_entry_navigation, container, false);

            // btnAdvanced is the only button whose visibility is not taken from a model flag
            // further down, so it keeps whatever the layout sets.
            _BtnAdvanced = view.FindViewById<View>(Resource.Id.btnAdvanced);
            _BtnDiscount = view.FindViewById<View>(Resource.Id.btnDiscount);
            _BtnEditDiscount = view.FindViewById<View>(Resource.Id.btnEditDiscount);
            _BtnCancelDiscount = view.FindViewById<View>(Resource.Id.btnCancelDiscount);
            _BtnRemoveClient = view.FindViewById<View>(Resource.Id.btnRemoveClient);
            _BtnAddClient = view.FindViewById<View>(Resource.Id.btnAddClient);
            _BtnNumberOfGuests = view.FindViewById<View>(Resource.Id.btnNumberOfGuests);
            _BtnEditTakeaway = view.FindViewById<View>(Resource.Id.btnEditTakeaway);
			_BtnBuyerIdentification = view.FindViewById<View>(Resource.Id.btnBuyerIdentification);
			

            _BtnDiscount.Click += (sender, e) =>
            {
                _Pm.DiscountClick();
            };

            // Editing an existing discount goes through the same model call as adding one.
            _BtnEditDiscount.Click += (sender, e) =>
            {
                _Pm.DiscountClick();
            };

            _BtnCancelDiscount.Click += (sender, e) =>
            {
                _Pm.CancelDiscountClick();
            };

            _BtnRemoveClient.Click += (sender, e) =>
            {
                _Pm.RemoveClientClick();
            };

            _BtnAddClient.Click += (sender, e) =>
            {
                _Pm.AddClientClick();
            };

            // The advanced menu is opened through the model rather than by this fragment, and it
            // shares the same OrderEntryActions model.
            _BtnAdvanced.Click += (sender, e) =>
            {
                _Pm.AdvancedMenuClick();
            };

            _BtnNumberOfGuests.Click += (sender, e) =>
            {
                _Pm.NumberOfGuestsClick();
            };

            _BtnEditTakeaway.Click += (sender, e) =>
            {
                _Pm.EditTakeawayClick();
            };

			_BtnBuyerIdentification.Click += (sender, e) =>
			{
				_Pm.BuyerIdentificationClick();
			};

            // Visibility is read once from the model when the view is created; later model changes
            // do not update it.
            _BtnDiscount.Visibility = _Pm.DiscountVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnEditDiscount.Visibility = _Pm.EditDiscountVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnCancelDiscount.Visibility = _Pm.CancelDiscountVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnRemoveClient.Visibility = _Pm.RemoveClientVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnAddClient.Visibility = _Pm.AddClientVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnNumberOfGuests.Visibility = _Pm.NumberOfGuestsVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnEditTakeaway.Visibility = _Pm.EditTakeawayVisible ? ViewStates.Visible : ViewStates.Gone;
            _BtnBuyerIdentification.Visibility = _Pm.BuyerIdentificationVisible ? ViewStates.Visible : ViewStates.Gone;

            // Subscribed after the buttons are wired, and never removed, so the shared model keeps
            // a reference to this fragment.
            _Pm.RequestClose += _Pm_RequestClose;

            return view;
        }

        /// <summary>
        /// Raised by the model after it handles an action, so the buttons themselves never call
        /// Dismiss.
        /// </summary>
        void _Pm_RequestClose()
        {
            Dismiss();
        }

        public override void OnAttach(Android.App.Activity p0)
        {
            base.OnAttach(p0);

            // Throws when the host is not an OrderEntryActivity, because the cast result is
            // dereferenced on the next line without a null check.
            _ParentActivity = p0 as OrderEntryActivity;
            _Pm = _ParentActivity.GetPresentationModel().OrderEntryActions;
        }
    }
}
