namespace Zaltario.Live.Client
{
    /// <summary>
    /// The platform's API level, given by the platform head through DependencyService.
    /// </summary>
    public interface IGetSdkVersion
    {
        int GetSdkVersion();
    }
}
