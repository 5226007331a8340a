/*
 * Feeds the printer settings into the escape-sequence graphics executer: pixel width, chunk lines,
 * DPI and line feeds, with the Epson font set style fixed.
 */
using PrintingService.Abstractions;
using PrintingService.Drivers.SunmiAndroidPrinter.Abstractions;

namespace PrintingService.Drivers.SunmiAndroidPrinter
{
	public class SunmiAndroidGraphicsPrinterCommandExecuter : EscapedGraphicsPrinterCommandExecuter
	{
		public SunmiAndroidGraphicsPrinterCommandExecuter(IPrinterPort device, SunmiAndroidPrinterSettings settings) : 
			base(device, settings.WidthPx, settings.ChunkLines, settings.Dpi, 0, settings.LineFeedAfter, FontSetStyle.Epson)
		{
		}
	}
}
