// Stand-in for the Android framework (Android.Graphics): colours and drawables as values; nothing is drawn.
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		public Color (int argb)
		{
			Argb = argb;
		}

		public int Argb { get; }
		public byte A => (byte) (Argb >> 24);
		public byte R => (byte) (Argb >> 16);
		public byte G => (byte) (Argb >> 8);
		public byte B => (byte) Argb;
	}
}

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
	}
}
