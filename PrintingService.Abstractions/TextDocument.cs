/*
 * Describes a print job as data: a list of line format strings and an ordered list of operations,
 * which TextDocumentPrinter walks with one executer call per operation. A PrintLineOperation
 * refers to its format by index into LineFormats, so a format must be added before the lines that
 * use it. Formats must also not be removed or reordered once lines refer to them. The operation
 * classes only carry values, and their defaults come from property initializers or chained
 * constructors.
 */
using System.Collections.Generic;

namespace PrintingService.Abstractions
{
    /// <summary>
    /// A document to print: line formats in the format language of TextDocumentLineFormatParser
    /// (e.g. {\Ac\sb}), and the operations that use them by index.
    /// </summary>
    public class TextDocument
    {
        /// <summary>
        /// Leaves User and Description null and both lists empty, from the property initializers.
        /// </summary>
        public TextDocument()
        {
        }

        public TextDocument(string user, string description) : this(user, description, null)
        {
        }

        public TextDocument(string user, string description, List<string> lineFormats)
        {
            User = user;
            Description = description;
            // A null list becomes a new empty one, so AddLineFormat and index lookups never meet
            // null. A passed list is kept by reference, so the caller's later changes to it show
            // here.
            LineFormats = lineFormats ?? new List<string>();
        }

        public string User { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The setter can swap the list. Only the three-argument constructor turns null into an
        /// empty list.
        /// </summary>
        public List<string> LineFormats { get; set; } = new List<string>();
        /// <summary>
        /// Operations run in list order.
        /// </summary>
        public List<TextDocumentOperation> Operations { get; set; } = new List<TextDocumentOperation>();

        /// <summary>
        /// Returns the index of the added format, the value a PrintLineOperation refers to.
        /// </summary>
        public int AddLineFormat(string lineFormat)
        {
            LineFormats.Add(lineFormat);
            // With two formats already stored, the third one added returns 2. That index stays
            // right only while no earlier format is removed.
            return LineFormats.Count - 1;
        }
    }

    public abstract class TextDocumentOperation
    {
    }

    public class PrintLineOperation : TextDocumentOperation
    {
        public PrintLineOperation()
        {
        }

        /// <summary>
        /// Through params, new PrintLineOperation(0, "a", "b") gives two cells. An explicit null
        /// array leaves CellValues null, which TextDocumentPrinter turns into an empty array.
        /// </summary>
        public PrintLineOperation(int formatIndex, params string[] cellValues)
        {
            FormatIndex = formatIndex;
            CellValues = cellValues;
        }

        public int FormatIndex { get; set; }
        /// <summary>
        /// Empty, not null, when the parameterless constructor is used.
        /// </summary>
        public string[] CellValues { get; set; } = new string[0];
    }

    public class PrintDividerOperation : TextDocumentOperation
    {
        public PrintDividerOperation()
        {
        }

        public PrintDividerOperation(char dividerChar)
        {
            DividerChar = dividerChar;
        }

        public char DividerChar { get; set; } = '-';
    }

    public class LineFeedOperation : TextDocumentOperation
    {
        /// <summary>
        /// One line feed unless a count is given.
        /// </summary>
        public LineFeedOperation() : this(1)
        {
        }

        public LineFeedOperation(int lineCount)
        {
            LineCount = lineCount;
        }

        public int LineCount { get; set; }
    }

    public class VerticalPaddingOperation : TextDocumentOperation
    {
        /// <summary>
        /// Leaves Padding at 0.
        /// </summary>
        public VerticalPaddingOperation()
        {
        }

        public VerticalPaddingOperation(int padding)
        {
            Padding = padding;
        }

        public int Padding { get; set; }
    }

    public class PrintQRCodeOperation : TextDocumentOperation
    {
        public PrintQRCodeOperation()
        {
        }

        /// <summary>
        /// The Epson text executer turns sizeMm into a module size of sizeMm * 8 / 33, kept within
        /// 1 to 16. For example, 25 mm gives 200 / 33 = 6.
        /// </summary>
        public PrintQRCodeOperation(string text, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel)
        {
            Text = text;
            Alignment = alignment;
            SizeMm = sizeMm;
            Model = model;
            CorrectionLevel = correctionLevel;
        }

        public string Text { get; set; }
        public ContentAlignment Alignment { get; set; }
        public int SizeMm { get; set; }
        public QRCodeModel Model { get; set; }
        public QRCodeCorrectionLevel CorrectionLevel { get; set; }
    }

    public class PrintBarcodeOperation : TextDocumentOperation
    {
        public PrintBarcodeOperation()
        {
        }

        public PrintBarcodeOperation(string text, int widthMm, int heightMm, BarcodeFormat format)
        {
            Text = text;
            WidthMm = widthMm;
            HeightMm = heightMm;
            Format = format;
        }

        public string Text { get; set; }
        public int WidthMm { get; set; }
        public int HeightMm { get; set; }
        public BarcodeFormat Format { get; set; }
    }

    public class PrintRectangleOperation : TextDocumentOperation
    {
        public PrintRectangleOperation()
        {
        }

        /// <summary>
        /// borderSize defaults to 1 here and in the initializer, so both constructors give a border
        /// of 1 unless told otherwise.
        /// </summary>
        public PrintRectangleOperation(double widthMm, double heightMm, int borderSize = 1)
        {
            WidthMm = widthMm;
            HeightMm = heightMm;
            BorderSize = borderSize;
        }

        public double WidthMm { get; set; }
        public double HeightMm { get; set; }
        /// <summary>
        /// Applies to the parameterless constructor too.
        /// </summary>
        public int BorderSize { get; set; } = 1;
    }

    public class CutOperation : TextDocumentOperation
    {
        /// <summary>
        /// Defaults to a partial cut. The Epson executers send GS V 1 for partial and GS V 0 for
        /// full, and TextDocumentPrinter skips the cut when the driver has no cutter.
        /// </summary>
        public CutOperation() : this(false)
        {
        }

        public CutOperation(bool full)
        {
            Full = full;
        }

        public bool Full { get; set; }
    }

    /// <summary>
    /// Marker operations with no data: their type alone selects the executer call.
    /// </summary>
    public class SelectNormalModeOperation : TextDocumentOperation
    {
    }

    public class SelectCondensedModeOperation : TextDocumentOperation
    {
    }

    public class DelayOperation : TextDocumentOperation
    {
        public DelayOperation()
        {
        }

        public DelayOperation(int intervalMillis)
        {
            IntervalMillis = intervalMillis;
        }

        public int IntervalMillis { get; set; }
    }
}
