// Stand-in for the Android framework (Android.Content): the device's clipboard. What another app copied
// is what the stand-in host (or a test) puts there with SetText.
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ClipboardManager", DoNotGenerateAcw = true)]
	public class ClipboardManager : Java.Lang.Object
	{
		internal static readonly ClipboardManager Instance = new ClipboardManager ();

		public ClipData PrimaryClip { get; set; }

		/// <summary>Copies text, as a person does in another app.</summary>
		public static void SetText (string text) => Instance.PrimaryClip = text == null ? null : new ClipData (text);
	}

	[Register ("android/content/ClipData", DoNotGenerateAcw = true)]
	public class ClipData : Java.Lang.Object
	{
		readonly Item item;

		public ClipData (string text)
		{
			item = new Item (text);
		}

		public Item GetItemAt (int index) => item;

		[Register ("android/content/ClipData$Item", DoNotGenerateAcw = true)]
		public class Item : Java.Lang.Object
		{
			public Item (string text)
			{
				Text = text;
			}

			public string Text { get; }
		}
	}
}
