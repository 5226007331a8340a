namespace Zaltario.Live.Client
{
    /// <summary>
    /// The device clipboard, given by the platform head through DependencyService.
    /// </summary>
    public interface IClipboard
    {
        string GetTextFromClipBoard();
    }
}
