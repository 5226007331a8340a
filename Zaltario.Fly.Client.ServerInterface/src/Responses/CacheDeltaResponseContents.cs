/*
 * Three response content kinds, implicitly 0, 1 and 2 (Void).
 */
namespace Zaltario.Fly.Server.Interface.Responses {
    public enum CacheDeltaResponseContents {
        CacheDelta,
        CacheDeltaSyncStatus,
        /// <summary>
        /// Void
        /// </summary>
        Void
    }
}
