using System.Linq;
using PrintingService.Abstractions;
using Xunit;

namespace Printing.Tests
{
    public class GraphicsPrintingTests
    {
        [Fact]
        public void TextQRCodeAndBarcodeArePrintedAsOneRasterOfThePaperWidth()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.GraphicsPrinter("Bar", "bar"));
            var document = new TextDocument("waiter", "graphics");
            document.Operations.Add(new PrintLineOperation(document.AddLineFormat(@"{\Al}"), "TOTAL"));
            document.Operations.Add(new PrintQRCodeOperation("https://example.org/r/1", ContentAlignment.Center, 40, QRCodeModel.Model2, QRCodeCorrectionLevel.Low));
            document.Operations.Add(new PrintBarcodeOperation("123456", 50, 10, BarcodeFormat.CODE_128));
            document.Operations.Add(new CutOperation(true));

            var bytes = host.Print("Bar", document);
            var raster = EscPos.Raster(bytes, out int widthInBytes);

            Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
            Assert.Equal(new byte[] { 0x1D, 0x56, 0, 0x1B, 0x40 }, bytes.Skip(bytes.Length - 5));
            Assert.Equal(72, widthInBytes);
            // "TOTAL": five 12x24 glyphs of the regular font sheet, nothing right of them.
            var text = raster.Take(24).ToList();
            Assert.Contains(text, row => row.Take(12).Any(dark => dark));
            Assert.Contains(text, row => row.Skip(48).Take(12).Any(dark => dark));
            Assert.All(text, row => Assert.DoesNotContain(true, row.Skip(60)));
            // The QR code: 40 mm at 203 dpi is 319 px, centred from x = 128; its finder patterns
            // make the top left and top right corners dark.
            int qrTop = raster.FindIndex(24, row => row.Any(dark => dark));
            Assert.True(raster[qrTop][128] && raster[qrTop][128 + 318]);
            Assert.DoesNotContain(true, raster[qrTop].Take(128));
            Assert.DoesNotContain(true, raster[qrTop].Skip(128 + 319));
            // The barcode: 50 x 10 mm is 399 x 80 px, centred from x = 88, every row the same bars.
            int barcodeTop = raster.FindIndex(qrTop + 319, row => row.Any(dark => dark));
            var bars = raster[barcodeTop];
            Assert.All(raster.Skip(barcodeTop).Take(80), row => Assert.Equal(bars, row));
            Assert.DoesNotContain(true, bars.Take(88));
            Assert.DoesNotContain(true, bars.Skip(88 + 399));
            Assert.False(raster[barcodeTop + 80].SequenceEqual(bars));
        }

        [Fact]
        public void ABarcodeOfWidthZeroTakesThePapersWidth()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.GraphicsPrinter("Bar", "bar"));
            var document = new TextDocument("waiter", "barcode");
            document.Operations.Add(new PrintBarcodeOperation("123456", 0, 10, BarcodeFormat.CODE_128));

            var raster = EscPos.Raster(host.Print("Bar", document), out _);
            var bars = raster.First(row => row.Any(dark => dark)).ToList();

            // 88 modules with the quiet zones, 6 px each on 576 px: the bars from x = 84 to 491.
            Assert.Equal(84, bars.IndexOf(true));
            Assert.Equal(491, bars.LastIndexOf(true));
        }

        [Fact]
        public void ABarcodeLongerThanItsWidthIsPrintedWhole()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.GraphicsPrinter("Bar", "bar"));
            var document = new TextDocument("waiter", "barcode");
            document.Operations.Add(new PrintBarcodeOperation("12345678901234567890", 10, 10, BarcodeFormat.CODE_128));

            var bars = EscPos.Raster(host.Print("Bar", document), out _).First(row => row.Any(dark => dark)).ToList();

            // 10 mm is 80 px; the code needs 145 modules, which the encoder draws 1 px each.
            Assert.Equal(145, bars.LastIndexOf(true) - bars.IndexOf(true) + 1);
        }

        [Fact]
        public void AQRCodeKeepsItsLettersOutsideAscii()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.GraphicsPrinter("Bar", "bar"));
            byte[] qrCode(string text)
            {
                var document = new TextDocument("waiter", "qr");
                document.Operations.Add(new PrintQRCodeOperation(text, ContentAlignment.Center, 40, QRCodeModel.Model2, QRCodeCorrectionLevel.Low));
                return host.Print("Bar", document);
            }

            // Not the code of "?aj", which an ASCII encoding would make of it.
            Assert.NotEqual(qrCode("?aj"), qrCode("Čaj"));
        }

        [Fact]
        public void AJobResumedAfterAFailedChunkPrintsThatChunkAgain()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.GraphicsPrinter("Bar", "bar"));
            host.Service.AddPrinter(PrintingServiceHost.GraphicsPrinter("Kitchen", "kitchen"));
            var document = new TextDocument("waiter", "two chunks");
            int format = document.AddLineFormat(@"{\Al}");
            document.Operations.Add(new PrintLineOperation(format, "first"));
            document.Operations.Add(new CutOperation(true));
            document.Operations.Add(new PrintLineOperation(format, "second"));
            var whole = host.Print("Bar", document);
            int lastCut(byte[] bytes) => Enumerable.Range(0, bytes.Length - 2).Last(i => bytes[i] == 0x1D && bytes[i + 1] == 0x56 && bytes[i + 2] == 0);

            // The kitchen printer fails while the chunk after the cut goes out (64 bytes a write).
            host.Ports["kitchen"].FailingWrite = lastCut(whole) / 64 + 5;
            var resumed = host.Print("Kitchen", document);

            // The resumed job sends that chunk, with "second", as a printer that did not fail got it.
            Assert.Equal(whole.Skip(lastCut(whole)), resumed.Skip(lastCut(resumed)));
        }
    }
}
