using System.ComponentModel.DataAnnotations;
using PrintingService.Abstractions;

namespace PrintingService.Drivers.EpsonTMT88Compatible.Abstractions
{
    /// <summary>
    /// Settings of an ESC/POS printer driven in text mode (PrinterParameterConsts'
    /// EpsonTMT88CompatibleDriver): column counts of font A and font B, indent, cutter and drawer.
    /// </summary>
    public class EpsonTMT88CompatiblePrinterSettings : PrinterSettings
    {
        public override string PrinterType => "EpsonTMT88CompatibleDriver";

        [Range(1, 100)]
        public int ColumnNumber { get; set; } = 42;

        [Range(1, 100)]
        public int CondensedColumnNumber { get; set; } = 56;

        [Range(0, 20)]
        public int Indent { get; set; }

        public bool HasCutter { get; set; } = true;

        public bool UseDrawerKickOut { get; set; }

        [Required]
        public PrinterPortSettings PortSettings { get; set; }
    }
}
