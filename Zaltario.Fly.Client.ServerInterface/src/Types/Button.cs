/*
 * Carries a button's layout, text styling and glyph image across the wire as a fixed sequence of
 * fields. The stream has no field names, so Serialize and Deserialize must list the fields in the
 * same order and with the same widths. A new field has to go at the same position in both methods.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
	public class Button : ITcpSerializable
	{
		public long Id;
		public int Order;

		public int Top;
		public int Left;
		public int Width;
		public int Height;
		public string SkinName;
		public int InternalMargin;
		public bool Visible;
		public int Visibility;

		public string Text;
		public ObjectPositionEnum TextPosition;
		public TextAlignmentEnum TextAlignment;
		public int TextOffsetX;
		public int TextOffsetY;
		public string TextFontName;
		public int TextFontSize;
		public int TextFontStyle;
		public int TextFontColor;
		public int TextFontCharset;

		public byte[] Glyph;
		public ObjectPositionEnum GlyphPosition;
		public int GlyphWidth;
		public int GlyphHeight;
		public bool GlyphLockAspectRatio;
		public bool GlyphAntiAliased;
		public bool GlyphStrech;
		public int GlyphOffsetX;
		public int GlyphOffsetY;

		#region ITcpSerializable implementation

		/// <summary>
		/// Each long, int, bool and double takes 8, 4, 1 and 8 bytes, while the strings and Glyph
		/// carry a presence flag plus a length, so the total size varies.
		/// </summary>
		public void Serialize (NetworkWriter writer)
		{
			writer.Write (Id);
			writer.Write (Order);
			writer.Write (Top);
			writer.Write (Left);
			writer.Write (Width);
			writer.Write (Height);
			writer.WriteString (SkinName);
			writer.Write (InternalMargin);
			writer.Write (Visible);
			writer.Write (Visibility);
			writer.WriteString (Text);
			// The enums and TextFontStyle travel as 16-bit shorts, so their values must fit the
			// short range to round-trip.
			writer.Write ((short)TextPosition);
			writer.Write ((short)TextAlignment);
			writer.Write (TextOffsetX);
			writer.Write (TextOffsetY);
			writer.WriteString (TextFontName);
			writer.Write (TextFontSize);
			writer.Write ((short)TextFontStyle);
			writer.Write (TextFontColor);
			writer.Write (TextFontCharset);
			// Glyph goes through the byte-array overload, which writes a flag and then, when Glyph
			// is not null, the length and the raw bytes.
			writer.Write (Glyph);
			writer.Write ((short)GlyphPosition);
			writer.Write (GlyphWidth);
			writer.Write (GlyphHeight);
			writer.Write (GlyphLockAspectRatio);
			writer.Write (GlyphAntiAliased);
			writer.Write (GlyphStrech);
			writer.Write (GlyphOffsetX);
			writer.Write (GlyphOffsetY);
		}

		public void Deserialize (NetworkReader reader)
		{
			Id = reader.ReadLong ();
			Order = reader.ReadInt ();
			Top = reader.ReadInt ();
			Left = reader.ReadInt ();
			Width = reader.ReadInt ();
			Height = reader.ReadInt ();
			SkinName = reader.ReadString ();
			InternalMargin = reader.ReadInt ();
			Visible = reader.ReadBoolean ();
			Visibility = reader.ReadInt ();
			Text = reader.ReadString ();
			// Each short is cast back to the enum it was written from, and the cast does not check
			// that the value is defined.
			TextPosition = (ObjectPositionEnum)reader.ReadShort ();
			TextAlignment = (TextAlignmentEnum)reader.ReadShort ();
			TextOffsetX = reader.ReadInt ();
			TextOffsetY = reader.ReadInt ();
			TextFontName = reader.ReadString ();
			TextFontSize = reader.ReadInt ();
			// TextFontStyle is read as a short and widened back to int.
			TextFontStyle = reader.ReadShort ();
			TextFontColor = reader.ReadInt ();
			TextFontCharset = reader.ReadInt ();
			Glyph = reader.ReadByteArray ();
			GlyphPosition = (ObjectPositionEnum)reader.ReadShort ();
			GlyphWidth = reader.ReadInt ();
			GlyphHeight = reader.ReadInt ();
			GlyphLockAspectRatio = reader.ReadBoolean ();
			GlyphAntiAliased = reader.ReadBoolean ();
			GlyphStrech = reader.ReadBoolean ();
			GlyphOffsetX = reader.ReadInt ();
			GlyphOffsetY = reader.ReadInt ();
		}

		#endregion
	}
}
