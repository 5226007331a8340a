using System;
using System.Collections.Generic;
using System.Linq;
using PrintingService.Abstractions;
using PrintingService.Drivers.Documents;
using PrintingService.Drivers.EpsonTMT88Compatible.Abstractions;
using PrintingService.GraphicsPrinter;

namespace PrintingService.Drivers.EpsonTMT88Compatible
{
    /// <summary>
    /// ESC/POS text mode as Epson TM-T88 compatible printers take it: font A for normal mode,
    /// font B for condensed, ESC t code tables, GS v 0 raster images and GS ( k QR codes.
    /// </summary>
    public class EpsonTMT88CompatibleCommandExecuter : EscapedPrinterCommandExecuter
    {
        private const byte ESC = 0x1B, GS = 0x1D, FS = 0x1C;
        private readonly EpsonTMT88CompatiblePrinterSettings _Settings;

        public EpsonTMT88CompatibleCommandExecuter(IPrinterPort device, EpsonTMT88CompatiblePrinterSettings settings) : base(device)
        {
            _Settings = settings;
        }

        protected override int LineWidthNormal => _Settings.ColumnNumber;
        protected override int LineWidthCondensed => _Settings.CondensedColumnNumber;
        protected override int Indent => _Settings.Indent;
        protected override bool IsDoubleWidthSupported => true;

        /// <summary>
        /// ESC t table numbers of the Epson code tables; box drawing is taken from PC437.
        /// </summary>
        protected override byte? GetCodePageNumber(CodePage codePage)
        {
            if (codePage == CP852.Instance) return 18;
            if (codePage == CP855.Instance) return 34;
            if (codePage == CP1250.Instance) return 45;
            if (codePage == CP1251.Instance) return 46;
            if (codePage == CPBoxDrawing.Instance) return 0;
            return null;
        }

        /// <summary>
        /// Text that no code page holds (replacements, '?') is ASCII and needs no switch.
        /// </summary>
        protected override byte[] CodePageEscape(CodePage codePage)
        {
            var number = codePage == null ? null : GetCodePageNumber(codePage);
            return number == null ? new byte[0] : CodePageEscape(number.Value);
        }

        protected override byte[] CodePageEscape(byte pageNumber) => new byte[] { ESC, (byte)'t', pageNumber };

        protected override byte[] StartPrintingEscape() => new byte[] { ESC, (byte)'@' };
        protected override byte[] EndPrintingEscape() => new byte[0];
        protected override byte[] LineFeedEscape(int lineCount) => Enumerable.Repeat((byte)0x0A, Math.Max(0, lineCount)).ToArray();
        protected override byte[] SelectNormalModeEscape() => new byte[] { ESC, (byte)'M', 0 };
        protected override byte[] SelectCondensedModeEscape() => new byte[] { ESC, (byte)'M', 1 };
        protected override byte[] CutEscape(bool full) => new byte[] { GS, (byte)'V', (byte)(full ? 0 : 1) };
        protected override byte[] EjectEscape() => new byte[0];
        protected override byte[] CashDrawerKickOutEscape() => new byte[] { ESC, (byte)'p', 0, 25, 250 };

        /// <summary>
        /// ESC ! print mode (font B, emphasized, double height and width, underline) and GS B
        /// reverse printing; italic has no ESC/POS command.
        /// </summary>
        protected override byte[] FontStyleEscape(TextDocumentCellFontStyle style)
        {
            byte mode = 0;
            if (style.HasFlag(TextDocumentCellFontStyle.SmallFont)) mode |= 0x01;
            if (style.HasFlag(TextDocumentCellFontStyle.Bold)) mode |= 0x08;
            if (style.HasFlag(TextDocumentCellFontStyle.DoubleHeight)) mode |= 0x10;
            if (style.HasFlag(TextDocumentCellFontStyle.DoubleWidth)) mode |= 0x20;
            if (style.HasFlag(TextDocumentCellFontStyle.Underline)) mode |= 0x80;
            byte inverse = (byte)(style.HasFlag(TextDocumentCellFontStyle.Inverse) ? 1 : 0);
            return new byte[] { ESC, (byte)'!', mode, GS, (byte)'B', inverse };
        }

        private static byte[] AlignEscape(ContentAlignment alignment) => new byte[] { ESC, (byte)'a', (byte)alignment };

        /// <summary>FS p: prints a logo stored in the printer's memory.</summary>
        protected override byte[] PrintLogoEscape(int index, ContentAlignment alignment)
        {
            return AlignEscape(alignment).Concat(new byte[] { FS, (byte)'p', (byte)index, 0 }).Concat(AlignEscape(ContentAlignment.Left)).ToArray();
        }

        protected override IEnumerable<byte[]> PrintImageEscape(int width, int height, byte[] image, ContentAlignment alignment)
        {
            return PrintImageEscape(BitMatrixByteArrayConverter.ByteArrayToBitMatrix(width, height, image), alignment);
        }

        protected override IEnumerable<byte[]> PrintImageEscape(BitMatrix image, ContentAlignment alignment)
        {
            int bytesPerRow = (image.Width + 7) / 8;
            var command = new List<byte> { GS, (byte)'v', (byte)'0', 0, (byte)(bytesPerRow & 0xFF), (byte)(bytesPerRow >> 8), (byte)(image.Height & 0xFF), (byte)(image.Height >> 8) };
            foreach (var row in image.Rows)
                command.AddRange(row.GetByteArray());
            yield return AlignEscape(alignment);
            yield return command.ToArray();
            yield return AlignEscape(ContentAlignment.Left);
        }

        /// <summary>
        /// GS ( k: model, module size (the size over about 33 modules, at 8 dots a millimetre),
        /// error correction, stored data, print.
        /// </summary>
        protected override IEnumerable<byte[]> QRCodeEscape(byte[] text, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel)
        {
            byte moduleSize = (byte)Math.Max(1, Math.Min(16, sizeMm * 8 / 33));
            int storeLength = text.Length + 3;
            yield return AlignEscape(alignment);
            yield return new byte[] { GS, (byte)'(', (byte)'k', 4, 0, 49, 65, (byte)(48 + (int)model), 0 };
            yield return new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 67, moduleSize };
            yield return new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 69, (byte)(48 + (int)correctionLevel) };
            yield return new byte[] { GS, (byte)'(', (byte)'k', (byte)(storeLength & 0xFF), (byte)(storeLength >> 8), 49, 80, 48 }.Concat(text).ToArray();
            yield return new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 81, 48 };
            yield return AlignEscape(ContentAlignment.Left);
        }
    }
}
