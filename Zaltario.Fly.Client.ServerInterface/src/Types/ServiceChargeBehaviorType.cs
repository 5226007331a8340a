/*
 * Four explicit modes from 0 to 3, with NoServiceCharge as the default.
 */
namespace Zaltario.Fly.Server.Interface.Types {
    public enum ServiceChargeBehaviorType {
        NoServiceCharge = 0,
        IncreaseItemPrices = 1,
        ExpressAtOrderLevel = 2,
        AddServiceChargeItem = 3
    }
}
