using System.ComponentModel.DataAnnotations;
using PrintingService.Abstractions;

namespace PrintingService.Drivers.SunmiAndroidPrinter.Abstractions
{
	/// <summary>
	/// Settings of the Sunmi (or any ESC/POS raster) printer reached over Bluetooth, printer type
	/// "BTPrinter". The defaults fit 58 mm paper: 384 px at 203 dpi.
	/// </summary>
	public class SunmiAndroidPrinterSettings : PrinterSettings
	{
		public override string PrinterType => "BTPrinter";

		public int WidthPx { get; set; } = 384;

		/// <summary>Lines rendered into one raster image before it is sent.</summary>
		public int ChunkLines { get; set; } = 64;

		public double Dpi { get; set; } = 203;

		public int LineFeedAfter { get; set; } = 4;

		[Required]
		public PrinterPortSettings PortSettings { get; set; }
	}
}
