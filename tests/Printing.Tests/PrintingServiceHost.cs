/*
 * Builds the printing service through AddPrintingService with both driver types registered, SQLite
 * storage at a temporary path and a MemoryPortFactory in place of real ports, then starts it.
 * Print waits until the named printer takes commands and notes its memory port's byte count. It
 * then queues the document, waits for the command queue to empty and returns only the bytes
 * written since. MemoryPort can hold Open back, make it throw or fail one numbered write, and
 * EscPos reads captured bytes back as raster rows or text lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using PrintingService;
using PrintingService.Abstractions;
using PrintingService.Drivers;
using PrintingService.Drivers.EpsonTMT88Compatible;
using PrintingService.Drivers.EpsonTMT88Compatible.Abstractions;
using PrintingService.Drivers.EscPosGraphicsPrinter;
using PrintingService.Drivers.EscPosGraphicsPrinter.Abstractions;
using PrintingService.Persistence.SQLite;

namespace Printing.Tests
{
    /// <summary>
    /// The service as a host builds it (AddPrintingService, SQLite storage in a temporary folder),
    /// with ESC/POS text printers whose ports write into memory.
    /// </summary>
    sealed class PrintingServiceHost : IDisposable
    {
        /// <summary>
        /// A path passed in lets a second host open the same database; otherwise each host gets its
        /// own file named by a new GUID.
        /// </summary>
        public readonly string DatabasePath;
        public readonly MemoryPortFactory Ports = new MemoryPortFactory();
        public readonly ServiceProvider Provider;
        public readonly IPrintingService Service;

        public PrintingServiceHost(string databasePath = null)
        {
            DatabasePath = databasePath ?? Path.Combine(Path.GetTempPath(), "printing-tests-" + Guid.NewGuid().ToString("N"));
            var registry = new PrinterTypeRegistry();
            registry.RegisterPrinterType<EpsonTMT88CompatiblePrinterSettings, EpsonTMT88CompatibleDriver>();
            registry.RegisterPrinterType<EscPosGraphicsPrinterSettings, EscPosGraphicsPrinterDriver>();
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddPrintingService(registry);
            // The drivers' ports come from this one factory instance, so a test reaches the same
            // MemoryPort by its file name through Ports.
            services.AddSingleton<IPrinterPortFactory>(Ports);
            services.AddSingleton<IPrintingServiceStorage>(sp =>
            {
                var pathProvider = sp.GetRequiredService<IPrintingServicePathProvider>();
                pathProvider.SetAbsoluteDatabasePath(DatabasePath);
                var storage = new PrintingServiceStorage(pathProvider, sp.GetRequiredService<IObjectSerializerService>());
                storage.Init();
                return storage;
            });
            Provider = services.BuildServiceProvider();
            Service = Provider.GetRequiredService<IPrintingService>();
            Service.StartService();
        }

        public static Printer TextPrinter(string name, string port, int columns = 20, bool isDefault = false)
        {
            return new Printer
            {
                Name = name,
                PrinterType = "EpsonTMT88CompatibleDriver",
                Default = isDefault,
                Settings = new EpsonTMT88CompatiblePrinterSettings
                {
                    ColumnNumber = columns,
                    PortSettings = new PrinterPortSettings { PortType = PrinterPortType.File, FilePort = new FilePortSettings { FileName = port } }
                }
            };
        }

        public static Printer GraphicsPrinter(string name, string port)
        {
            return new Printer
            {
                Name = name,
                PrinterType = "Marvin",
                Settings = new EscPosGraphicsPrinterSettings
                {
                    PortSettings = new PrinterPortSettings { PortType = PrinterPortType.File, FilePort = new FilePortSettings { FileName = port } }
                }
            };
        }

        /// <summary>
        /// Polls every 20 ms and throws TimeoutException once 20 seconds pass without the condition
        /// holding.
        /// </summary>
        public void WaitUntil(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.Now > deadline)
                    throw new TimeoutException();
                Thread.Sleep(20);
            }
        }

        /// <summary>Queues the document and returns the bytes its printer's port received.</summary>
        public byte[] Print(string printerName, TextDocument document)
        {
            WaitUntil(() => Service.CanPrinterReceiveCommands(printerName));
            var settings = Service.GetPrinterByName(printerName).Settings;
            // The settings' runtime type differs by driver, so PortSettings is found by
            // reflection; its FileName keys the memory port.
            var port = Ports[((PrinterPortSettings)settings.GetType().GetProperty("PortSettings").GetValue(settings)).FilePort.FileName];
            // Bytes written before this job are skipped, so several prints on one port each return
            // only their own.
            int before = port.Written.Count;
            Service.QueueTextDocument(printerName, document);
            WaitUntil(() => !Service.GetPrinterCommandQueue(printerName).Any());
            return port.Written.Skip(before).ToArray();
        }

        public void Dispose()
        {
            if (Service.IsServiceStarted())
                Service.StopService();
            Provider.Dispose();
        }
    }

    /// <summary>Ports by name; Open can be made to block or fail.</summary>
    sealed class MemoryPortFactory : IPrinterPortFactory
    {
        private readonly Dictionary<string, MemoryPort> _Ports = new Dictionary<string, MemoryPort>();

        public MemoryPort this[string name]
        {
            get
            {
                lock (_Ports)
                {
                    // A port is created on first lookup, so a test can set FailingWrite or
                    // OpenError before the printer opens it; the lock guards lookups from both the
                    // test and the service.
                    if (!_Ports.TryGetValue(name, out var port))
                        _Ports[name] = port = new MemoryPort();
                    return port;
                }
            }
        }

        public IPrinterPort Create(PrinterPortSettings printerPortSettings)
        {
            // BufferPort gets 64; the resume test divides byte offsets by 64 to pick which
            // MemoryPort write fails.
            return new BufferPort(this[printerPortSettings.FilePort.FileName], 64);
        }
    }

    sealed class MemoryPort : IPrinterPort
    {
        public readonly List<byte> Written = new List<byte>();
        /// <summary>
        /// Starts set, so Open passes; Reset makes every Open block until Set is called again.
        /// </summary>
        public readonly ManualResetEventSlim OpenAllowed = new ManualResetEventSlim(true);
        public string OpenError;
        /// <summary>The write with this number (from 1) fails once.</summary>
        public int FailingWrite;
        private int _Writes;

        public void Open()
        {
            OpenAllowed.Wait();
            if (OpenError != null)
                throw new PrinterPortException(OpenError);
        }

        public void Close() { }
        public void Flush() { }
        public void Write(byte[] buffer) { Write(buffer, 0, buffer.Length); }
        public void Write(byte[] buffer, int count) { Write(buffer, 0, count); }
        public void Write(byte[] buffer, int start, int count)
        {
            // Failed writes are counted too, so only one write fails. With FailingWrite 3, writes
            // 1 and 2 are kept, 3 throws and adds nothing, and 4 onward are kept; the default 0 is
            // never hit because the count starts at 1.
            if (++_Writes == FailingWrite)
                throw new PrinterPortException("Out of paper");
            lock (Written) Written.AddRange(buffer.Skip(start).Take(count));
        }
        public void Read(byte[] buffer) { }
        public void Read(byte[] buffer, int count) { }
        public void Read(byte[] buffer, int start, int count) { }
    }

    static class EscPos
    {
        /// <summary>
        /// The GS v 0 raster images in the bytes, stacked into one picture; true is dark.
        /// </summary>
        public static List<bool[]> Raster(byte[] bytes, out int widthInBytes)
        {
            var rows = new List<bool[]>();
            widthInBytes = 0;
            // Each GS v 0 header is 8 bytes: 1D 76 30, a mode byte (ignored), then the width in
            // bytes and the height in rows, each low byte first; the loop stops where a full
            // header no longer fits.
            for (int i = 0; i + 8 <= bytes.Length; i++)
            {
                if (bytes[i] != 0x1D || bytes[i + 1] != 0x76 || bytes[i + 2] != 0x30)
                    continue;
                // widthInBytes keeps the last image's width; 72 bytes make 576 pixels, eight per
                // byte, most significant bit leftmost.
                int width = widthInBytes = bytes[i + 4] + bytes[i + 5] * 256;
                int height = bytes[i + 6] + bytes[i + 7] * 256;
                int start = i + 8;
                for (int y = 0; y < height; y++)
                    rows.Add(Enumerable.Range(0, width * 8).Select(x => (bytes[start + y * width + x / 8] & (0x80 >> (x % 8))) != 0).ToArray());
                // The index jumps to the image's last data byte so the loop's i++ lands just past
                // it, and image data is never read as a header.
                i = start + height * width - 1;
            }
            return rows;
        }

        /// <summary>
        /// The printed text of ESC/POS text-mode bytes: mode and code table commands dropped, the
        /// rest read as Latin-1, one string a line.
        /// </summary>
        public static string[] Lines(byte[] bytes)
        {
            var text = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // ESC @ is skipped as two bytes and any other ESC or GS command as three; every
                // other byte is cast straight to char, which reads it as Latin-1.
                if (bytes[i] == 0x1B && bytes[i + 1] == (byte)'@')
                    i += 1;
                else if (bytes[i] == 0x1B || bytes[i] == 0x1D)
                    i += 2;
                else
                    text.Append((char)bytes[i]);
            }
            // A final line feed leaves an empty last string, as PaddingTests expects.
            return text.ToString().Split('\n');
        }
    }
}
