using Android.Content;
using Android.Util;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    /// <summary>
    /// The floor plan of a region: its tables at their places, scaled to the screen.
    /// </summary>
    public class ScaledRegionView : ScaledAbsoluteLayout
    {
        public ScaledRegionView(Context context) : base(context)
        {
        }

        public ScaledRegionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
