using PrintingService.Abstractions;

namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Preparer - provide parsing of line formats, if necessary
    /// </summary>
    internal class TextDocumentLineFormatPreparer
    {
        private TextDocumentLineFormat[] _CachedParsedLineFormats;
        private TextDocument _TextDocument;

        public TextDocumentLineFormatPreparer(TextDocument textDocument)
        {
            _TextDocument = textDocument;
            // One cache slot per format; the number of formats is read only here, so formats added
            // later are out of range.
            _CachedParsedLineFormats = new TextDocumentLineFormat[_TextDocument.LineFormats.Count];
        }

        /// <summary>
        ///     Get parsed line formats - helper method for faster parsing, because parsed line formats are cached
        /// </summary>
        /// <returns>parsed line formats</returns>
        /// <param name="formatIndex">line format index</param>
        public TextDocumentLineFormat GetParsedLineFormats(int formatIndex)
        {
            var lineFormat = _CachedParsedLineFormats[formatIndex];

            if (lineFormat == null)
            {
                // Parsed lazily and only once per index. A null result, from an empty format, is
                // parsed again on each call.
                lineFormat = new TextDocumentLineFormatParser().Parse(_TextDocument.LineFormats[formatIndex]);
                _CachedParsedLineFormats[formatIndex] = lineFormat;
            }

            return lineFormat;
        }

        /// <summary>
        ///     Prepare cell values - e.g. provide default content for cell, when no value is provided in the text document
        ///     record
        /// </summary>
        /// <param name="values">list of given values provided in the text document record</param>
        /// <param name="lineFormat">line format</param>
        /// <returns>list of line cell values</returns>
        public string[] PrepareCellValues(string[] values, TextDocumentLineFormat lineFormat)
        {
            var cellValues = new string[lineFormat.Cells.Count];

            for (var cellIndex = 0; cellIndex < lineFormat.Cells.Count; cellIndex++)
            {
                // Missing or null values fall back to the cell default, which itself may be null;
                // the wrapper then treats it as empty.
                if ((cellIndex < values.Length) && (values[cellIndex] != null))
                {
                    cellValues[cellIndex] = values[cellIndex];
                }
                else
                {
                    cellValues[cellIndex] = lineFormat.Cells[cellIndex].DefaultContent;
                }
            }

            return cellValues;
        }
    }
}
