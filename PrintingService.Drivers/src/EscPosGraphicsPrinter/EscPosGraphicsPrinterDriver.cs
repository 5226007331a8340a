/*
 * Connects the raster-only ESC/POS settings to the shared port driver, and supplies the command
 * executer that derives its paper width from the preset. Cutting is always on, and kicking the
 * drawer while printing a document is always off. Every document and every kick-out gets a new
 * executer over the driver's port.
 */
using Microsoft.Extensions.Logging;
using PrintingService.Abstractions;
using PrintingService.Drivers.EscPosGraphicsPrinter.Abstractions;

namespace PrintingService.Drivers.EscPosGraphicsPrinter
{
    /// <summary>
    /// The ESC/POS printer that gets everything as raster images (printer type "Marvin", the type
    /// USB printers are added with): 203 dpi, the paper width from the preset.
    /// </summary>
    public class EscPosGraphicsPrinterDriver : PortPrinterDriver<EscPosGraphicsPrinterSettings>
    {
        public EscPosGraphicsPrinterDriver(int printerId, EscPosGraphicsPrinterSettings printerSettings,
            IPrintingServiceStorage printingServiceStorage, IPrinterPortFactory printerPortFactory, ILoggerFactory loggerFactory)
            : base(printerId, printerSettings, printingServiceStorage, printerPortFactory, loggerFactory)
        {
        }

        protected override PrinterPortSettings PortSettings => Settings.PortSettings;
        /// <summary>
        /// Fixed rather than read from settings: documents are always cut and never followed by a
        /// drawer kick. CashDrawerKickout still works through the base driver.
        /// </summary>
        protected override bool HasCutter => true;
        protected override bool UseDrawerKickOut => false;

        protected override ITextDocumentCommandExecuter CreateCommandExecuter(IPrinterPort port)
        {
            return new EscPosGraphicsPrinterCommandExecuter(port, Settings);
        }
    }

    public class EscPosGraphicsPrinterCommandExecuter : EscapedGraphicsPrinterCommandExecuter
    {
        /// <summary>
        /// The 58 mm preset gives 384 px and the 80 mm preset 576 px, both at 203 dpi. The other
        /// arguments are passed as they stand.
        /// </summary>
        public EscPosGraphicsPrinterCommandExecuter(IPrinterPort device, EscPosGraphicsPrinterSettings settings) :
            base(device, settings.Preset == EscPosGraphicsPrinterWidthPreset.Thermal58mm ? 384 : 576, 64, 203, 0, 4, FontSetStyle.Regular)
        {
        }

        /// <summary>
        /// GS V, with 0 for a full cut and 1 for a partial one, the same bytes as the Epson text
        /// executer.
        /// </summary>
        protected override byte[] CutEscape(bool full) { return new byte[] { 0x1D, 0x56, (byte)(full ? 0 : 1) }; }

        /// <summary>
        /// ESC p on pin 0, with on and off times of 25 and 250. ESC/POS counts these in 2 ms units,
        /// so 50 ms and 500 ms.
        /// </summary>
        protected override byte[] CashDrawerKickOutEscape() { return new byte[] { 0x1B, 0x70, 0, 25, 250 }; }
    }
}
