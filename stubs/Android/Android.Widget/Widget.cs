// Stand-in for the Android framework (Android.Widget): the types the project names; later parts add what they call.
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
	}
}
