/*
 * Two version mismatch kinds: ServerTooOld is 0, ClientTooOld is 1.
 */
namespace Zaltario.Fly.Server.Interface.Responses {
    public enum VersionIncompatibilityType {
        ServerTooOld,
        ClientTooOld
    }
}
