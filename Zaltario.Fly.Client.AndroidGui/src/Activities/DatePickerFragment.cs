/*
 * Wraps the platform date picker dialog, which opens on today's date and passes the chosen date to
 * a callback given at creation through NewInstance.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class DatePickerFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        /// <summary>
        /// Tag used when showing the fragment.
        /// </summary>
        public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();

        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
        {
            DatePickerFragment frag = new DatePickerFragment();
            frag._dateSelectedHandler = onDateSelected;

            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime today = DateTime.Now;
            // The picker counts months from 0 while DateTime counts them from 1 to 12, hence the
            // -1 here and the +1 in OnDateSet: March is passed as 2.
            DatePickerDialog dialog = new DatePickerDialog(Activity, this, today.Year, today.Month - 1, today.Day);
            return dialog;
        }

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // The resulting DateTime has a time of midnight.
            DateTime selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);
            _dateSelectedHandler(selectedDate);
        }

        /// <summary>
        /// The empty default delegate keeps the call in OnDateSet valid when no handler was set.
        /// </summary>
        Action<DateTime> _dateSelectedHandler = delegate { };
    }
}
