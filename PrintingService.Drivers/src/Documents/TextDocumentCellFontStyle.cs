using System;

namespace PrintingService.Drivers.Documents
{
    /// <summary>
    /// Cell style flags set by a line format's \s (font) and \B (border) definitions.
    /// </summary>
    [Flags]
    public enum TextDocumentCellFontStyle
    {
        Regular = 0,
        Bold = 1,
        Underline = 2,
        SmallFont = 4,
        Italic = 8,
        DoubleWidth = 16,
        DoubleHeight = 32,
        Inverse = 64,
        FillCell = 128,
        BorderLeft = 256,
        BorderRight = 512,
        BorderTop = 1024,
        BorderBottom = 2048
    }

    public enum TextDocumentCellAlignment
    {
        Left,
        Center,
        Right
    }

    public static class TextDocumentTextWrapper
    {
        /// <summary>
        /// Takes the next line of at most width characters from content, starting at start:
        /// breaks after the last space that fits, or inside a word longer than the width. Spaces
        /// at the break are skipped, and end always moves past start while text is left.
        /// </summary>
        public static void WrapString(string content, int start, int width, out string line, out int end)
        {
            width = Math.Max(1, width);
            if (content.Length - start <= width)
            {
                line = content.Substring(start);
                end = content.Length;
                return;
            }

            int breakAt = content.LastIndexOf(' ', start + width, width + 1);
            if (breakAt <= start)
            {
                line = content.Substring(start, width);
                end = start + width;
            }
            else
            {
                line = content.Substring(start, breakAt - start).TrimEnd(' ');
                end = breakAt;
            }

            while (end < content.Length && content[end] == ' ')
                end++;
        }
    }
}
