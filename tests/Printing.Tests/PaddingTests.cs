using PrintingService.Abstractions;
using Xunit;

namespace Printing.Tests
{
    public class PaddingTests
    {
        [Fact]
        public void ADoubleWidthCellIsPaddedToTheColumnsOfItsCell()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            var document = new TextDocument("waiter", "double width");
            document.Operations.Add(new PrintLineOperation(document.AddLineFormat(@"{\Ac\sw}"), "T2"));

            // "T2" prints double width in 4 of the 20 columns; the padding is sent single width,
            // 8 columns each side.
            Assert.Equal(new[] { "        T2        ", "" }, EscPos.Lines(host.Print("Bar", document)));
        }
    }
}
