/*
 * Renders text document commands into one-bit images in memory and hands them to a subclass
 * through PrintImageOnPrinter. Each drawing command adds to the current PrintDocument chunk;
 * InternalNewLine counts lines and, at the limit, DumpChunkToPrinter renders the chunk with
 * DocumentPrinter, sends it and starts another. Cut, Delay, Eject, the cash drawer and the logo
 * also send the pending chunk first. Bitmap fonts are loaded once from embedded resources into a
 * static table shared by all instances. LinesPrinted and the skip count taken by PrintLine let a
 * job resume after the lines already sent.
 */
using PrintingService.Abstractions;
using PrintingService.Drivers.Documents;
using PrintingService.GraphicsPrinter;
using PrintingService.QRCode;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace PrintingService.Drivers
{
    /// <summary>
    /// Subclasses supply PrintImageOnPrinter to deliver each rendered chunk to the device; the
    /// virtual command methods are where they can add their own handling.
    /// </summary>
    public abstract class GraphicsPrinterCommandExecuter : ITextDocumentCommandExecuter
    {
        /// <summary>
        /// Only Regular and Eco get font sets in the static constructor; Epson falls back to the
        /// Regular set through GetFontSet.
        /// </summary>
        public enum FontSetStyle
        {
            [System.ComponentModel.Description("Regular")]
            Regular = 0,
            [System.ComponentModel.Description("Eco")]
            Eco = 1,
            [System.ComponentModel.Description("Epson")]
            Epson = 2
        }
        /// <summary>
        /// StartChunk creates this document, so StartPrinting must run before any drawing command.
        /// </summary>
        private PrintDocument _Pd;
        private DocumentPrinter _Printer;
        private TextDocumentCellFontStyle _CellFontStyle;
        /// <summary>
        /// A value of zero or less turns off sending by line count, so everything goes out at
        /// EndPrinting or at the next command that sends the chunk.
        /// </summary>
        private int _MaxChunkLines;
        private double _Dpi;
        /// <summary>
        /// Starts at 1 in each chunk, so with _MaxChunkLines 10 a chunk is sent on its ninth new
        /// line.
        /// </summary>
        private int _ChunkLineCount;
        /// <summary>
        /// Text lines of the chunk being laid out; they count as printed once the chunk is sent.
        /// </summary>
        private int _ChunkTextLines;
        private int _WidthInPixels;
        /// <summary>
        /// Counts of blank text lines fed at the start of a job and before a cut or the end of the
        /// job.
        /// </summary>
        private int _LineFeedBefore;
        private int _LineFeedAfter;
        private int? _LineWidth;
        /// <summary>
        /// One generator is shared by every instance.
        /// </summary>
        private static QRCodeGenerator _QrGenerator = new QRCodeGenerator();
        /// <summary>
        /// Set by Cut and never cleared on this instance, so after any cut EndPrinting adds no
        /// trailing feed.
        /// </summary>
        private bool _WasCut;
        /// <summary>
        /// Switches both the character count used for layout and the font chosen through
        /// GetTextStyle.
        /// </summary>
        private bool _CondensedMode;

        private static Dictionary<FontSetStyle, FontSet> FontSets { get; } = new Dictionary<FontSetStyle, FontSet>();
        private int LineWidthRegular { get; }
        private int LineWidthCondensed { get; }

        public int LinesPrinted { get; private set; }
        /// <summary>
        /// Characters per line used for cell layout in PrintLine and for the length of dividers.
        /// </summary>
        protected int LineWidth
        {
            get
            {
                return _CondensedMode ? LineWidthCondensed : LineWidthRegular;
            }
        }
        /// <summary>
        /// Characters per line come from the paper width over the glyph width, for example 576 px /
        /// 12 px = 48; if the font is not a BitmapFont, 48 regular and 64 condensed are used.
        /// Widths are fixed for the life of the object.
        /// </summary>
        public GraphicsPrinterCommandExecuter(int widthInPixels, int chunkLines, double dpi, int lineFeedBefore, int lineFeedAfter, FontSetStyle fontSetStyle = FontSetStyle.Regular)
        {
            _WidthInPixels = widthInPixels;
            var fontSet = GetFontSet(fontSetStyle);
            _Printer = new DocumentPrinter(widthInPixels, fontSet);
            if (fontSet.GetFont(TextStyle.Regular, out var _, out var _) is BitmapFont bf)
                LineWidthRegular = widthInPixels / bf.CharWidth;
            else
                LineWidthRegular = 48;
            if (fontSet.GetFont(TextStyle.Condensed, out var _, out var _) is BitmapFont bfc)
                LineWidthCondensed = widthInPixels / bfc.CharWidth;
            else
                LineWidthCondensed = 64;
            _MaxChunkLines = chunkLines;
            _Dpi = dpi;
            _LineFeedBefore = lineFeedBefore;
            _LineFeedAfter = lineFeedAfter;
        }

        /// <summary>
        /// Any style without an entry gets the Regular set, which the static constructor always
        /// fills.
        /// </summary>
        private static FontSet GetFontSet(FontSetStyle fontSetStyle)
        {
            if (FontSets.TryGetValue(fontSetStyle, out var fontSet))
            {
                return fontSet;
            }
            else
            {
                return FontSets[FontSetStyle.Regular];
            }
        }

        /// <summary>
        /// Truncates toward zero: 80 mm at 203 dpi is 80 / 25.4 * 203 = 639.37, giving 639 pixels.
        /// </summary>
        private int MmToPixels(double mm)
        {
            return (int)(mm / 25.4 * _Dpi);
        }

        /// <summary>
        /// Runs once per process and fills the Regular and Eco sets, each with five TextStyle slots
        /// backed by glyph sheets; both sets share the same barcode sheet, whose character list is
        /// shorter than the text fonts' lists.
        /// </summary>
        static GraphicsPrinterCommandExecuter()
        {
            {
                var bitMatrixRegular = BitMatrix.FromBmpBytes(LoadFromResource("bitmatrix_a1_regular.bmp"));
                var bitMatrixBold = BitMatrix.FromBmpBytes(LoadFromResource("bitmatrix_a1_bold.bmp"));
                var bitMatrixRegularCondensed = BitMatrix.FromBmpBytes(LoadFromResource("eps_condensed_regular.bmp"));
                var bitMatrixBoldCondensed = BitMatrix.FromBmpBytes(LoadFromResource("eps_condensed_bold.bmp"));
                var bitMatrixBarc = BitMatrix.FromBmpBytes(LoadFromResource("Ams100ka.bmp"));

                FontSet fontSet = new FontSet();
                fontSet[TextStyle.Regular] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixRegular);
                fontSet[TextStyle.RegularBold] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixBold);
                fontSet[TextStyle.Condensed] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixRegularCondensed);
                fontSet[TextStyle.CondensedBold] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixBoldCondensed);
                fontSet[TextStyle.BarCode] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─═×", bitMatrixBarc);
                FontSets[FontSetStyle.Regular] = fontSet;
            }
            {
                var bitMatrixRegular = BitMatrix.FromBmpBytes(LoadFromResource("bitmatrix_eco_ex_regular.bmp"));
                var bitMatrixBold = BitMatrix.FromBmpBytes(LoadFromResource("bitmatrix_eco_ex_bold.bmp"));
                var bitMatrixRegularCondensed = BitMatrix.FromBmpBytes(LoadFromResource("eps_condensed_eco_ex_regular.bmp"));
                var bitMatrixBoldCondensed = BitMatrix.FromBmpBytes(LoadFromResource("eps_condensed_eco_ex_bold.bmp"));
                var bitMatrixBarc = BitMatrix.FromBmpBytes(LoadFromResource("Ams100ka.bmp"));

                FontSet fontSet = new FontSet();
                fontSet[TextStyle.Regular] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixRegular);
                fontSet[TextStyle.RegularBold] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixBold);
                fontSet[TextStyle.Condensed] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixRegularCondensed);
                fontSet[TextStyle.CondensedBold] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□", bitMatrixBoldCondensed);
                fontSet[TextStyle.BarCode] = new BitmapFont("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─═×", bitMatrixBarc);
                FontSets[FontSetStyle.Eco] = fontSet;
            }
        }

        /// <summary>
        /// Looks the name up in the assembly that defines BitMatrix under the
        /// PrintingService.GraphicsPrinter.Resources prefix, so each sheet named above must be
        /// embedded there.
        /// </summary>
        private static byte[] LoadFromResource(string resourceName)
        {
            byte[] bitmapBuffer;
            using (var stream = typeof(BitMatrix).GetTypeInfo().Assembly.GetManifestResourceStream($"PrintingService.GraphicsPrinter.Resources.{resourceName}"))
            {
                bitmapBuffer = new byte[stream.Length];
                stream.Read(bitmapBuffer, 0, bitmapBuffer.Length);
            }
            return bitmapBuffer;
        }

        public abstract void PrintImageOnPrinter(BitMatrix image);

        /// <summary>
        /// Combines the condensed flag with the current cell style into TextStyle flags; double
        /// width and height are not flags here but go through GetMultipliers.
        /// </summary>
        private TextStyle GetTextStyle()
        {
            TextStyle result = TextStyle.Regular;
            if (_CondensedMode)
                result |= TextStyle.Condensed;

            if (CellStyleIs(TextDocumentCellFontStyle.Bold))
                result |= TextStyle.Bold;
            if (CellStyleIs(TextDocumentCellFontStyle.Italic))
                result |= TextStyle.Italic;
            if (CellStyleIs(TextDocumentCellFontStyle.Underline))
                result |= TextStyle.Underline;
            if (CellStyleIs(TextDocumentCellFontStyle.Inverse))
                result |= TextStyle.Inverse;
            if (CellStyleIs(TextDocumentCellFontStyle.BorderLeft))
                result |= TextStyle.BorderLeft;
            if (CellStyleIs(TextDocumentCellFontStyle.BorderRight))
                result |= TextStyle.BorderRight;
            if (CellStyleIs(TextDocumentCellFontStyle.BorderTop))
                result |= TextStyle.BorderTop;
            if (CellStyleIs(TextDocumentCellFontStyle.BorderBottom))
                result |= TextStyle.BorderBottom;
            return result;
        }

        /// <summary>
        /// Scale factors are 1 or 2 in each direction, taken from the DoubleWidth and DoubleHeight
        /// cell flags.
        /// </summary>
        private (int width, int height) GetMultipliers()
        {
            int width = 1, height = 1;
            if (CellStyleIs(TextDocumentCellFontStyle.DoubleWidth))
                width = 2;
            if (CellStyleIs(TextDocumentCellFontStyle.DoubleHeight))
                height = 2;
            return (width, height);
        }
        /// <summary>
        /// True only when every bit of style is set, so a combined style needs all of its parts.
        /// </summary>
        private bool CellStyleIs(TextDocumentCellFontStyle style)
        {
            return (_CellFontStyle & style) == style;
        }

        #region CommandExecutor implementation
        /// <summary>
        /// Must run before any other command, as it creates the first chunk that later commands
        /// draw into.
        /// </summary>
        public virtual void StartPrinting()
        {
            StartChunk();
            LineFeed(_LineFeedBefore);
        }

        /// <summary>
        /// Each chunk gets a fresh document; its line and text counters start over.
        /// </summary>
        private void StartChunk()
        {
            _Pd = new PrintDocument();
            _ChunkLineCount = 1;
            _ChunkTextLines = 0;
        }

        /// <summary>
        /// Sends whatever is left, even if no lines reached the chunk limit.
        /// </summary>
        public virtual void EndPrinting()
        {
            //This requires a cut to be sent after the 'Virtual' Paper Print.
            if (!_WasCut)
            {
                LineFeed(_LineFeedAfter);
            }
            DumpChunkToPrinter();
        }

        /// <summary>
        /// The chunk's text lines count as printed only once it has been sent, so a chunk that
        /// fails is printed again when the job resumes.
        /// </summary>
        private void DumpChunkToPrinter()
        {
            var bitmatrix = _Printer.Print(_Pd);
            // A chunk with nothing drawn yields an empty matrix and is not sent, but its line
            // count is still added.
            if (bitmatrix.Height > 0 && bitmatrix.Width > 0)
            {
                PrintImageOnPrinter(bitmatrix);
            }
            // Lines become printed only here, after the image has gone to the subclass.
            LinesPrinted += _ChunkTextLines;

            StartChunk();
        }

        public virtual void SelectCondensedMode()
        {
            _CondensedMode = true;
        }

        public virtual void SelectNormalMode()
        {
            _CondensedMode = false;
        }

        /// <summary>
        /// LinesPrinted counts the wrapped lines skipped and those whose chunk has been sent, so
        /// lines whose running index is below skipLinesCount are dropped; this lets a print resume
        /// after the lines already out.
        /// </summary>
        public virtual void PrintLine(TextDocumentLineFormat lineFormat, string[] cellValues, int skipLinesCount)
        {
            PrintingService.Utils.Stopwatches.Start("GraphicsPrinterCommandExecuter.PrintLine");
            // Widths are computed against the current LineWidth, so condensed mode changes where
            // cells wrap.
            int[] cellWidths = TextDocumentCellWidthsCalculator.CalcCellWidths(lineFormat, cellValues, LineWidth, true);
            // One logical line can become several display lines, each holding one layout item per
            // cell.
            List<TextDocumentCellLayoutItem[]> lines = TextDocumentLineWrapper.WrapLine(lineFormat, true, cellValues, cellWidths);

            for (int line = 0; line < lines.Count; ++line)
            {
                // With skipLinesCount 3, LinesPrinted 0 and five wrapped lines, the first three
                // only raise LinesPrinted to 3 and the last two are drawn. LinesPrinted does not
                // rise for drawn lines until their chunk is sent.
                if (LinesPrinted >= skipLinesCount)
                {
                    for (int cellIndex = 0; cellIndex < lineFormat.Cells.Count; ++cellIndex)
                    {
                        var cellFormat = lineFormat.Cells[cellIndex];
                        char filler = cellFormat.CharForFillingCellTrailingSpaces;
                        // if cell contents are wrapped on multiple lines and if color filling is enabled, do not use fill characters on wrapped lines.
                        // This prevents printing of colored blocks of spaces on the second and the subsequent lines.
                        if (line > 0) filler = ' ';
                        // A cell with no content on this display line draws as an empty string.
                        var cellText = lines[line][cellIndex].Content ?? "";
                        if (lines[line][cellIndex].LeftSpaces > 0)
                        {
                            // Padding keeps the cell look but drops fill and borders, so borders
                            // wrap only the text and fill does not shade the padding; it drops
                            // double width too, as the wrapper counts the spaces in columns.
                            _CellFontStyle = (cellFormat.FontStyle & ~TextDocumentCellFontStyle.FillCell & ~TextDocumentCellFontStyle.DoubleWidth) & ~(TextDocumentCellFontStyle.BorderBottom | TextDocumentCellFontStyle.BorderTop | TextDocumentCellFontStyle.BorderLeft | TextDocumentCellFontStyle.BorderRight);
                            WriteText(new string(filler, lines[line][cellIndex].LeftSpaces));
                        }
                        // The text itself takes the full cell style, fill and borders included.
                        _CellFontStyle = cellFormat.FontStyle;
                        WriteText(cellText);
                        if (lines[line][cellIndex].RightSpaces > 0)
                        {
                            _CellFontStyle = (cellFormat.FontStyle & ~TextDocumentCellFontStyle.FillCell & ~TextDocumentCellFontStyle.DoubleWidth) & ~(TextDocumentCellFontStyle.BorderBottom | TextDocumentCellFontStyle.BorderTop | TextDocumentCellFontStyle.BorderLeft | TextDocumentCellFontStyle.BorderRight);
                            WriteText(new string(filler, lines[line][cellIndex].RightSpaces));
                        }
                    }
                    // Resets the style so later feeds and text outside cells, which read
                    // _CellFontStyle through GetTextStyle, do not inherit this cell's look.
                    _CellFontStyle = TextDocumentCellFontStyle.Regular;
                    _ChunkTextLines++;
                    InternalNewLine();
                }
                else
                {
                    // Skipped lines count at once, as they were already sent by an earlier run.
                    LinesPrinted++;
                }
            }
            PrintingService.Utils.Stopwatches.Stop("GraphicsPrinterCommandExecuter.PrintLine");
        }

        private string[] ApplySubstitutions(TextDocumentLineFormat lineFormat, string[] cellValues)
        {
            return cellValues;
        }

        private void WriteText(string text)
        {
            var (width, height) = GetMultipliers();
            _Pd.PrintText(text, GetTextStyle(), width, height);
        }

        /// <summary>
        /// A size within one pixel of the paper width is snapped to the full width, so 575 px on
        /// 576 px paper becomes 576. The square image is then printed as a pixel array.
        /// </summary>
        public virtual void PrintBytesQRCode(byte[] bytes, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel)
        {
            int sizePx = MmToPixels(sizeMm);
            if (Math.Abs(sizePx - _WidthInPixels) < 2)
            {
                sizePx = _WidthInPixels;
            }
            var image = _QrGenerator.CreateEx(bytes, sizePx);
            PrintImage(sizePx, sizePx, image, alignment);
        }

        public virtual void PrintQRCode(string text, ContentAlignment alignment, int size, QRCodeModel model, QRCodeCorrectionLevel correctionLevel)
        {
            // The text goes into the QR code as UTF-8, as the ESC/POS printers get it.
            PrintBytesQRCode(Encoding.UTF8.GetBytes(text), alignment, size, model, correctionLevel);
        }

        /// <summary>
        /// Fills the line with LineWidth copies of the character; it writes a text line directly
        /// and does not advance the chunk line count.
        /// </summary>
        public void PrintDivider(char dividerChar)
        {
            _Pd.PrintTextLine(new string(dividerChar, LineWidth));
        }

        /// <summary>
        /// Converts a raw pixel array of the given size to a bit matrix before placing it.
        /// </summary>
        public void PrintImage(int width, int height, byte[] bytes, ContentAlignment alignment)
        {
            PrintingService.Utils.Stopwatches.Start("PrintImage");
            PrintingService.Utils.Stopwatches.Start("PrintImage_ByteArrayToBitMatrix");
            var image = BitMatrixByteArrayConverter.ByteArrayToBitMatrix(width, height, bytes);
            PrintingService.Utils.Stopwatches.Stop("PrintImage_ByteArrayToBitMatrix");
            PrintImage(image, alignment);
            PrintingService.Utils.Stopwatches.Stop("PrintImage");
        }

        /// <summary>
        /// Centre adds half the spare width as left padding, for example (576 - 200) / 2 = 188
        /// pixels; Right adds all of it, 376; Left adds none.
        /// </summary>
        public void PrintImage(BitMatrix image, ContentAlignment alignment)
        {
            PrintingService.Utils.Stopwatches.Start("PrintImageBitMatrix");
            if (alignment == ContentAlignment.Center)
            {
                _Pd.PrintPadding((_WidthInPixels - image.Width) / 2, 1);
            }
            else if (alignment == ContentAlignment.Right)
            {
                _Pd.PrintPadding(_WidthInPixels - image.Width, 1);
            }
            _Pd.PrintImage(image);
            // The image takes one chunk line, so a run of images can also trigger sending.
            InternalNewLine();
            PrintingService.Utils.Stopwatches.Stop("PrintImageBitMatrix");
        }

        /// <summary>
        /// Decodes BMP file bytes into a bit matrix, then places it as above.
        /// </summary>
        public void PrintImage(byte[] image, ContentAlignment alignment)
        {
            PrintingService.Utils.Stopwatches.Start("PrintBitmapImage");
            var bitmatrix = BitMatrix.FromBmpBytes(image);
            PrintImage(bitmatrix, alignment);
            PrintingService.Utils.Stopwatches.Stop("PrintBitmapImage");
        }

        /// <summary>
        /// Each blank line uses the current text style and goes straight to the document, so feeds
        /// do not count toward the chunk limit.
        /// </summary>
        public void LineFeed(int lineCount)
        {
            for (int i = 0; i < lineCount; i++)
                _Pd.PrintTextLine(" ", GetTextStyle());
        }

        /// <summary>
        /// The chunk is sent once the count reaches _MaxChunkLines, and DumpChunkToPrinter starts
        /// the next one.
        /// </summary>
        private void InternalNewLine()
        {
            _Pd.NewLine();
            _ChunkLineCount++;
            if (_MaxChunkLines > 0 && _ChunkLineCount >= _MaxChunkLines)
            {
                _ChunkLineCount = 0;
                DumpChunkToPrinter();
                StartChunk();
            }
        }

        public virtual void LastPrintFailed()
        {
        }

        public virtual void PrintLogo(int index, ContentAlignment alignment)
        {
            //This must force a dump so that the logo is printed in the correct alignment.
            DumpChunkToPrinter();
        }

        /// <summary>
        /// Feeds the trailing lines and sends the chunk, so everything before the cut is out before
        /// any cut a subclass issues.
        /// </summary>
        public virtual void Cut(bool full)
        {
            LineFeed(_LineFeedAfter);
            DumpChunkToPrinter();
            _WasCut = true;
        }

        /// <summary>
        /// Sends pending output first so it prints before the pause; the sleep blocks the calling
        /// thread.
        /// </summary>
        public void Delay(int intervalMillis)
        {
            DumpChunkToPrinter();
            System.Threading.Thread.Sleep(intervalMillis);
        }

        /// <summary>
        /// Sends the pending chunk so content drawn so far goes out before any eject a subclass
        /// adds.
        /// </summary>
        public virtual void Eject()
        {
            DumpChunkToPrinter();
        }

        /// <summary>
        /// Sends the pending chunk first, as with Eject.
        /// </summary>
        public virtual void CashDrawerKickOut()
        {
            DumpChunkToPrinter();
        }
        /// <summary>
        /// Width 0 means the full paper width. The border is clamped to half the width and half the
        /// height, and not below 0: border 10 with 400 × 8 px gives min(10, 200, 4) = 4.
        /// </summary>
        public void PrintRectangle(double widthMm, double heightMm, int borderSize)
        {
            var widthPx = widthMm == 0 ? _WidthInPixels : MmToPixels(widthMm);
            var heightPx = MmToPixels(heightMm);
            borderSize = Math.Max(0, Math.Min(Math.Min(borderSize, widthPx / 2), heightPx / 2));
            PrintRectanglePx(widthPx, heightPx, borderSize);
        }

        /// <summary>
        /// Sets borderSize rows at the top and bottom across the whole width, then borderSize
        /// columns on each side for the rows between, leaving the inside clear.
        /// </summary>
        private void PrintRectanglePx(int w, int h, int borderSize)
        {
            BitMatrix image = new BitMatrix(w, h);
            for (int x = 0; x < w; x++)
            {
                for (int y = 0; y < borderSize; y++)
                {
                    image.Set(x, y, true);
                    image.Set(x, h - 1 - y, true);
                }
            }
            for (int y = borderSize; y < h - borderSize; y++)
            {
                for (int x = 0; x < borderSize; x++)
                {
                    image.Set(x, y, true);
                    image.Set(w - 1 - x, y, true);
                }
            }

            // Centres the frame with its own padding, so the image is then placed with Left to add
            // no more.
            _Pd.PrintPadding((_WidthInPixels - w) / 2, 1);
            this.PrintImage(image, ContentAlignment.Left);
        }

        /// <summary>
        /// The height is given in millimetres and converted to pixel rows, with a fixed 10 px left
        /// padding; the block counts as one chunk line.
        /// </summary>
        public void VerticalPadding(int padding)
        {
            this._Pd.PrintPadding(10 /*left padding in pixels*/, MmToPixels(padding));
            InternalNewLine();
        }

        /// <summary>
        /// A zero height prints nothing; a zero width is the paper's full width, as in PrintRectangle.
        /// </summary>
        public void PrintBarcode(string text, int widthMm, int heightMm, BarcodeFormat format)
        {
            if (heightMm == 0)
                return;
            // Widths within one pixel of the paper width snap to it, as for QR codes.
            var widthPx = widthMm == 0 ? _WidthInPixels : MmToPixels(widthMm);
            if (Math.Abs(widthPx - _WidthInPixels) < 2)
            {
                widthPx = _WidthInPixels;
            }

            // With a width given, the height keeps the millimetre ratio: 10 mm high by 50 mm wide
            // at 400 px gives 10 / 50 * 400 = 80 px. With width 0, the height is converted from
            // millimetres directly.
            var heightPx = widthMm == 0 ? MmToPixels(heightMm) : (int)Math.Round(((decimal)heightMm / widthMm) * widthPx);
            // The local format value is cast straight to ZXing's enum, so its numeric values must
            // match ZXing's.
            var bitmatrix = new ZXing.MultiFormatWriter().encode(text, (ZXing.BarcodeFormat)format, widthPx, heightPx);

            // The encoder may return a larger matrix than asked for when the content needs more
            // modules; the image takes the matrix's own size.
            byte[] buffer = new byte[bitmatrix.Width * bitmatrix.Height];
            for (int x = 0; x < bitmatrix.Width; x++)
            {
                for (int y = 0; y < bitmatrix.Height; y++)
                {
                    // Row-major by matrix width; a set module (bar) becomes 0 and a clear one
                    // becomes 1.
                    buffer[y * bitmatrix.Width + x] = bitmatrix[x, y] == true ? (byte)0 : (byte)1;
                }
            }
            PrintImage(bitmatrix.Width, bitmatrix.Height, buffer, ContentAlignment.Center);
        }
        #endregion
    }
}
