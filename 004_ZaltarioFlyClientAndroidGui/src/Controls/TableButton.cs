using Android.Content;
using Android.Util;
using Android.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    /// <summary>
    /// A table on the floor plan: its name, its state (free, occupied, balance issued, inactive) and
    /// whether the waiter may enter it.
    /// </summary>
    public class TableButton : Button
    {
        public enum ButtonState
        {
            Unknown,
            Free,
            Occupied,
            Inactive,
            Balance
        }

        public TableButton(Context context) : base(context)
        {
        }

        public TableButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ButtonState State { get; set; }

        public bool CanEnter { get; set; } = true;
    }
}
