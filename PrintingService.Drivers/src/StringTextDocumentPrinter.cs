/*
 * Turns a text document's operations into plain text lines, one string per printed line, for a
 * fixed line width and left indent. PrintDocument is an iterator, so lines are produced only as
 * the caller enumerates. Each operation type is handed to a helper, and the helpers that draw text
 * build it in the shared StringBuilder before DumpStringBuffer returns and empties it. Operation
 * types not listed in PrintDocument are skipped without output.
 */
using PrintingService.Abstractions;
using PrintingService.Drivers.Documents;
using System;
using System.Collections.Generic;
using System.Text;

namespace PrintingService.Drivers
{
    /// <summary>
    /// Transofrm a document into strings to be printed in any console (dot-matrix, inkjet, etc)
    /// </summary>
    public class StringTextDocumentPrinter
    {
        public StringTextDocumentPrinter(int lineWidth, int indent = 0)
        {
            _Sb = new StringBuilder();
            _LineWidth = lineWidth;
            _Indent = indent;
        }

        private readonly StringBuilder _Sb;
        private readonly int _LineWidth;
        private readonly int _Indent;
        private TextDocumentLineFormatPreparer _TextFormatPreparer;

        public IEnumerable<string> PrintDocument(TextDocument textDocument)
        {
            // Clearing first drops text left by an enumeration abandoned midway; the builder is
            // shared, so only one enumeration of this instance should run at a time.
            _Sb.Clear();

            // A fresh preparer for each document supplies every line's parsed format and the cell
            // values prepared for it.
            _TextFormatPreparer = new TextDocumentLineFormatPreparer(textDocument);

            foreach (var operation in textDocument.Operations)
            {
                if (operation is PrintLineOperation)
                {
                    var lineFormat = _TextFormatPreparer.GetParsedLineFormats(((PrintLineOperation)operation).FormatIndex);

                    var cellContents = _TextFormatPreparer.PrepareCellValues(((PrintLineOperation)operation).CellValues, lineFormat);

                    foreach (var line in PrintLine(lineFormat, cellContents))
                    {
                        yield return line;
                    }
                }
                else if (operation is PrintDividerOperation)
                {
                    foreach (var line in PrintDivider(((PrintDividerOperation)operation).DividerChar))
                    {
                        yield return line;
                    }
                }
                else if (operation is LineFeedOperation)
                {
                    foreach (var line in LineFeed(((LineFeedOperation)operation).LineCount))
                    {
                        yield return line;
                    }
                }
                else if (operation is VerticalPaddingOperation)
                {
                    foreach (var line in VerticalPadding(((VerticalPaddingOperation)operation).Padding))
                    {
                        yield return line;
                    }
                }
            }
        }
        private IEnumerable<string> PrintLine(TextDocumentLineFormat lineFormat, string[] cellContents)
        {
            // Widths are computed for _LineWidth without the indent, which PrintIndent adds in
            // front of each row.
            var cellWidths = TextDocumentCellWidthsCalculator.CalcCellWidths(lineFormat, cellContents, _LineWidth, false);

            var wrappedLines = TextDocumentLineWrapper.WrapLine(lineFormat, false, cellContents, cellWidths);

            for (int iLine = 0; iLine < wrappedLines.Count; iLine++)
            {
                // Every wrapped row is indented, so continuation rows line up under the first.
                PrintIndent();

                for (int iCell = 0; iCell < lineFormat.Cells.Count; iCell++)
                {
                    char paddingChar = lineFormat.Cells[iCell].CharForFillingCellTrailingSpaces;

                    // Only the first wrapped row uses the cell's fill character; continuation rows
                    // pad with spaces.
                    if (iLine > 0)
                    {
                        paddingChar = ' ';
                    }

                    var content = wrappedLines[iLine][iCell].Content;
                    // A null Content, as in a default layout item, prints nothing, but its padding
                    // still applies.
                    if (content == null)
                    {
                        content = "";
                    }

                    if (wrappedLines[iLine][iCell].LeftSpaces > 0)
                    {
                        _Sb.Append(new string(paddingChar, wrappedLines[iLine][iCell].LeftSpaces));
                    }

                    _Sb.Append(content);

                    if (wrappedLines[iLine][iCell].RightSpaces > 0)
                    {
                        _Sb.Append(new string(paddingChar, wrappedLines[iLine][iCell].RightSpaces));
                    }
                }

                yield return DumpStringBuffer();
            }
        }
        private string DumpStringBuffer()
        {
            var result = _Sb.ToString();
            _Sb.Clear();
            return result;
        }
        private void PrintIndent()
        {
            if(_Indent > 0)
            {
                _Sb.Append(new string(' ', _Indent));
            }
        }
        private IEnumerable<string> PrintDivider(char dividerChar)
        {
            PrintIndent();
            // The divider spans the full line width after the indent, so its string is _Indent +
            // _LineWidth characters long.
            _Sb.Append(new string(dividerChar, _LineWidth));
            yield return DumpStringBuffer();
        }
        private IEnumerable<string> LineFeed(int lineCount)
        {
            // Blank lines are yielded directly and never touch the builder or the indent.
            for (int i = 0; i < lineCount; i++)
            {
                yield return "";
            }
        }
        private IEnumerable<string> VerticalPadding(int padding)
        {
            // Converts padding to blank lines at one per three units, rounded down, with at least
            // one: padding 7 gives 2 lines, while padding 0 or 2 gives 1.
            return LineFeed(Math.Max(1, padding / 3));
        }
    }
}
