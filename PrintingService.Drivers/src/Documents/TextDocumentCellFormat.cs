/*
 * Holds the layout options of one table cell as settable properties with no logic of their own;
 * the width and code-page fields start at -1, the fill character at a space and DefaultContent at
 * an empty string instead of zero or null.
 */
namespace PrintingService.Drivers.Documents
{
    public class TextDocumentCellFormat
    {
        public int PercentualWidth { get; set; } = -1;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool RepeatContents { get; set; }
        public char CharForFillingCellTrailingSpaces { get; set; } = ' ';
        public bool WrapText { get; set; }
        public TextDocumentCellAlignment TextAlignment { get; set; }
        public TextDocumentCellFontStyle FontStyle { get; set; }
        public bool AutoWidth { get; set; }
        public string DefaultContent { get; set; } = "";
        public int CodePageOverridePage { get; set; } = -1;
        public int CodePageOverrideNo { get; set; } = -1;
    }
}
