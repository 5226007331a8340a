/*
 * Shows one character per page of a view pager, with a different character at the current page,
 * and redraws on each page change. SetViewPager moves the PageSelected subscription from any
 * earlier pager to the new one before drawing, so only one pager drives the text.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    /// <summary>
    /// A row of squares under a view pager, one per page, the current one marked; it follows the pager's page.
    /// </summary>
    public class SquarePageIndicator : TextView
    {
        private ViewPager _Pager;

        public SquarePageIndicator(Context context) : base(context)
        {
        }

        public SquarePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetViewPager(ViewPager pager)
        {
            if (_Pager != null)
                _Pager.PageSelected -= Pager_PageSelected;
            _Pager = pager;
            _Pager.PageSelected += Pager_PageSelected;
            UpdateSquares();
        }

        private void Pager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            UpdateSquares();
        }

        private void UpdateSquares()
        {
            // With no pager or no adapter the count is 0 and the text becomes empty. For example,
            // 3 pages with the second current give three characters, the middle one being the
            // current-page mark.
            int count = _Pager?.Adapter?.Count ?? 0;
            var squares = new System.Text.StringBuilder();
            for (int i = 0; i < count; i++)
                squares.Append(i == _Pager.CurrentItem ? '\u25A0' : '\u25A1');
            Text = squares.ToString();
        }
    }
}
