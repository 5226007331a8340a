using System;

using Android.App;
using Android.OS;
using Android.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// Time picker that hands the chosen time (today's date) to a callback instead of to the host
    /// activity, as DatePickerFragment does for dates.
    /// </summary>
    public class TimePickerFragment : DialogFragment, TimePickerDialog.IOnTimeSetListener
    {
        /// <summary>
        /// Tag used when showing the fragment, so it can be found again in the fragment manager.
        /// </summary>
        public static readonly string TAG = "X:" + typeof(TimePickerFragment).Name.ToUpper();

        public static TimePickerFragment NewInstance(Action<DateTime> onTimeSelected)
        {
            TimePickerFragment frag = new TimePickerFragment();
            frag._timeSelectedHandler = onTimeSelected;

            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime now = DateTime.Now;
            return new TimePickerDialog(Activity, this, now.Hour, now.Minute, true);
        }

        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            _timeSelectedHandler(DateTime.Today.AddHours(hourOfDay).AddMinutes(minute));
        }

        Action<DateTime> _timeSelectedHandler = delegate { };
    }
}
