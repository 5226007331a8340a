using System.ComponentModel.DataAnnotations;
using PrintingService.Abstractions;

namespace PrintingService.Drivers.EscPosGraphicsPrinter.Abstractions
{
    public enum EscPosGraphicsPrinterWidthPreset
    {
        Thermal58mm,
        Thermal80mm
    }

    /// <summary>
    /// Settings of the ESC/POS printer that prints everything as raster graphics ("Marvin"), the
    /// type USB printers are added with.
    /// </summary>
    public class EscPosGraphicsPrinterSettings : PrinterSettings
    {
        public override string PrinterType => "Marvin";

        public EscPosGraphicsPrinterWidthPreset Preset { get; set; } = EscPosGraphicsPrinterWidthPreset.Thermal80mm;

        [Required]
        public PrinterPortSettings PortSettings { get; set; }
    }
}
