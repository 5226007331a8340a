using System;
using System.Collections.Generic;

namespace PrintingService.GraphicsPrinter
{
    [Flags]
    public enum TextStyle
    {
        Regular = 0,
        Bold = 1,
        Condensed = 2,
        BarCode = 4,
        Italic = 8,
        Underline = 16,
        Inverse = 32,
        BorderLeft = 64,
        BorderRight = 128,
        BorderTop = 256,
        BorderBottom = 512,
        RegularBold = Regular | Bold,
        CondensedBold = Condensed | Bold
    }

    public abstract class Font
    {
        public abstract int CharWidth { get; }
        public abstract int CharHeight { get; }

        /// <summary>
        /// Draws one character with its top left corner at (x, y), each pixel scaled by the
        /// multipliers.
        /// </summary>
        public abstract void DrawChar(char ch, BitMatrix target, int x, int y, int widthMultiplier, int heightMultiplier);
    }

    /// <summary>
    /// A font cut from one image: the glyphs stand side by side in one row of equal cells, in the
    /// order of the characters string. A character not in the string is drawn as '?', or blank.
    /// </summary>
    public class BitmapFont : Font
    {
        private readonly Dictionary<char, int> _Index = new Dictionary<char, int>();
        private readonly BitMatrix _Sheet;

        public BitmapFont(string characters, BitMatrix sheet)
        {
            _Sheet = sheet;
            for (int i = 0; i < characters.Length; i++)
                _Index[characters[i]] = i;
            CharWidth = sheet.Width / characters.Length;
            CharHeight = sheet.Height;
        }

        public override int CharWidth { get; }
        public override int CharHeight { get; }

        public override void DrawChar(char ch, BitMatrix target, int x, int y, int widthMultiplier, int heightMultiplier)
        {
            if (!_Index.TryGetValue(ch, out int index) && (ch == ' ' || !_Index.TryGetValue('?', out index)))
                return;
            int left = index * CharWidth;
            for (int gy = 0; gy < CharHeight; gy++)
                for (int gx = 0; gx < CharWidth; gx++)
                    if (_Sheet.Get(left + gx, gy))
                        for (int dy = 0; dy < heightMultiplier; dy++)
                            for (int dx = 0; dx < widthMultiplier; dx++)
                                target.Set(x + gx * widthMultiplier + dx, y + gy * heightMultiplier + dy, true);
        }
    }

    /// <summary>
    /// Fonts by style. Bold and condensed pick a font of their own; a style with no font of its
    /// own falls back, and the caller is told to draw bold or italic itself.
    /// </summary>
    public class FontSet
    {
        private readonly Dictionary<TextStyle, Font> _Fonts = new Dictionary<TextStyle, Font>();

        public Font this[TextStyle style]
        {
            get { return _Fonts.TryGetValue(style, out var font) ? font : null; }
            set { _Fonts[style] = value; }
        }

        public Font GetFont(TextStyle style, out bool drawBold, out bool drawItalic)
        {
            drawItalic = (style & TextStyle.Italic) != 0;
            drawBold = false;
            var key = style & (TextStyle.Bold | TextStyle.Condensed | TextStyle.BarCode);
            if ((key & TextStyle.BarCode) != 0 && _Fonts.TryGetValue(TextStyle.BarCode, out var barCode))
                return barCode;
            key &= ~TextStyle.BarCode;
            if (_Fonts.TryGetValue(key, out var font))
                return font;
            if ((key & TextStyle.Bold) != 0)
            {
                drawBold = true;
                key &= ~TextStyle.Bold;
                if (_Fonts.TryGetValue(key, out font))
                    return font;
            }
            return this[TextStyle.Regular];
        }
    }
}
