/*
 * Reasons numbered 1 to 3, so a default value of 0 matches none.
 */
namespace Zaltario.Fly.Server.Interface.Types {

    public enum CancellationReasonTypeEnum {
        CancelItem = 1,
        CancelOrder = 2,
        CancelReceipt = 3
    }
}
