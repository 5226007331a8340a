// The host's part of the printing service: builds it with its DI extension, adds an ESC/POS
// text-mode printer whose port writes to a file, queues the text document JSON it is given,
// waits until it is printed and shows the bytes and the plain-text render.
// With --graphics the printer is the ESC/POS raster printer ("Marvin"), and the raster it was
// sent is also written as a PBM picture beside the output.
// Usage: dotnet run --project examples/PrintText -- [--graphics] <document.json> [<output.bin>] [<database folder>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PrintingService;
using PrintingService.Abstractions;
using PrintingService.Drivers;
using PrintingService.Drivers.EpsonTMT88Compatible;
using PrintingService.Drivers.EpsonTMT88Compatible.Abstractions;
using PrintingService.Drivers.EscPosGraphicsPrinter;
using PrintingService.Drivers.EscPosGraphicsPrinter.Abstractions;
using PrintingService.Persistence.SQLite;

bool graphics = args.FirstOrDefault() == "--graphics";
args = args.Skip(graphics ? 1 : 0).ToArray();
if (args.Length < 1)
{
    Console.Error.WriteLine("usage: PrintText [--graphics] <document.json> [<output.bin>] [<database folder>]");
    return 2;
}
string documentJson = File.ReadAllText(args[0]);
string outputPath = Path.GetFullPath(args.Length > 1 ? args[1] : "receipt.bin");
string databasePath = Path.GetFullPath(args.Length > 2 ? args[2] : "PrintTextData");
const string printerName = "Receipt";

var registry = new PrinterTypeRegistry();
registry.RegisterPrinterType<EpsonTMT88CompatiblePrinterSettings, EpsonTMT88CompatibleDriver>();
registry.RegisterPrinterType<EscPosGraphicsPrinterSettings, EscPosGraphicsPrinterDriver>();

var services = new ServiceCollection();
services.AddLogging(builder => builder.AddSimpleConsole().SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Warning));
services.AddPrintingService(registry);
// The host hands in the ports it has: here a file, on every system.
services.AddSingleton<IPrinterPortFactory, FilePortFactory>();
services.AddSingleton<IPrintingServiceStorage>(sp =>
{
    var pathProvider = sp.GetRequiredService<IPrintingServicePathProvider>();
    pathProvider.SetAbsoluteDatabasePath(databasePath);
    var storage = new PrintingServiceStorage(pathProvider, sp.GetRequiredService<IObjectSerializerService>());
    storage.Init();
    return storage;
});
using var provider = services.BuildServiceProvider();

File.Delete(outputPath);
var printingService = provider.GetRequiredService<IPrintingService>();
printingService.StartService();

var portSettings = new PrinterPortSettings { PortType = PrinterPortType.File, FilePort = new FilePortSettings { FileName = outputPath } };
PrinterSettings settings = graphics
    ? new EscPosGraphicsPrinterSettings { PortSettings = portSettings }
    : new EpsonTMT88CompatiblePrinterSettings { PortSettings = portSettings };
var printer = new Printer { Name = printerName, Description = "ESC/POS printer", PrinterType = settings.PrinterType, Default = true, Settings = settings };
if (printingService.GetPrinterByName(printerName) == null)
{
    printingService.AddPrinter(printer);
}
else
{
    printer.Id = printingService.GetPrinterByName(printerName).Id;
    printingService.UpdatePrinter(printerName, printer);
}

// The printer takes commands once its worker has checked the device.
while (!printingService.CanPrinterReceiveCommands(printerName))
    Thread.Sleep(50);
printingService.QueueTextDocument("", documentJson);
while (printingService.GetPrinterCommandQueue(printerName).Any())
    Thread.Sleep(50);
printingService.StopService();

var bytes = File.ReadAllBytes(outputPath);
Console.WriteLine($"{bytes.Length} bytes written to {outputPath}:");
for (int i = 0; i < bytes.Length; i += 16)
{
    var line = bytes.Skip(i).Take(16).ToArray();
    var text = new string(line.Select(b => b >= 32 && b < 127 ? (char)b : '.').ToArray());
    Console.WriteLine($"{i:X6}  {string.Join(" ", line.Select(b => b.ToString("X2"))),-47}  {text}");
}

if (graphics)
    RasterPicture.Write(bytes, Path.ChangeExtension(outputPath, ".pbm"));

Console.WriteLine();
Console.WriteLine("Plain-text render (42 columns):");
var document = provider.GetRequiredService<IObjectSerializerService>().Deserialize<TextDocument>(documentJson);
foreach (var line in printingService.PrintTextDocumentToString(document, 42))
    Console.WriteLine("|" + line);
return 0;

/// <summary>
/// A printer port that appends to a file, behind a 500-byte BufferPort.
/// </summary>
class FilePortFactory : IPrinterPortFactory
{
    public IPrinterPort Create(PrinterPortSettings printerPortSettings)
    {
        if (printerPortSettings.PortType != PrinterPortType.File)
            throw new NotSupportedException($"Cannot create device. Port type {printerPortSettings.PortType} not supported");
        return new BufferPort(new FilePort(printerPortSettings.FilePort.FileName), 500);
    }

    private class FilePort : IPrinterPort
    {
        private readonly string _FileName;
        private FileStream _Stream;

        public FilePort(string fileName) { _FileName = fileName; }
        public void Open() { _Stream = new FileStream(_FileName, FileMode.Append, FileAccess.Write); }
        public void Close() { _Stream?.Dispose(); _Stream = null; }
        public void Flush() { _Stream.Flush(); }
        public void Write(byte[] buffer) { Write(buffer, 0, buffer.Length); }
        public void Write(byte[] buffer, int count) { Write(buffer, 0, count); }
        public void Write(byte[] buffer, int start, int count) { _Stream.Write(buffer, start, count); }
        public void Read(byte[] buffer) { throw new NotSupportedException(); }
        public void Read(byte[] buffer, int count) { throw new NotSupportedException(); }
        public void Read(byte[] buffer, int start, int count) { throw new NotSupportedException(); }
    }
}
