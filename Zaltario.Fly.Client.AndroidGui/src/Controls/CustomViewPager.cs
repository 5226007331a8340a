using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    /// <summary>
    /// A view pager whose swiping can be switched off (PagingEnabled); pages can still be set from code.
    /// </summary>
    public class CustomViewPager : ViewPager
    {
        public CustomViewPager(Context context) : base(context)
        {
        }

        public CustomViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool PagingEnabled { get; set; } = true;

        public override bool OnTouchEvent(MotionEvent e)
        {
            return PagingEnabled && base.OnTouchEvent(e);
        }

        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            return PagingEnabled && base.OnInterceptTouchEvent(e);
        }
    }
}
