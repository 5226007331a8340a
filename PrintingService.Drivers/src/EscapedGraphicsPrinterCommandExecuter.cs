/*
 * Sends graphics-printer operations to a printer port as raw escape bytes. Each overridden
 * operation first runs the base class behaviour and then writes the bytes returned by a virtual
 * escape method, which a subclass can replace. By default start and end both send the same
 * two-byte sequence, and EndPrinting also flushes the port. Cut, eject and cash drawer escapes
 * default to empty arrays. Images are packed row by row into one buffer and sent as a single
 * raster command.
 */
using System;
using System.Collections.Generic;

using PrintingService.Abstractions;
using PrintingService.Drivers.Documents;
using PrintingService.GraphicsPrinter;

namespace PrintingService.Drivers
{
  public abstract class EscapedGraphicsPrinterCommandExecuter : GraphicsPrinterCommandExecuter
  {
    private IPrinterPort _Device;

    public EscapedGraphicsPrinterCommandExecuter(IPrinterPort device, int widthInPixels, int chunkLines, double dpi, int lineFeedBefore, int lineFeedAfter, FontSetStyle fontSetStyle) : 
      base(widthInPixels, chunkLines, dpi, lineFeedBefore, lineFeedAfter, fontSetStyle)
    {
      _Device = device;
    }

    protected virtual Byte[] StartPrintingEscape() { return new byte[] { 0x1B, 0x40 }; }
    protected virtual Byte[] EndPrintingEscape() { return new byte[] { 0x1B, 0x40 }; }
    protected virtual IEnumerable<byte[]> PrintImageEscape(int width, int height, byte[] image)
    {
      // This holds the row width in bits, not bytes: a 1200-byte image 100 rows high gives 12 * 8
      // = 96, and bytes 4 and 5 divide it back to 12.
      int bytesPerRow = image.Length / height * 8;
      var command = new byte[image.Length + 8];
      // The header is four fixed command bytes, then the width in bytes and the height in rows,
      // each as a little-endian 16-bit value; any bits above 65535 are lost.
      command[0] = 0x1d;
      command[1] = 0x76;
      command[2] = 0x30;
      command[3] = 0x00;
      command[4] = (byte)(bytesPerRow / 8 & 0xFF);
      command[5] = (byte)((bytesPerRow / 8 & 0xFF00) >> 8);
      command[6] = (byte)(height & 0xFF);
      command[7] = (byte)((height & 0xFF00) >> 8);

      Array.Copy(image, 0, command, 8, image.Length);

      yield return command;
    }
    protected virtual Byte[] CutEscape(bool full) { return new byte[0]; }
    protected virtual Byte[] EjectEscape() { return new byte[0]; }
    protected virtual Byte[] CashDrawerKickOutEscape() { return new byte[0]; }

    public override void StartPrinting()
    {
      base.StartPrinting();
      _Device.Write(StartPrintingEscape());
    }

    public override void Cut(bool full)
    {
      base.Cut(full);
      _Device.Write(CutEscape(full));
    }

    public override void PrintImageOnPrinter(BitMatrix image)
    {
      if (image == null || image.Rows.Length == 0)
        return;

      // The width is taken from the first row, and every row copies exactly this many bytes, so
      // all rows must produce byte arrays of at least this length.
      int rowLengthInBytes = image.Rows[0].GetByteArray().Length;
      byte[] bytes = new byte[image.Height * rowLengthInBytes];

      int byteIndex = 0;
      for (int i = 0; i < image.Height; i++)
      {
        Array.Copy(image.Rows[i].GetByteArray(), 0, bytes, byteIndex, rowLengthInBytes);

        byteIndex += rowLengthInBytes;
      }

      // The width passed on is in pixels, that is row bytes times 8.
      foreach (var escape in PrintImageEscape(rowLengthInBytes * 8, image.Height, bytes))
      {
        _Device.Write(escape);
      }
    }

    public override void Eject()
    {
      base.Eject();
      _Device.Write(EjectEscape());
    }

    public override void CashDrawerKickOut()
    {
      base.CashDrawerKickOut();
      _Device.Write(CashDrawerKickOutEscape());
    }

    public override void EndPrinting()
    {
      base.EndPrinting();
      _Device.Write(EndPrintingEscape());
      _Device.Flush();
    }
  }
}
