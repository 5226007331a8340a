/*
 * Guest categories from 0 to 3, with All as the default.
 */
namespace Zaltario.Fly.Server.Interface.Types {
    public enum GuestType {
        All = 0
        , VipGuest = 1
        , Client = 2
        , Represent = 3
    }
}
