using System;

namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Line format cell width calculator
    /// </summary>
    public class TextDocumentCellWidthsCalculator
    {
        protected TextDocumentCellWidthsCalculator()
        {
        }

        /// <summary>
        ///     Get cell font width scaling factor based on font style
        /// </summary>
        /// <param name="fontStyle">font style</param>
        /// <param name="doubleWidthSupported">double width support</param>
        /// <returns>cell font width scaling factor (integer)</returns>
        private static int GetFontStyleWidth(TextDocumentCellFontStyle fontStyle, bool doubleWidthSupported)
        {
            // Double width doubles the columns a character takes only where the printer
            // supports it, as in the wrapper.
            if ((fontStyle & TextDocumentCellFontStyle.DoubleWidth) == TextDocumentCellFontStyle.DoubleWidth &&
                doubleWidthSupported)
            {
                return 2;
            }

            return 1;
        }

        /// <summary>
        ///     Cell widths
        /// </summary>
        /// <param name="lineFormat">line format</param>
        /// <param name="cellContents">cell contents</param>
        /// <param name="lineWidth">line total width</param>
        /// <param name="doubleWidthSupported">double width support</param>
        /// <returns>Cell widths</returns>
        public static int[] CalcCellWidths(TextDocumentLineFormat lineFormat, string[] cellContents, int lineWidth,
            bool doubleWidthSupported)
        {
            // Counts cells that share the leftover width equally: those with no fixed width and a
            // percentage outside 0..100, such as \p* which is -1.
            int autoWidthCellsCount = 0;

            var isAutoWidthCell = new bool[lineFormat.Cells.Count];

            var restLineWidth = lineWidth;
            var cellWidths = new int[lineFormat.Cells.Count];

            // let's go for width defined constant widths first, and determine number of cells with dynamic width percentuals
            for (var cellIndex = 0; cellIndex < lineFormat.Cells.Count; cellIndex++)
            {
                var cellFormat = lineFormat.Cells[cellIndex];

                // Auto width without wrapping takes exactly the content length times the font
                // factor, e.g. 5 chars double width = 10 columns. Content must not be null here.
                if (cellFormat.AutoWidth && !cellFormat.WrapText)
                {
                    cellWidths[cellIndex] = GetFontStyleWidth(cellFormat.FontStyle, doubleWidthSupported) *
                                            cellContents[cellIndex].Length;

                    restLineWidth = restLineWidth - cellWidths[cellIndex];
                }
                else if (cellFormat.MinWidth == cellFormat.MaxWidth && cellFormat.MinWidth > 0)
                {
                    cellWidths[cellIndex] = cellFormat.MinWidth;
                    restLineWidth = restLineWidth - cellWidths[cellIndex];
                }
                else if ((cellFormat.PercentualWidth >= 0) && (cellFormat.PercentualWidth <= 100))
                {
                    // Percentages are of the full line width, not of what is left, e.g. 25% of 42
                    // = 10.5, which rounds to 10 under banker's rounding.
                    cellWidths[cellIndex] = (int)Math.Round(lineWidth * cellFormat.PercentualWidth / 100.0);

                    if (cellFormat.MinWidth > 0)
                    {
                        cellWidths[cellIndex] = Math.Max(cellFormat.MinWidth, cellWidths[cellIndex]);
                    }

                    if (cellFormat.MaxWidth > 0)
                    {
                        cellWidths[cellIndex] = Math.Min(cellFormat.MaxWidth, cellWidths[cellIndex]);
                    }

                    restLineWidth = restLineWidth - cellWidths[cellIndex];
                }
                else
                {
                    isAutoWidthCell[cellIndex] = true;
                    autoWidthCellsCount++;
                }
            }

            // If fixed cells already use the whole line, dynamic cells stay at width 0.
            if ((restLineWidth > 0) && (autoWidthCellsCount > 0))
            {
                // Integer division; the remainder goes to one cell below, e.g. 10 over 3 cells
                // gives 3, 3, 3 plus 1.
                var cellWidth = restLineWidth / autoWidthCellsCount;
                var lastDynamicWidthCellIndex = 0;

                for (var cellIndex = 0; cellIndex < lineFormat.Cells.Count; cellIndex++)
                {
                    if (isAutoWidthCell[cellIndex])
                    {
                        lastDynamicWidthCellIndex = cellIndex;
                        cellWidths[cellIndex] = cellWidth;
                        restLineWidth = restLineWidth - cellWidths[cellIndex];
                    }
                }

                // Adds the division remainder so the dynamic cells fill the line exactly.
                cellWidths[lastDynamicWidthCellIndex] = cellWidths[lastDynamicWidthCellIndex] + restLineWidth;
            }

            return cellWidths;
        }
    }
}
