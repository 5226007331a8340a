// Stand-in for the Android framework (Android.Graphics): colours and drawables as values; nothing is drawn.
using System;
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

namespace Android.Graphics
{
	[Flags]
	public enum PaintFlags
	{
		StrikeThruText = 16,
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
	}

	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public class Typeface : Java.Lang.Object
	{
		Typeface (string family, TypefaceStyle style)
		{
			Family = family;
			Style = style;
		}

		public string Family { get; }
		public TypefaceStyle Style { get; }

		public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface (family?.Family, style);

		/// <summary>A font from the app's assets; the file must be there.</summary>
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path)
		{
			using (mgr.Open (path))
				return new Typeface (path, TypefaceStyle.Normal);
		}
	}

	/// <summary>A transform, kept as its scale and rotation.</summary>
	[Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
	public class Matrix : Java.Lang.Object
	{
		public float ScaleX { get; private set; } = 1;
		public float ScaleY { get; private set; } = 1;
		public float Degrees { get; private set; }

		public void SetScale (float sx, float sy)
		{
			ScaleX = sx;
			ScaleY = sy;
		}

		public void SetRotate (float degrees) => Degrees = degrees;
		public void SetRotate (float degrees, float px, float py) => Degrees = degrees;
	}

	/// <summary>A picture's size; its pixels are not read.</summary>
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		internal Bitmap (int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }
		public int Height { get; }

		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			// The size swaps only for a quarter turn, and the matrix's scale, the source pixels, x
			// and y are ignored with no bounds check, unlike Android, whose result follows the
			// whole transform.
			bool turned = m != null && Math.Abs (m.Degrees % 180) == 90;
			return new Bitmap (turned ? height : width, turned ? width : height);
		}
	}

	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public class BitmapFactory : Java.Lang.Object
	{
		/// <summary>Reads a PNG's size from its header; null for what is not a picture.</summary>
		public static Bitmap DecodeStream (System.IO.Stream stream)
		{
			var header = new byte [24];
			// Only PNG is recognised here, unlike Android, which also decodes JPEG, GIF and WebP.
			if (stream == null || stream.Read (header, 0, 24) < 24 || header [1] != 'P' || header [2] != 'N' || header [3] != 'G')
				return null;
			int width = header [16] << 24 | header [17] << 16 | header [18] << 8 | header [19];
			int height = header [20] << 24 | header [21] << 16 | header [22] << 8 | header [23];
			return new Bitmap (width, height);
		}
	}
}

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
	}
}
