/*
 * Holds the ordered cell formats of one line. The parser appends one cell per braced group, and
 * the width calculator and wrapper match cells to values and widths by position.
 */
using System.Collections.Generic;

namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Line format
    /// </summary>
    public class TextDocumentLineFormat
    {
        private List<TextDocumentCellFormat> _Cells = new List<TextDocumentCellFormat>();

        private List<TextDocumentLineFormatEnvironmentCondition> _EnvironmentConditions =
            new List<TextDocumentLineFormatEnvironmentCondition>();

        /// <summary>
        ///     Cells
        /// </summary>
        public List<TextDocumentCellFormat> Cells => _Cells;
    }
}
