using Android.Content;
using Android.Util;
using Android.Views;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    /// <summary>
    /// A layout of children at absolute positions (LayoutParams X, Y, width, height) in the layout's
    /// own coordinates, scaled to the space it gets: stretched to fill it (StretchContents), keeping
    /// the proportions (ConstrainProportionsInStretchMode) and growing by no more than
    /// ConstrainGrowLimitFactor beyond them. ResizeMode lets the user resize the children.
    /// </summary>
    public class ScaledAbsoluteLayout : ViewGroup
    {
        public ScaledAbsoluteLayout(Context context) : base(context)
        {
        }

        public ScaledAbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool ResizeMode { get; set; }

        public bool StretchContents { get; set; }

        public bool ConstrainProportionsInStretchMode { get; set; }

        public decimal ConstrainGrowLimitFactor { get; set; }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height, int x, int y) : base(width, height)
            {
                X = x;
                Y = y;
            }

            public int X { get; set; }

            public int Y { get; set; }
        }
    }
}
