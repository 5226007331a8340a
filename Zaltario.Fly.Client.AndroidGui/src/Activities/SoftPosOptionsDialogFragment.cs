/*
 * Offers three SoftPOS options. A custom payment amount and a report for a period are delegated to
 * the hosting RegionsActivity. A daily report runs on a PmTurnover that the fragment creates
 * itself. The activity reaches the fragment either through the constructor or, when Android
 * re-creates the fragment without arguments, through OnAttach.
 */
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class SoftPosOptionsDialogFragment : DialogFragment
    {

        private View _BtnReportForThePeriod;
        private View _BtnCustomPayment;
        private View _BtnDailyReport;
        private RegionsActivity _RegistrationActivity;
        private PmTurnover _PmTurnover;
        /// <summary>
        /// Android re-creates a fragment through its no-argument constructor; the activity then
        /// comes through OnAttach.
        /// </summary>
        public SoftPosOptionsDialogFragment()
            : this(null)
        {
        }

        public SoftPosOptionsDialogFragment(RegionsActivity regionsActivity)
            : base()
        {
            this._RegistrationActivity = regionsActivity;
            // Both constructors end here, so a PmTurnover exists even when the fragment is
            // re-created with the no-argument constructor.
            this._PmTurnover = new PmTurnover();
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // ??= keeps an activity passed to the constructor and only fills a null. If the host
            // is not a RegionsActivity, the field stays null.
            _RegistrationActivity ??= activity as RegionsActivity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.softpos_options_pos_fragment, container, false);

            _BtnReportForThePeriod = view.FindViewById<View>(Resource.Id.btnReportForThePeriod);
            _BtnCustomPayment = view.FindViewById<View>(Resource.Id.btnCustomPayment);
            _BtnDailyReport = view.FindViewById<View>(Resource.Id.btnDailyReport);

            // The handlers read _RegistrationActivity when clicked, not when wired, so the
            // activity set in OnAttach is the one used.
            _BtnCustomPayment.Click += (sender, e) => { _RegistrationActivity.ShowAmountToBeCharged(); };
            _BtnReportForThePeriod.Click += (sender, e) => { _RegistrationActivity.ShowReportFromThePeriod(); }; 
            _BtnDailyReport.Click += (sender, e) => { _PmTurnover.DailySoftPosReport(); };

            return view;
        }

    }
}
