/*
 * Exercises the printing service end to end through a test host that supplies the service, a DI
 * provider, in-memory ports keyed by file name and a database path. Text documents are queued or
 * printed, and the bytes each port received are split back into lines with EscPos.Lines, so
 * assertions can check layout, code-table switching, retries and queue state. Tests that queue
 * directly first wait until CanPrinterReceiveCommands is true, then wait for an empty command
 * queue before reading the port. Restart tests reuse the database path of a disposed host to check
 * what persists.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using PrintingService;
using PrintingService.Abstractions;
using PrintingService.Drivers.EpsonTMT88Compatible.Abstractions;
using Xunit;

namespace Printing.Tests
{
    /// <summary>
    /// Covers how a document's line formats become text, on the ESC/POS port and in the plain-text
    /// renderer: cell widths, alignment, wrapping, indent, code tables and the resending of a
    /// failed job.
    /// </summary>
    public class PrintTextDocumentTests
    {
        /// <summary>
        /// Serialized receipt used twice, once queued as JSON and once deserialized directly.
        /// OperationType names each operation's type. The expected rows show that format 0 is a
        /// single centred cell and format 1 is a filling left cell plus a right-aligned cell 8
        /// columns wide.
        /// </summary>
        private const string ReceiptJson = @"{
  ""User"": ""waiter"", ""Description"": ""Receipt 1"",
  ""LineFormats"": [ ""{\\Ac\\sb}"", ""{\\Al\\p*}{\\Ar\\e8}"" ],
  ""Operations"": [
    { ""OperationType"": ""PrintLineOperation"", ""OperationValue"": { ""FormatIndex"": 0, ""CellValues"": [ ""BILL"" ] } },
    { ""OperationType"": ""PrintDividerOperation"", ""OperationValue"": { ""DividerChar"": ""-"" } },
    { ""OperationType"": ""PrintLineOperation"", ""OperationValue"": { ""FormatIndex"": 1, ""CellValues"": [ ""Tea"", ""1,50"" ] } },
    { ""OperationType"": ""CutOperation"", ""OperationValue"": { ""Full"": true } }
  ]
}";

        [Fact]
        public void QueuedJsonDocumentReachesThePortAsEscPosTextBytes()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            // Queueing before the printer has started is refused with PrinterStopped, as
            // PrinterQueueTests shows, so the test waits first.
            host.WaitUntil(() => host.Service.CanPrinterReceiveCommands("Bar"));

            host.Service.QueueTextDocument("Bar", ReceiptJson);
            // An empty queue means the job was taken and written, so the port buffer is complete
            // when it is read below.
            host.WaitUntil(() => !host.Service.GetPrinterCommandQueue("Bar").Any());

            var bytes = host.Ports["bar"].Written.ToArray();
            // ESC @ initializes the printer at the start of the job.
            Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
            // The final CutOperation with Full set ends the job with GS V 0.
            Assert.Equal(new byte[] { 0x1D, 0x56, 0 }, bytes.Skip(bytes.Length - 3));
            // At the default 20 columns, BILL is centred with 8 spaces on each side, and format 1
            // splits the 20 into 12 for Tea plus 8 for the right-aligned 1,50. The last empty
            // string is what follows the final line break.
            Assert.Equal(new[] { "        BILL        ", new string('-', 20), "Tea             1,50", "" }, EscPos.Lines(bytes));
            // The title cell is bold: ESC ! with the emphasized bit before its text.
            Assert.Contains("1B-21-08-1D-42-00-1B-74-22-42-49-4C-4C", System.BitConverter.ToString(bytes));
        }

        [Fact]
        public void TheEmbeddedTestReceiptPrints()
        {
            using var host = new PrintingServiceHost();
            // At 42 columns the checked total row fills the whole width: 13 characters of label,
            // 21 spaces and 8 of amount.
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar", columns: 42));
            host.WaitUntil(() => host.Service.CanPrinterReceiveCommands("Bar"));

            host.Service.PrintTestDocument("Bar", TestDocumentKind.FiscalReceipt);
            host.WaitUntil(() => !host.Service.GetPrinterCommandQueue("Bar").Any());

            Assert.Contains("UKUPAN IZNOS:                     2.650,00", EscPos.Lines(host.Ports["bar"].Written.ToArray()));
        }

        [Fact]
        public void LinesAreAlignedAndWrappedInTheirCells()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            var document = new TextDocument("waiter", "wrap");
            // Widths are 3, then 11 (the rest of 20), then 6. Only the middle cell wraps.
            int format = document.AddLineFormat(@"{\Al\e3}{\Al\p*\w1}{\Ar\e6}");
            document.Operations.Add(new PrintLineOperation(format, "2", "Grilled vegetables with cheese", "9,00"));
            document.Operations.Add(new PrintLineOperation(document.AddLineFormat(@"{\Ac}"), "odd"));

            var lines = EscPos.Lines(host.Print("Bar", document));

            // The long middle text breaks at word boundaries into three rows of 11 columns. The
            // other cells stay blank on the continuation rows, and the second format centres odd
            // across all 20 columns.
            Assert.Equal(new[] { "2  Grilled      9,00", "   vegetables       ", "   with cheese      ", "        odd         ", "" }, lines);
        }

        [Fact]
        public void EachCharacterIsSentInTheFirstCodeTableThatHoldsIt()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            var document = new TextDocument("waiter", "code pages");
            document.Operations.Add(new PrintLineOperation(document.AddLineFormat(@"{\Al}"), "aČШ✓"));

            // BitConverter writes upper-case hex pairs joined by dashes, so the code-table
            // switches can be matched as a substring.
            var hex = System.BitConverter.ToString(host.Print("Bar", document));

            // 'a' and 'Ш' in CP855 (ESC t 34), 'Č' only in CP852 (ESC t 18), '✓' in none: its
            // ASCII replacement 'v' joins the run before it.
            Assert.Contains("1B-74-22-61-1B-74-12-AC-1B-74-22-F6-76-1B", hex);
        }

        [Fact]
        public void AJobThatFailedIsRetriedWithTheFailureNoticeAfterTheLinesAlreadySent()
        {
            using var host = new PrintingServiceHost();
            // The port fails one write during the job (FailingWrite = 3), which makes the service
            // send the job again.
            host.Ports["bar"].FailingWrite = 3;
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar", columns: 24));
            var document = new TextDocument("waiter", "retry");
            int format = document.AddLineFormat(@"{\Al}");
            for (int i = 1; i <= 6; i++)
                document.Operations.Add(new PrintLineOperation(format, "line " + i));

            var lines = EscPos.Lines(host.Print("Bar", document)).Select(l => l.Trim()).ToList();
            // Everything from the error notice on is the resent part.
            var retry = lines.Skip(lines.IndexOf("***  ERROR PRINTING  ***")).ToList();

            Assert.Contains("line 1", lines);
            Assert.DoesNotContain("line 1", retry);
            Assert.Equal(new[] { "line 4", "line 5", "line 6" }, retry.Where(l => l.StartsWith("line")));
        }

        [Fact]
        public void DocumentIsRenderedToPlainText()
        {
            using var host = new PrintingServiceHost();
            // Deserializes the same JSON through the registered serializer, with no printer
            // involved.
            var document = host.Provider.GetRequiredService<IObjectSerializerService>().Deserialize<TextDocument>(ReceiptJson);

            // With 12 columns and an indent of 1, each row is one space plus 12 characters. The
            // divider repeats its character 12 times, and Tea gets 4 columns before the 8-column
            // amount. The cut yields no row, unlike the ESC/POS output.
            var lines = host.Service.PrintTextDocumentToString(document, 12, 1).ToArray();

            Assert.Equal(new[] { "     BILL    ", " ------------", " Tea     1,50" }, lines);
        }

        [Fact]
        public void ADoubleWidthCellTakesTwiceItsLengthOnlyWherePrintedDoubleWidth()
        {
            using var host = new PrintingServiceHost();
            var document = new TextDocument("waiter", "double width");
            document.Operations.Add(new PrintLineOperation(document.AddLineFormat(@"{\sw\a1}{\p*\Al}"), "2x", "Cappuccino grande veliki"));

            // In plain text, 2x takes 2 columns and leaves 22 for the filling cell. That cell has
            // no wrap flag, so its text is cut to Cappuccino grande veli.
            Assert.Equal(new[] { "2xCappuccino grande veli" }, host.Service.PrintTextDocumentToString(document, 24));
        }

        [Fact]
        public void WrappedRowsKeepTheIndentAlsoWhenAJobResumes()
        {
            using var host = new PrintingServiceHost();
            // Same failing write as the retry test, but here each line wraps into two rows.
            host.Ports["bar"].FailingWrite = 3;
            var printer = PrintingServiceHost.TextPrinter("Bar", "bar", columns: 24);
            ((EpsonTMT88CompatiblePrinterSettings)printer.Settings).Indent = 2;
            host.Service.AddPrinter(printer);
            var document = new TextDocument("waiter", "indent");
            // An 8-column left cell with wrapping: "line n wraps" splits into "line n" and
            // "wraps". Each is padded to 8 and, with the indent, becomes 10 characters.
            int format = document.AddLineFormat(@"{\Al\e8\w1}");
            for (int i = 1; i <= 4; i++)
                document.Operations.Add(new PrintLineOperation(format, "line " + i + " wraps"));

            var lines = EscPos.Lines(host.Print("Bar", document)).ToList();
            // The slice starts at the last row of 24 asterisks after the indent. The filter keeps
            // only the document's own rows and drops the notice.
            var retry = lines.Skip(lines.LastIndexOf("  ************************")).Where(l => l.Contains("line") || l.Contains("wraps"));

            Assert.Equal(new[] { "  line 3  ", "  wraps   ", "  line 4  ", "  wraps   " }, retry);
            // Given the same indent, the plain-text renderer produces the same first rows.
            Assert.Equal(new[] { "  line 1  ", "  wraps   " }, host.Service.PrintTextDocumentToString(document, 24, 2).Take(2));
        }
    }

    /// <summary>
    /// Checks the errors raised when queueing, and how jobs wait, are cancelled, print when the
    /// port recovers and persist across a restart.
    /// </summary>
    public class PrinterQueueTests
    {
        [Fact]
        public void QueueingOnAMissingPrinterOrWithNoDefaultReportsItsError()
        {
            using var host = new PrintingServiceHost();
            var document = new TextDocument("waiter", "x");

            var missing = Assert.Throws<PrintingServiceException>(() => host.Service.QueueTextDocument("Kitchen", document));
            // An empty name asks for the default printer, and none has been set.
            var noDefault = Assert.Throws<PrintingServiceException>(() => host.Service.QueueTextDocument("", document));

            Assert.Equal(PrintingServiceErrorCode.NonExistingPrinter, missing.ErrorCode);
            Assert.Equal(PrintingServiceErrorCode.AnyPrinterDefaultNotExsist, noDefault.ErrorCode);
        }

        [Fact]
        public void QueueingOnAPrinterThatHasNotStartedReportsPrinterStopped()
        {
            using var host = new PrintingServiceHost();
            // Holds back the port's open so the printer stays in its not-started state.
            host.Ports["bar"].OpenAllowed.Reset();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));

            try
            {
                var error = Assert.Throws<PrintingServiceException>(() => host.Service.QueueTextDocument("Bar", new TextDocument("waiter", "x")));

                Assert.Equal(PrintingServiceErrorCode.PrinterStopped, error.ErrorCode);
                Assert.False(host.Service.CanPrinterReceiveCommands("Bar"));
            }
            finally
            {
                // Released in finally so the held-back open can complete even when an assertion
                // fails.
                host.Ports["bar"].OpenAllowed.Set();
            }
        }

        [Fact]
        public void InvalidLineFormatsAreRefusedBeforeAnythingIsQueued()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            host.WaitUntil(() => host.Service.CanPrinterReceiveCommands("Bar"));
            var document = new TextDocument("waiter", "x");
            document.AddLineFormat(@"{\Al}");
            // Formats are numbered from 1 in the error, so this second format (index 1) is
            // reported as no. 2. The check runs before queueing, so the queue stays empty.
            document.AddLineFormat(@"{\Zz}");

            var error = Assert.Throws<PrintingServiceException>(() => host.Service.QueueTextDocument("Bar", document));

            Assert.Equal(PrintingServiceErrorCode.InvalidFormat, error.ErrorCode);
            Assert.Contains("Line format no. 2 is invalid", error.Message);
            Assert.Empty(host.Service.GetPrinterCommandQueue("Bar"));
        }

        [Fact]
        public void JobsOnAnOfflinePrinterWaitWithTheErrorStatusUntilCancelled()
        {
            using var host = new PrintingServiceHost();
            // Every port open fails with this text, yet the printer still accepts commands.
            host.Ports["bar"].OpenError = "Printer is off";
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            host.WaitUntil(() => host.Service.CanPrinterReceiveCommands("Bar"));

            host.Service.QueueTextDocument("Bar", new TextDocument("waiter", "first"));
            host.Service.QueueTextDocument("Bar", new TextDocument("waiter", "second"));
            var status = host.Service.GetPrinterStatus("Bar");
            var queued = host.Service.GetPrinterCommandQueue("Bar").Select(c => c.Description).ToArray();
            host.Service.CancelAllPrinterCommands("Bar");

            // The open error is exposed as the printer's status description.
            Assert.Equal(PrinterStatus.Error, status.Status);
            Assert.Equal("Printer is off", status.StatusDescription);
            // Both jobs keep their queue order and nothing reaches the port. Cancelling then
            // empties the queue.
            Assert.Equal(new[] { "first", "second" }, queued);
            Assert.Empty(host.Service.GetPrinterCommandQueue("Bar"));
            Assert.Empty(host.Ports["bar"].Written);
        }

        [Fact]
        public void APrinterTurnedBackOnPrintsItsJobAndReportsReady()
        {
            using var host = new PrintingServiceHost();
            host.Ports["bar"].OpenError = "Printer is off";
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            host.WaitUntil(() => host.Service.CanPrinterReceiveCommands("Bar"));
            host.Service.QueueTextDocument("Bar", new TextDocument("waiter", "first"));
            host.WaitUntil(() => host.Service.GetPrinterStatus("Bar").Status == PrinterStatus.Error);

            // Clearing the error lets the next open succeed, so the waiting job prints.
            host.Ports["bar"].OpenError = null;
            host.WaitUntil(() => !host.Service.GetPrinterCommandQueue("Bar").Any());

            // The status asked for is refreshed by the printing thread, as the app polls it.
            host.WaitUntil(() => host.Service.GetPrinterStatus("Bar").Status == PrinterStatus.Ready);
        }

        [Fact]
        public void QueuedJobsSurviveARestartAndArePrinted()
        {
            string databasePath;
            using (var host = new PrintingServiceHost())
            {
                // Kept so the second host loads the same stored printers and queue.
                databasePath = host.DatabasePath;
                host.Ports["bar"].OpenError = "Printer is off";
                host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
                host.WaitUntil(() => host.Service.CanPrinterReceiveCommands("Bar"));
                var document = new TextDocument("waiter", "kept");
                document.Operations.Add(new PrintLineOperation(document.AddLineFormat(@"{\Al}"), "after restart"));
                host.Service.QueueTextDocument("Bar", document);
            }

            // The new host's bar port has no open error, so the stored printer's queued job can be
            // printed.
            using var restarted = new PrintingServiceHost(databasePath);
            restarted.WaitUntil(() => !restarted.Service.GetPrinterCommandQueue("Bar").Any());

            Assert.Equal(new[] { "after restart       ", "" }, EscPos.Lines(restarted.Ports["bar"].Written.ToArray()));
        }
    }

    /// <summary>
    /// Covers adding, editing, setting as default, deleting, validating, persisting and finding
    /// printer records by name.
    /// </summary>
    public class PrinterRecordTests
    {
        [Fact]
        public void PrintersAreAddedEditedMadeDefaultAndDeleted()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar", isDefault: true));
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Kitchen", "kitchen"));

            var edited = PrintingServiceHost.TextPrinter("Kitchen 2", "kitchen", columns: 32);
            // A lowercase lookup finds Kitchen. The edit keeps the stored Id and is addressed by
            // the old name.
            edited.Id = host.Service.GetPrinterByName("kitchen").Id;
            host.Service.UpdatePrinter("Kitchen", edited);
            host.Service.SetAsDefault("Kitchen 2");
            // Deleting the former default leaves Kitchen 2 as the only printer and the default. A
            // status lookup for Bar then fails with NonExistingPrinter.
            host.Service.DeletePrinter("Bar");

            var printer = Assert.Single(host.Service.GetPrinters());
            Assert.Equal("Kitchen 2", printer.Name);
            Assert.True(printer.Default);
            Assert.Equal(32, ((EpsonTMT88CompatiblePrinterSettings)printer.Settings).ColumnNumber);
            Assert.Equal("Kitchen 2", host.Service.GetDefaultPrinter().Name);
            Assert.Equal(PrintingServiceErrorCode.NonExistingPrinter,
                Assert.Throws<PrintingServiceException>(() => host.Service.GetPrinterStatus("Bar")).ErrorCode);
        }

        [Fact]
        public void DuplicateNamesAndInvalidSettingsAreRefused()
        {
            using var host = new PrintingServiceHost();
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar"));
            var noPort = PrintingServiceHost.TextPrinter("Terrace", "terrace");
            ((EpsonTMT88CompatiblePrinterSettings)noPort.Settings).PortSettings.FilePort = null;

            // " bar " collides with Bar, so names are compared with surrounding spaces and case
            // ignored.
            var duplicate = Assert.Throws<PrintingServiceException>(() => host.Service.AddPrinter(PrintingServiceHost.TextPrinter(" bar ", "other")));
            // A printer with no FilePort fails settings validation. Neither refused printer is
            // added.
            var invalid = Assert.Throws<PrintingServiceException>(() => host.Service.AddPrinter(noPort));

            Assert.Equal(PrintingServiceErrorCode.PrinterExists, duplicate.ErrorCode);
            Assert.Equal(PrintingServiceErrorCode.InvalidPrinterSettings, invalid.ErrorCode);
            Assert.Single(host.Service.GetPrinters());
        }

        [Fact]
        public void SettingsAndPrintersSurviveASaveAndLoad()
        {
            string databasePath;
            using (var host = new PrintingServiceHost())
            {
                databasePath = host.DatabasePath;
                // The stored settings and the printer record are read back by a new host on the
                // same database.
                host.Service.UpdateSettings(new Settings { LogLevel = LogLevel.Debug });
                host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Bar", "bar", columns: 48, isDefault: true));
            }

            using var reloaded = new PrintingServiceHost(databasePath);

            Assert.Equal(LogLevel.Debug, reloaded.Service.GetSettings().LogLevel);
            var settings = Assert.IsType<EpsonTMT88CompatiblePrinterSettings>(reloaded.Service.GetDefaultPrinter().Settings);
            Assert.Equal(48, settings.ColumnNumber);
            Assert.Equal("bar", settings.PortSettings.FilePort.FileName);
        }

        [Fact]
        public void StoredPrintersAreFoundByNameAsTheServiceFindsThem()
        {
            using var host = new PrintingServiceHost();
            // The name contains non-ASCII letters.
            host.Service.AddPrinter(PrintingServiceHost.TextPrinter("Šank Bašta", "bar"));

            // A lowercase lookup matches Š, and so do setting the default and deleting by name.
            Assert.NotNull(host.Service.GetPrinterByName("šank bašta"));
            host.Service.SetAsDefault("šank bašta");
            Assert.Equal("Šank Bašta", host.Service.GetDefaultPrinter().Name);
            host.Service.DeletePrinter("šank bašta");
            Assert.Empty(host.Service.GetPrinters());
        }
    }
}
