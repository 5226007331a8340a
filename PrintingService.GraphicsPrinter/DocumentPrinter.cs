using System;
using System.Collections.Generic;
using System.Linq;

namespace PrintingService.GraphicsPrinter
{
    /// <summary>
    /// A page being laid out: lines of text runs, blank boxes and images, left to right.
    /// </summary>
    public class PrintDocument
    {
        internal abstract class Item
        {
        }

        internal class TextItem : Item
        {
            public string Text;
            public TextStyle Style;
            public int WidthMultiplier;
            public int HeightMultiplier;
        }

        internal class PaddingItem : Item
        {
            public int Width;
            public int Height;
        }

        internal class ImageItem : Item
        {
            public BitMatrix Image;
        }

        private List<Item> _CurrentLine = new List<Item>();

        internal List<List<Item>> Lines { get; } = new List<List<Item>>();

        /// <summary>
        /// Completed lines plus the line being written, if it holds anything.
        /// </summary>
        public int LineCount => Lines.Count + (_CurrentLine.Count > 0 ? 1 : 0);

        public void PrintText(string text, TextStyle style, int widthMultiplier, int heightMultiplier)
        {
            _CurrentLine.Add(new TextItem { Text = text, Style = style, WidthMultiplier = widthMultiplier, HeightMultiplier = heightMultiplier });
        }

        public void PrintTextLine(string text)
        {
            PrintTextLine(text, TextStyle.Regular);
        }

        public void PrintTextLine(string text, TextStyle style)
        {
            PrintText(text, style, 1, 1);
            NewLine();
        }

        public void PrintPadding(int width, int height)
        {
            _CurrentLine.Add(new PaddingItem { Width = Math.Max(0, width), Height = Math.Max(0, height) });
        }

        public void PrintImage(BitMatrix image)
        {
            _CurrentLine.Add(new ImageItem { Image = image });
        }

        public void NewLine()
        {
            Lines.Add(_CurrentLine);
            _CurrentLine = new List<Item>();
        }

        internal IEnumerable<List<Item>> AllLines()
        {
            return _CurrentLine.Count > 0 ? Lines.Concat(new[] { _CurrentLine }) : Lines;
        }
    }

    /// <summary>
    /// Renders a PrintDocument into one image of the paper width; each line is as tall as its
    /// tallest item, items are top aligned and cut at the right edge.
    /// </summary>
    public class DocumentPrinter
    {
        private readonly int _Width;
        private readonly FontSet _FontSet;

        public DocumentPrinter(int widthInPixels, FontSet fontSet)
        {
            _Width = widthInPixels;
            _FontSet = fontSet;
        }

        public BitMatrix Print(PrintDocument document)
        {
            var lines = document.AllLines().ToList();
            var heights = lines.Select(line => line.Count == 0 ? 0 : line.Max(ItemHeight)).ToList();
            var result = new BitMatrix(_Width, heights.Sum());
            int y = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                int x = 0;
                foreach (var item in lines[i])
                    x += Draw(item, result, x, y);
                y += heights[i];
            }
            return result;
        }

        private int ItemHeight(PrintDocument.Item item)
        {
            switch (item)
            {
                case PrintDocument.TextItem text:
                    return _FontSet.GetFont(text.Style, out _, out _).CharHeight * text.HeightMultiplier;
                case PrintDocument.PaddingItem padding:
                    return padding.Height;
                case PrintDocument.ImageItem image:
                    return image.Image.Height;
                default:
                    return 0;
            }
        }

        private int Draw(PrintDocument.Item item, BitMatrix target, int x, int y)
        {
            switch (item)
            {
                case PrintDocument.TextItem text:
                    return DrawText(text, target, x, y);
                case PrintDocument.PaddingItem padding:
                    return padding.Width;
                case PrintDocument.ImageItem image:
                    for (int iy = 0; iy < image.Image.Height; iy++)
                        for (int ix = 0; ix < image.Image.Width; ix++)
                            if (image.Image.Get(ix, iy))
                                target.Set(x + ix, y + iy, true);
                    return image.Image.Width;
                default:
                    return 0;
            }
        }

        private int DrawText(PrintDocument.TextItem text, BitMatrix target, int x, int y)
        {
            var font = _FontSet.GetFont(text.Style, out bool drawBold, out bool drawItalic);
            int cellWidth = font.CharWidth * text.WidthMultiplier;
            int height = font.CharHeight * text.HeightMultiplier;
            int width = cellWidth * text.Text.Length;
            var run = new BitMatrix(width, height);
            for (int i = 0; i < text.Text.Length; i++)
                font.DrawChar(text.Text[i], run, i * cellWidth, 0, text.WidthMultiplier, text.HeightMultiplier);

            var style = text.Style;
            for (int ry = 0; ry < height; ry++)
            {
                // Italic leans the upper rows to the right, one pixel for every four rows.
                int shift = drawItalic ? (height - 1 - ry) / 4 : 0;
                for (int rx = width - 1; rx >= 0; rx--)
                {
                    bool dark = run.Get(rx, ry) || (drawBold && rx > 0 && run.Get(rx - 1, ry));
                    if ((style & TextStyle.Underline) != 0 && ry == height - 1)
                        dark = true;
                    if ((style & TextStyle.BorderTop) != 0 && ry == 0
                        || (style & TextStyle.BorderBottom) != 0 && ry == height - 1
                        || (style & TextStyle.BorderLeft) != 0 && rx == 0
                        || (style & TextStyle.BorderRight) != 0 && rx == width - 1)
                        dark = true;
                    if ((style & TextStyle.Inverse) != 0)
                        dark = !dark;
                    if (dark && x + rx + shift < _Width)
                        target.Set(x + rx + shift, y + ry, true);
                }
            }
            return width;
        }
    }
}
