namespace Zaltario.Live.Client
{
    /// <summary>
    /// Closes the app, given by the platform head through DependencyService.
    /// </summary>
    public interface ICloseApplication
    {
        void CloseApplication();
    }
}
