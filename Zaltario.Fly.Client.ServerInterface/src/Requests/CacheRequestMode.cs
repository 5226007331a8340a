/*
 * Three cache request modes, implicitly numbered 0, 1 and 2.
 */
namespace Zaltario.Fly.Server.Interface.Requests {
    public enum CacheRequestMode {
        RequestCacheDelta,
        RequestCacheDeltaStatusOnly,
        RequestNone
    }
}
