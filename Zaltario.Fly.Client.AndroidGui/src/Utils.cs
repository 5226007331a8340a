/*
 * Converts dp to pixels for a view's display, rounding to the nearest pixel: 3 dp at density 1.5
 * gives 5.
 */
using Android.Content;
using Android.Views;

namespace Zaltario.Fly.Client.AndroidGui
{
    public class Utils
    {
        public static int DpToPx(View v, int dp)
        {
            var l = v.Resources.DisplayMetrics;
            float d = l.Density;

            return (int)(dp * d + 0.5f);
        }
    }
}
