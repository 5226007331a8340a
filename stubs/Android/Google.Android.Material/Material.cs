// Stand-in for Material Components (Xamarin.Google.Android.Material): the floating action button, a
// button like any other here.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.FloatingActionButton
{
	[Register ("com/google/android/material/floatingactionbutton/FloatingActionButton", DoNotGenerateAcw = true)]
	public class FloatingActionButton : ImageButton
	{
		public FloatingActionButton (Context context) : base (context) {}
		public FloatingActionButton (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}
}
