// Stand-in for the Android framework (Android.Views): the types the project names; later parts add what they call.
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
	}
}
