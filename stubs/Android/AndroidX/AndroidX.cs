// Stand-in for AndroidX (Xamarin.AndroidX.AppCompat, .Fragment): the activity classes that
// MobileFramework.AndroidGUI's activities derive from; the other AndroidX types come with their callers.
using Android.App;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Activity
	{
	}
}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
	}
}
