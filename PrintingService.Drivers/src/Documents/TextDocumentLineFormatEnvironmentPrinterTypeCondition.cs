namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Line format environment condition - printer type constraint
    /// </summary>
    public class TextDocumentLineFormatEnvironmentPrinterTypeCondition
    {
        /// <summary>
        ///     Printer type
        /// </summary>
        public string PrinterType { get; set; }
    }
}
