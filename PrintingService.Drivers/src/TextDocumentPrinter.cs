/*
 * Runs one attempt at a document. It reads the stored lines-printed count for the command,
 * brackets the operations with StartPrinting and EndPrinting, and sends the operations to the
 * executer in list order. The count is passed with every line. On any exception, the larger of the
 * stored and new counts is written back and the exception rethrown, so a retry can resume.
 */
using System;
using Microsoft.Extensions.Logging;
using PrintingService.Abstractions;
using PrintingService.Drivers.Documents;

namespace PrintingService.Drivers
{
    /// <summary>
    /// Prints a text document through a printer's command executer, one executer call per
    /// operation. StringTextDocumentPrinter is the same walk for plain text.
    /// When an attempt fails, the lines already sent are stored; the next attempt of the same
    /// command prints the failure notice and goes on after those lines.
    /// </summary>
    public class TextDocumentPrinter
    {
        private readonly int _PrinterCommandId;
        private readonly TextDocument _Document;
        private readonly bool _HasCutter;
        private readonly bool _UseDrawerKickOut;
        /// <summary>
        /// When true, PrintDocument returns at once without reading storage or sending anything.
        /// </summary>
        private readonly bool _IgnoreOutput;
        private readonly ITextDocumentCommandExecuter _Executer;
        private readonly IPrintingServiceStorage _PrintingServiceStorage;
        private readonly ILogger _Logger;

        public TextDocumentPrinter(int printerCommandId, TextDocument document, bool hasCutter, bool useDrawerKickOut, bool ignoreOutput,
            ITextDocumentCommandExecuter executer, IPrintingServiceStorage printingServiceStorage, ILoggerFactory loggerFactory)
        {
            _PrinterCommandId = printerCommandId;
            _Document = document;
            _HasCutter = hasCutter;
            _UseDrawerKickOut = useDrawerKickOut;
            _IgnoreOutput = ignoreOutput;
            _Executer = executer;
            _PrintingServiceStorage = printingServiceStorage;
            // Log category shared by every document printer.
            _Logger = loggerFactory.CreateLogger("DOCUMENT-PRINTER");
        }

        public void PrintDocument()
        {
            if (_IgnoreOutput)
                return;

            // A positive value means an earlier attempt of this command failed after printing some
            // lines.
            int skipLinesCount = _PrintingServiceStorage.GetPrinterCommandLinesPrinted(_PrinterCommandId);
            // Built once per document and shared by every line operation, which looks up its
            // format by index.
            var preparer = new TextDocumentLineFormatPreparer(_Document);
            try
            {
                _Executer.StartPrinting();
                if (skipLinesCount > 0)
                {
                    _Logger.LogDebug("Resuming command {0} after {1} lines", _PrinterCommandId, skipLinesCount);
                    // Sent after StartPrinting, so the failure notice comes before any reprinted
                    // content.
                    _Executer.LastPrintFailed();
                }

                foreach (var operation in _Document.Operations)
                    Execute(operation, preparer, skipLinesCount);

                // The kick comes after all operations and before EndPrinting. It is skipped when
                // an operation throws.
                if (_UseDrawerKickOut)
                    _Executer.CashDrawerKickOut();
                _Executer.EndPrinting();
            }
            catch
            {
                // Max keeps progress from shrinking. With 10 stored and a failure after the
                // executer reports 4, 10 stays; if it reports 15, 15 is stored.
                _PrintingServiceStorage.UpdatePrinterCommandLinesPrinted(_PrinterCommandId, Math.Max(skipLinesCount, _Executer.LinesPrinted));
                throw;
            }
        }

        private void Execute(TextDocumentOperation operation, TextDocumentLineFormatPreparer preparer, int skipLinesCount)
        {
            // An operation type without a case here is passed over with no output.
            switch (operation)
            {
                case PrintLineOperation line:
                    var lineFormat = preparer.GetParsedLineFormats(line.FormatIndex);
                    // Null CellValues becomes an empty array. The cells are prepared against the
                    // same parsed format that is printed.
                    _Executer.PrintLine(lineFormat, preparer.PrepareCellValues(line.CellValues ?? new string[0], lineFormat), skipLinesCount);
                    break;
                case PrintDividerOperation divider:
                    _Executer.PrintDivider(divider.DividerChar);
                    break;
                case LineFeedOperation lineFeed:
                    _Executer.LineFeed(lineFeed.LineCount);
                    break;
                case VerticalPaddingOperation padding:
                    _Executer.VerticalPadding(padding.Padding);
                    break;
                case PrintQRCodeOperation qrCode:
                    _Executer.PrintQRCode(qrCode.Text, qrCode.Alignment, qrCode.SizeMm, qrCode.Model, qrCode.CorrectionLevel);
                    break;
                case PrintBarcodeOperation barcode:
                    _Executer.PrintBarcode(barcode.Text, barcode.WidthMm, barcode.HeightMm, barcode.Format);
                    break;
                case PrintRectangleOperation rectangle:
                    _Executer.PrintRectangle(rectangle.WidthMm, rectangle.HeightMm, rectangle.BorderSize);
                    break;
                case CutOperation cut:
                    // On a printer without a cutter, cut operations are dropped instead of sent.
                    if (_HasCutter)
                        _Executer.Cut(cut.Full);
                    break;
                case SelectNormalModeOperation _:
                    _Executer.SelectNormalMode();
                    break;
                case SelectCondensedModeOperation _:
                    _Executer.SelectCondensedMode();
                    break;
                case DelayOperation delay:
                    _Executer.Delay(delay.IntervalMillis);
                    break;
            }
        }
    }
}
