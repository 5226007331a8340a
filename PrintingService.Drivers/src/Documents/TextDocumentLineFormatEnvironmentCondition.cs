namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Line format environment condition
    /// </summary>
    public class TextDocumentLineFormatEnvironmentCondition
    {
    }
}
