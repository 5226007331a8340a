/*
 * Lays out one record line as rows of cell items. Each cell's text is either wrapped over as many
 * rows as it needs or cut to fit one row, and CalcSpaces turns the leftover width into padding by
 * alignment. All cells share the rows, which are created when a cell first needs them, so the
 * tallest wrapped cell sets the row count. Widths are in columns, where a double-width character
 * counts two.
 */
using System;
using System.Collections.Generic;

namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Line wrapping
    /// </summary>
    public static class TextDocumentLineWrapper
    {
        /// <summary>
        ///     Get cell font width scaling factor based on font style
        /// </summary>
        /// <param name="fontStyle">font style</param>
        /// <param name="doubleWidthSupported">true, if double with is supported</param>
        /// <returns>cell font width scaling factor (integer)</returns>
        private static int GetFontStyleWidth(TextDocumentCellFontStyle fontStyle, bool doubleWidthSupported)
        {
            if (((fontStyle & TextDocumentCellFontStyle.DoubleWidth) == TextDocumentCellFontStyle.DoubleWidth) &&
                doubleWidthSupported)
            {
                return 2;
            }

            return 1;
        }

        /// <summary>
        ///     Calculate spaces
        /// </summary>
        /// <param name="cellFormat">cell format</param>
        /// <param name="doubleWidthSupported">double width supported</param>
        /// <param name="cellWidth">cell width</param>
        /// <param name="contentLength">content length</param>
        /// <param name="leftSpaces">left spaces count</param>
        /// <param name="rightSpaces">right spaces count</param>
        private static void CalcSpaces(TextDocumentCellFormat cellFormat, bool doubleWidthSupported, int cellWidth,
            int contentLength, out int leftSpaces, out int rightSpaces)
        {
            leftSpaces = 0;
            rightSpaces = 0;

            // get cell width coefficient
            var fontCoeff = GetFontStyleWidth(cellFormat.FontStyle, doubleWidthSupported);

            // count the content in columns, the unit of the cell width and of the spaces
            contentLength = contentLength * fontCoeff;

            // calculate spaces
            if (cellFormat.TextAlignment == TextDocumentCellAlignment.Left)
            {
                rightSpaces = cellWidth - contentLength;
            }
            else if (cellFormat.TextAlignment == TextDocumentCellAlignment.Right)
            {
                leftSpaces = cellWidth - contentLength;
            }
            else
            {
                // The odd space goes to the right: a width of 10 with 3 columns of content gives 3
                // spaces left and 4 right.
                leftSpaces = (cellWidth - contentLength) / 2;
                rightSpaces = cellWidth - leftSpaces - contentLength;
            }
        }

        /// <summary>
        ///     Wrap line
        /// </summary>
        /// <param name="lineFormat">line format</param>
        /// <param name="doubleWidthSupported">double width supported</param>
        /// <param name="cellContents">cell contents</param>
        /// <param name="cellWidths">cell widths</param>
        /// <returns><see cref="TextDocumentCellLayoutItem" />s - text lines for individual records</returns>
        public static List<TextDocumentCellLayoutItem[]> WrapLine(TextDocumentLineFormat lineFormat,
            bool doubleWidthSupported, string[] cellContents, int[] cellWidths)
        {
            // Row i holds one item per cell for printed line i of the record.
            var textLines = new List<TextDocumentCellLayoutItem[]>();

            for (int cellIndex = 0; cellIndex < lineFormat.Cells.Count; cellIndex++)
            {
                var cellFormat = lineFormat.Cells[cellIndex];

                var fontStyleWidth = GetFontStyleWidth(cellFormat.FontStyle, doubleWidthSupported);
                var content = cellContents[cellIndex];
                // A missing value becomes empty text, so its length can be read.
                if (content == null)
                {
                    content = "";
                }

                if (cellFormat.WrapText)
                {
                    var start = 0;
                    var lineIndex = 0;
                    // The do-while runs at least once, so an empty wrapped cell still gets one
                    // row.
                    do
                    {
                        string textLine;

                        // The limit is the column width divided by the width factor, rounded down,
                        // so a 9-column double-width cell takes 4 characters per row. end is where
                        // the next row resumes.
                        TextDocumentTextWrapper.WrapString(content, start, cellWidths[cellIndex] / fontStyleWidth,
                            out textLine, out var end);

                        // A row is added only when this cell is the first to reach it. Shorter
                        // cells leave their slots in later rows unset.
                        if (textLines.Count == lineIndex)
                        {
                            textLines.Add(new TextDocumentCellLayoutItem[lineFormat.Cells.Count]);
                        }

                        CalcSpaces(cellFormat, doubleWidthSupported, cellWidths[cellIndex], textLine.Length,
                            out var leftSpaces, out var rightSpaces);

                        textLines[lineIndex][cellIndex] = new TextDocumentCellLayoutItem(textLine, leftSpaces,
                            rightSpaces);

                        lineIndex++;
                        start = end;
                    } while (start != content.Length);
                }
                else
                {
                    // An unwrapped cell sits in the first row, which is created here if no earlier
                    // cell made it.
                    if (textLines.Count == 0)
                    {
                        textLines.Add(new TextDocumentCellLayoutItem[lineFormat.Cells.Count]);
                    }

                    if (content.Length * fontStyleWidth > cellWidths[cellIndex])
                    {
                        // A 7-column double-width cell keeps 3 characters, leaving one column for
                        // padding. Math.Max keeps the length from going negative.
                        content = content.Substring(0, Math.Max(0, cellWidths[cellIndex] / fontStyleWidth));
                    }

                    CalcSpaces(cellFormat, doubleWidthSupported, cellWidths[cellIndex], content.Length,
                        out var leftSpaces,
                        out var rightSpaces);

                    textLines[0][cellIndex] = new TextDocumentCellLayoutItem(content, leftSpaces, rightSpaces);
                }
            }

            // Each slot that reports IsEmpty gets a left gap equal to its cell's full width.
            foreach (var textLine in textLines)
            {
                for (var cellIndex = 0; cellIndex < textLine.Length; cellIndex++)
                {
                    if (textLine[cellIndex].IsEmpty())
                    {
                        textLine[cellIndex].LeftSpaces = cellWidths[cellIndex];
                    }
                }
            }

            return textLines;
        }
    }
}
