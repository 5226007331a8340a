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

        /// <summary>
        /// The state is also the button's description, as accessibility services read it out.
        /// </summary>
        public ButtonState State
        {
            get { return _State; }
            set
            {
                _State = value;
                ContentDescription = value.ToString();
            }
        }

        private ButtonState _State;

        public bool CanEnter { get; set; } = true;
    }
}
