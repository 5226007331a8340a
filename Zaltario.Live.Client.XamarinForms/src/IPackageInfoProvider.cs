namespace Zaltario.Live.Client
{
    /// <summary>
    /// The installed app's version, given by the platform head through DependencyService.
    /// </summary>
    public interface IPackageInfoProvider
    {
        /// <summary>The version name, such as "1.0".</summary>
        string GetBuildNumber();

        /// <summary>The integer version code the server compares with the latest one.</summary>
        int GetVersionNumber();
    }
}
