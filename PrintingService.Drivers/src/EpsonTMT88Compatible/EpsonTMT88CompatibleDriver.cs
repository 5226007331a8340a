/*
 * Connects ESC/POS text-mode settings to the shared port driver. PortPrinterDriver opens the port
 * and runs documents, while this class reads the port settings, cutter flag and drawer flag from
 * the settings object. Each call creates a new EpsonTMT88CompatibleCommandExecuter over the port
 * given, reading column counts and indent from the same settings.
 */
using Microsoft.Extensions.Logging;
using PrintingService.Abstractions;
using PrintingService.Drivers.EpsonTMT88Compatible.Abstractions;

namespace PrintingService.Drivers.EpsonTMT88Compatible
{
    /// <summary>
    /// ESC/POS text-mode driver.
    /// </summary>
    public class EpsonTMT88CompatibleDriver : PortPrinterDriver<EpsonTMT88CompatiblePrinterSettings>
    {
        public EpsonTMT88CompatibleDriver(int printerId, EpsonTMT88CompatiblePrinterSettings printerSettings,
            IPrintingServiceStorage printingServiceStorage, IPrinterPortFactory printerPortFactory, ILoggerFactory loggerFactory)
            : base(printerId, printerSettings, printingServiceStorage, printerPortFactory, loggerFactory)
        {
        }

        protected override PrinterPortSettings PortSettings => Settings.PortSettings;
        protected override bool HasCutter => Settings.HasCutter;
        protected override bool UseDrawerKickOut => Settings.UseDrawerKickOut;

        protected override ITextDocumentCommandExecuter CreateCommandExecuter(IPrinterPort port)
        {
            return new EpsonTMT88CompatibleCommandExecuter(port, Settings);
        }
    }
}
