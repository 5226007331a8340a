/*
 * Lets the user pick a period and request a report for it through a turnover model. From defaults
 * to the start of the current business day and To defaults to now. Tapping either field opens a
 * date picker and then a time picker through the regions activity's fragment manager, and the
 * chosen values are written into that field as text. OK parses both fields with DateTime.Parse and
 * passes them to PeriodSoftPosReport. Back only dismisses.
 */
using System;
using System.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class ReportForThePeriodDialogFragment : DialogFragment
    {
        /// <summary>
        /// The text of these fields is the only record of the period. PeriodReportSoftPos parses
        /// it, so the text must stay in the form that SetDefaultDate and SetDate write.
        /// </summary>
        TextView _DateFrom;
        TextView _DateTo;
        View _BtnBackReportForThePeriod;
        View _BtnOkReportForThePeriod;
        RegionsActivity _RegionActivity;
        PmTurnover _PmTurnover;

        /// <summary>
        /// Needs the regions activity to show the date and time pickers. Android re-creates a
        /// fragment through its no-argument constructor; the activity then comes through OnAttach.
        /// </summary>
        public ReportForThePeriodDialogFragment()
            : this(null)
        {
        }

        public ReportForThePeriodDialogFragment(RegionsActivity regionsActivity)
        {
            _RegionActivity = regionsActivity;
            // Each fragment instance creates its own turnover model.
            _PmTurnover = new PmTurnover();
        }
        public override void OnAttach(Android.App.Activity activity)
        {
            base.OnAttach(activity);
            // Fills the activity only when the constructor got none. A host that is not a
            // RegionsActivity leaves it null.
            _RegionActivity ??= activity as RegionsActivity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_report_for_period, container, false);

            _DateFrom = view.FindViewById<TextView>(Resource.Id.txtDateFrom);
            _DateTo = view.FindViewById<TextView>(Resource.Id.txtDateTo);
            // Looked up as TextView but held as View, because only clicks are used.
            _BtnBackReportForThePeriod = view.FindViewById<TextView>(Resource.Id.btnBackFragmentReportPeriod);
            _BtnOkReportForThePeriod = view.FindViewById<TextView>(Resource.Id.btnOkFragmentReportFog);

            _DateFrom.Click += DateFromSelect_OnClick;
            _DateTo.Click += DateToSelect_OnClick;

            _BtnBackReportForThePeriod.Click += (sender, e) =>
            {
                Dismiss();
            };

            _BtnOkReportForThePeriod.Click += (sender, e) =>
            {
                PeriodReportSoftPos();
            };

            DateTime now = DateTime.Now;
            // The business day starts at 07:00: before 07:00 the period starts at 07:00 the day
            // before, otherwise at 07:00 today. At 05:30 on the 10th it begins at 07:00 on the 9th.
            if (DateTime.Now.Hour < 7)
            {
                DateTime dateTime = now.Date.AddDays(-1).AddHours(7);
                SetDefaultDate(dateTime);
            }
            else
            {
                // Same moment as now.Date.AddHours(7): 07:00 today.
                DateTime dateTime = new DateTime(now.Year, now.Month, now.Day, 7, 0, 0);
                SetDefaultDate(dateTime);
            }
            return view;
        }

        /// <summary>
        /// Only From uses the parameter; To always gets the current time. At 09:15 on the 10th,
        /// From shows 07:00 on the 10th and To shows 09:15 on the 10th, each in the current
        /// culture's short date and time.
        /// </summary>
        private void SetDefaultDate(DateTime dateTime)
        {
            StringBuilder dateFrom = new StringBuilder();
            dateFrom.Append(dateTime.ToShortDateString());
            dateFrom.Append(" ");
            dateFrom.Append(dateTime.ToShortTimeString());
            _DateFrom.Text = dateFrom.ToString();
            dateFrom.Clear();
            dateFrom.Append(DateTime.Now.ToShortDateString());
            dateFrom.Append(" ");
            dateFrom.Append(DateTime.Now.ToShortTimeString());
            _DateTo.Text = dateFrom.ToString();
        }

        private void PeriodReportSoftPos()
        {
            // Parse reads with the current culture, the same culture the short date and time
            // strings were written in.
            var dateFrom = DateTime.Parse(_DateFrom.Text);
            var dateTo = DateTime.Parse(_DateTo.Text);
            _PmTurnover.PeriodSoftPosReport(dateFrom, dateTo);
        }


        /// <summary>
        /// Both pickers share the same tag. Each callback writes only into its own field.
        /// </summary>
        private void DateFromSelect_OnClick(object sender, EventArgs eventArgs)
        {
            DatePickerFragment frag = DatePickerFragment.NewInstance(
                delegate (DateTime time)
                {
                    SetDate(time, _DateFrom);
                });
            frag.Show(_RegionActivity.FragmentManager, DatePickerFragment.TAG);
        }

        private void DateToSelect_OnClick(object sender, EventArgs eventArgs)
        {
            DatePickerFragment frag = DatePickerFragment.NewInstance(
                delegate (DateTime time)
                {
                    SetDate(time, _DateTo);

                });
            frag.Show(_RegionActivity.FragmentManager, DatePickerFragment.TAG);
        }

        /// <summary>
        /// The date is written first and the time is appended when the time picker reports. Until
        /// then the field holds only a date, which Parse reads as midnight.
        /// </summary>
        private void SetDate(DateTime time, TextView date)
        {
            date.Text = time.ToShortDateString();
            TimePickerFragment.NewInstance(
                delegate (DateTime a)
                {
                    // Appends to the field's current text, which at that point is the date written
                    // above.
                    date.Text = date.Text + " " + a.ToShortTimeString();
                }).Show(_RegionActivity.FragmentManager, TimePickerFragment.TAG);
        }
    }
}
