// Stand-in for AndroidX (Xamarin.AndroidX.AppCompat, .Fragment): the activity classes that
// MobileFramework.AndroidGUI's activities derive from, and fragments (run as Android.StandIn.Fragments
// says); the other AndroidX types come with their callers.
using Android.App;
using Android.Runtime;
using Android.StandIn;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Activity
	{
		FragmentManager supportFragmentManager;

		public FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager (this);
	}

	[Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : HostedFragmentManager
	{
		internal FragmentManager (Activity activity) : base (activity) {}

		public Fragment FindFragmentByTag (string tag) => Find (tag) as Fragment;
	}

	[Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : HostedFragment
	{
		public FragmentManager FragmentManager => Manager as FragmentManager;
	}

	[Register ("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
	public class DialogFragment : HostedDialogFragment
	{
		public const int StyleNormal = 0;
		public const int StyleNoTitle = 1;

		public FragmentManager FragmentManager => Manager as FragmentManager;
		public void SetStyle (int style, int theme) => HostSetStyle (style == StyleNoTitle);
		public void Show (FragmentManager manager, string tag) => HostShow (manager, tag);
	}
}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
	}
}
