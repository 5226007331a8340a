namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Line format environment condition - printer/document character width constraints
    /// </summary>
    public class TextDocumentLineFormatEnvironmentCharacterWidthCondition
    {
        /// <summary>
        ///     Min printer line width
        /// </summary>
        public int MinWidth { get; set; }

        /// <summary>
        ///     Max printer line width
        /// </summary>
        public int MaxWidth { get; set; }
    }
}
