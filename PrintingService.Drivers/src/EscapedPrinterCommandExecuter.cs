/*
 * Turns text-document operations into escape sequences written to a printer port, and leaves the
 * actual bytes to subclasses through abstract members. PrintLine maps cell text to printable
 * characters, computes cell widths and wrapped rows, and then writes each row as an indent, padded
 * cells with font-style switches, and a line feed. WriteText splits text into runs by code page
 * and sends a code page escape before each run. Selecting normal or condensed mode changes
 * LineWidth, which sets cell widths, divider length and centring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using PrintingService.Abstractions;
using PrintingService.Drivers.Documents;
using PrintingService.GraphicsPrinter;
using PrintingService.Utils;

namespace PrintingService.Drivers
{
  public abstract class EscapedPrinterCommandExecuter : ITextDocumentCommandExecuter
  {
    private IPrinterPort _Device;
    /// <summary>
    /// Stays null until the first read or mode selection; from then on it holds the width in
    /// characters of the current mode.
    /// </summary>
    private int? _LineWidth;

    private IDictionary<char, char> _CharacterReplacements;
    private ITextToTextBytesConverter _TextToByteConverter;

    protected abstract int LineWidthNormal { get; }

    protected abstract int LineWidthCondensed { get; }

    protected abstract int Indent { get; }

    protected abstract bool IsDoubleWidthSupported { get; }

    protected abstract byte[] CodePageEscape(CodePage codePage);
    protected abstract byte[] CodePageEscape(byte pageNumber);
    protected abstract byte? GetCodePageNumber(CodePage codePage);

    protected abstract byte[] StartPrintingEscape();
    protected abstract byte[] PrintLogoEscape(int index, ContentAlignment alignment);
    protected abstract IEnumerable<byte[]> PrintImageEscape(int width, int height, byte[] image, ContentAlignment alignment);
    protected abstract IEnumerable<byte[]> PrintImageEscape(BitMatrix image, ContentAlignment alignment);
    protected abstract byte[] LineFeedEscape(int lineCount);
    protected abstract byte[] FontStyleEscape(TextDocumentCellFontStyle style);
    protected abstract byte[] SelectNormalModeEscape();
    protected abstract byte[] SelectCondensedModeEscape();
    protected abstract byte[] CutEscape(bool full);
    protected abstract byte[] EjectEscape();
    protected abstract byte[] EndPrintingEscape();
    protected abstract byte[] CashDrawerKickOutEscape();
    protected abstract IEnumerable<byte[]> QRCodeEscape(byte[] text, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel);

    static private int GetFontStyleWidth(TextDocumentCellFontStyle fontStyle, bool doubleWidthSupported)
    {
      if ((fontStyle & TextDocumentCellFontStyle.DoubleWidth) == TextDocumentCellFontStyle.DoubleWidth && doubleWidthSupported)
        return 2;

      return 1;
    }


    public EscapedPrinterCommandExecuter(IPrinterPort device)
    {
      _Device = device;
      _TextToByteConverter = new TextToTextBytesConverter();
    }

    public int LinesPrinted { get; private set; }
    protected bool CondensedMode { get; private set; }
    protected int LineWidth
    {
      // The first read stores LineWidthNormal, so later reads return the cached value until a mode
      // switch or the setter replaces it.
      get { return _LineWidth ?? (_LineWidth = LineWidthNormal).Value; }
      set
      {
        _LineWidth = value;
      }
    }

    public void StartPrinting()
    {
      _Device.Write(StartPrintingEscape());
    }

    public virtual void PrintLine(TextDocumentLineFormat lineFormat, string[] cellContents, int skipLinesCount)
    {
      // The caller's array is overwritten element by element with the mapped strings. Mapping
      // happens before width calculation because a replacement can be several characters long, and
      // widths must measure what will actually print.
      PreprocessCellContents(lineFormat, ref cellContents);

      var cellWidths = TextDocumentCellWidthsCalculator.CalcCellWidths(lineFormat, cellContents, LineWidth, IsDoubleWidthSupported);
      var layout = TextDocumentLineWrapper.WrapLine(lineFormat, IsDoubleWidthSupported, cellContents, cellWidths);

      for (int i = 0; i < layout.Count; i++)
      {
        // LinesPrinted accumulates across calls and counts wrapped rows. For example, with
        // skipLinesCount 3, LinesPrinted 0 and a 5-row layout, rows 0 to 2 are only counted and
        // rows 3 and 4 are written.
        if (LinesPrinted >= skipLinesCount)
        {
          // Each printed row is indented, continuation rows too; skipped rows write nothing.
          PrintIndent();
          for (int j = 0; j < lineFormat.Cells.Count; j++)
          {
            var cellFormat = lineFormat.Cells[j];
            char fillChar = cellFormat.CharForFillingCellTrailingSpaces;
            // Continuation rows pad with spaces, so a cell's fill character appears only on the
            // first row of a wrapped line.
            if (i > 0)
              fillChar = ' ';
            string cont = layout[i][j].Content;
            if (cont == null)
              cont = "";

            //Fill with spaces from left
            if (layout[i][j].LeftSpaces > 0)
            {
              // Padding is written in the regular style so that the cell's style does not extend
              // over the fill characters.
              _Device.Write(FontStyleEscape(TextDocumentCellFontStyle.Regular));
              WriteText(new string(fillChar, layout[i][j].LeftSpaces), false, cellFormat.CodePageOverridePage, cellFormat.CodePageOverrideNo);
            }

            //print cell content with specified font style
            _Device.Write(FontStyleEscape(cellFormat.FontStyle));
            WriteText(cont, (cellFormat.FontStyle & TextDocumentCellFontStyle.SmallFont) == TextDocumentCellFontStyle.SmallFont, cellFormat.CodePageOverridePage, cellFormat.CodePageOverrideNo);

            //Fill with spaces from right
            if (layout[i][j].RightSpaces > 0)
            {
              _Device.Write(FontStyleEscape(TextDocumentCellFontStyle.Regular));
              WriteText(new string(fillChar, layout[i][j].RightSpaces), false, cellFormat.CodePageOverridePage, cellFormat.CodePageOverrideNo);
            }
          }

          // Resetting to regular before the feed stops a cell style from carrying into the next
          // row's indent.
          _Device.Write(FontStyleEscape(TextDocumentCellFontStyle.Regular));
          _Device.Write(LineFeedEscape(1));
        }
        // Incremented for skipped rows too, so skipping is measured in layout rows, not in rows
        // written.
        LinesPrinted++;
      }
    }

    /// <summary>
    /// Each content index is also used as an index into lineFormat.Cells, so there must be at least
    /// as many cell formats as contents.
    /// </summary>
    private void PreprocessCellContents(TextDocumentLineFormat lineFormat, ref string[] cellContents)
    {
      //Map string characters to supported code page characters
      for (int i = 0; i < cellContents.Length; i++)
      {
        var cf = lineFormat.Cells[i];
        // An override number that GetCodePageByNumber recognises limits mapping to that one page;
        // any other number allows all pages the printer supports.
        var cp = GetCodePageByNumber(cf.CodePageOverridePage);
        var pages = GetCodePages(cp);

        cellContents[i] = _TextToByteConverter.MapString(cellContents[i], Replacements.Mapping, pages);
      }
    }

    /// <summary>
    /// Without an override, each run is preceded by the escape for the page it resolved to, which
    /// is null for replacement and '?' runs. With an override, every run is preceded by the escape
    /// for codePageOverrideNo, for example page 1250 with number 18 sends CodePageEscape(18) before
    /// each run.
    /// </summary>
    private void WriteText(string text, bool condensed, int codePageOverridePage, int codePageOverrideNo = -1)
    {
      var cp = GetCodePageByNumber(codePageOverridePage);
      var pages = GetCodePages(cp);

      var items = _TextToByteConverter.StringToTextBytes(text, Replacements.Mapping, pages);
      foreach (var item in items)
      {
        if (cp == null)
          _Device.Write(CodePageEscape(item.CodePage));
        else _Device.Write(CodePageEscape((byte)codePageOverrideNo));

        _Device.Write(item.Text);
      }
    }

    private static CodePage GetCodePageByNumber(int codePageOverridePage)
    {
      // Only these five numbers select a page; for example, -1 returns null, which means no
      // override.
      switch (codePageOverridePage)
      {
        case 852: return CP852.Instance;
        case 855: return CP855.Instance;
        case 1250: return CP1250.Instance;
        case 1251: return CP1251.Instance;
        case 10000: return CPBoxDrawing.Instance;
        default: return null;
      }
    }

    /// <summary>
    /// The list order sets priority, because a character found in several pages is sent with the
    /// earliest one. Only pages for which the subclass returns a number are included; if none are,
    /// every character falls through to replacements or '?'.
    /// </summary>
    private List<CodePage> GetCodePages(CodePage codePageOverride)
    {
      if (codePageOverride != null)
      {
        return new List<CodePage> { codePageOverride };
      }

      var pages = new List<CodePage>();
      if (GetCodePageNumber(CP855.Instance) != null)
        pages.Add(CP855.Instance);
      if (GetCodePageNumber(CP1251.Instance) != null)
        pages.Add(CP1251.Instance);
      if (GetCodePageNumber(CP852.Instance) != null)
        pages.Add(CP852.Instance);
      if (GetCodePageNumber(CP1250.Instance) != null)
        pages.Add(CP1250.Instance);
      if (GetCodePageNumber(CPBoxDrawing.Instance) != null)
        pages.Add(CPBoxDrawing.Instance);

      return pages;
    }

    private void PrintIndent()
    {
      // The indent is written in normal mode, so its width is in normal-size characters. Condensed
      // mode, together with its LineWidth, is restored afterwards.
      bool isCondensed = CondensedMode;

      if (Indent > 0)
      {
        if (isCondensed)
          SelectNormalMode();
        _Device.Write(FontStyleEscape(TextDocumentCellFontStyle.Regular));
        WriteText(new String(' ', Indent), false, -1, -1);

        if (isCondensed)
          SelectCondensedMode();
      }
    }

    public virtual void PrintLogo(int index, ContentAlignment alignment)
    {
      _Device.Write(PrintLogoEscape(index, alignment));
    }

    public virtual void PrintDivider(char dividerChar)
    {
      PrintIndent();
      _Device.Write(FontStyleEscape(TextDocumentCellFontStyle.Regular));
      // The divider fills the current LineWidth, so it is shorter in normal mode than in condensed
      // mode. It is not counted in LinesPrinted.
      WriteText(new String(dividerChar, LineWidth), false, -1, -1);
      _Device.Write(LineFeedEscape(1));
    }

    public virtual void LineFeed(int lineCount)
    {
      _Device.Write(LineFeedEscape(lineCount));
    }

    public virtual void SelectNormalMode()
    {
      // Both mode switches also reset LineWidth, which replaces any width set earlier.
      _Device.Write(SelectNormalModeEscape());
      CondensedMode = false;
      LineWidth = LineWidthNormal;
    }

    public virtual void SelectCondensedMode()
    {
      _Device.Write(SelectCondensedModeEscape());
      CondensedMode = true;
      LineWidth = LineWidthCondensed;
    }

    public virtual void Cut(bool full)
    {
      _Device.Write(CutEscape(full));
    }

    public virtual void Delay(int intervalMillis)
    {
      // This blocks the calling thread for the whole interval.
      System.Threading.Thread.Sleep(intervalMillis);
    }

    public virtual void PrintQRCode(string text, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel)
    {
      // The text is sent as UTF-8 bytes; a null string makes GetBytes throw.
      foreach (var escape in QRCodeEscape(Encoding.UTF8.GetBytes(text), alignment, sizeMm, model, correctionLevel))
        _Device.Write(escape);
    }

    public void PrintBytesQRCode(byte[] bytes, ContentAlignment alignment, int sizeMm, QRCodeModel model, QRCodeCorrectionLevel correctionLevel)
    {
      foreach (var escape in QRCodeEscape(bytes, alignment, sizeMm, model, correctionLevel))
        _Device.Write(escape);
    }

    public void PrintImage(int width, int height, byte[] bytes, ContentAlignment alignment)
    {
      foreach (var escape in PrintImageEscape(width, height, bytes, alignment))
        _Device.Write(escape);
    }

    public void PrintImage(BitMatrix image, ContentAlignment alignment)
    {
      foreach (var escape in PrintImageEscape(image, alignment))
        _Device.Write(escape);
    }

    public void PrintImage(byte[] image, ContentAlignment alignment)
    {
      // The BMP data is decoded into a bit matrix and then printed on the same path as the
      // BitMatrix overload.
      var bitmap = BitMatrix.FromBmpBytes(image);
      PrintImage(bitmap, alignment);
    }

    public virtual void Eject()
    {
      _Device.Write(EjectEscape());
    }

    public virtual void CashDrawerKickOut()
    {
      _Device.Write(CashDrawerKickOutEscape());
    }

    public virtual void EndPrinting()
    {
      _Device.Write(EndPrintingEscape());
      // The flush comes after the end escape, so that escape is pushed out together with
      // everything buffered before it.
      _Device.Flush();
    }

    private string CenterMessage(string msg)
    {
      // Integer division puts any odd extra space on the right. For example, width 42 and a
      // 24-character message give 9 spaces, and width 33 gives 4. If a message is longer than
      // LineWidth, left is negative and the string constructor throws.
      int left = (LineWidth - msg.Length) / 2;
      return new string(' ', left) + msg;
    }

    public virtual void LastPrintFailed()
    {
      // Normal mode is selected first so the messages are centred on the normal width; the printer
      // stays in normal mode afterwards.
      SelectNormalMode();
      LineFeed(1);
      _Device.Write(FontStyleEscape(TextDocumentCellFontStyle.Regular));
      PrintIndent();
      WriteText(CenterMessage("************************"), false, -1, -1);
      LineFeed(1);
      PrintIndent();
      WriteText(CenterMessage("***  ERROR PRINTING  ***"), false, -1, -1);
      LineFeed(1);
      PrintIndent();
      WriteText(CenterMessage("*** POSSIBLE REASONS ***"), false, -1, -1);
      LineFeed(1);
      PrintIndent();
      WriteText(CenterMessage("***     POWER OFF    ***"), false, -1, -1);
      LineFeed(1);
      PrintIndent();
      WriteText(CenterMessage("***   OUT OF PAPER   ***"), false, -1, -1);
      LineFeed(1);
      PrintIndent();
      WriteText(CenterMessage("************************"), false, -1, -1);
      LineFeed(3);
      Cut(true);
    }

    #region INoncommandMethods

    public void PrintRectangle(double widthMm, double heightMm, int borderSize)
    {
      
    }

    public void VerticalPadding(int padding)
    {
      LineFeed(1);
    }

    public void PrintBarcode(string text, int widthMm, int heightMm, BarcodeFormat format)
    {
      
    }

    #endregion
  }
}
