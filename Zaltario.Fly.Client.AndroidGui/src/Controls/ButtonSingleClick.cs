using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    /// <summary>
    /// A button that takes one click at a time: a click that follows the last one within
    /// MinClickIntervalMs is dropped, so a double tap does not add an item twice.
    /// </summary>
    public class ButtonSingleClick : Button
    {
        public const int MinClickIntervalMs = 500;

        private DateTime _LastClick = DateTime.MinValue;

        public ButtonSingleClick(Context context) : base(context)
        {
        }

        public ButtonSingleClick(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool PerformClick()
        {
            DateTime now = DateTime.UtcNow;
            if ((now - _LastClick).TotalMilliseconds < MinClickIntervalMs)
                return false;
            _LastClick = now;
            return base.PerformClick();
        }
    }
}
