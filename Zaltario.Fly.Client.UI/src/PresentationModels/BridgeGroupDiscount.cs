
/*
 * Maps a group's manual-discount flag, guest presence and amount to an IDiscount: a shared
 * instance reporting 0, a new instance holding the amount as a double, or a shared instance
 * reporting null.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    internal class BridgeGroupDiscount
    {
        private BridgeGroupDiscount()
        {

        }

        public static IDiscount Resolve(bool hasManualDiscount, bool hasGuest, decimal discount)
        {
            // Zero applies only when a guest is present. For example, (true, false, 0) gives a
            // ManualGroupDiscount of 0, and (false, true, 5) gives the null discount.
            if (hasGuest && hasManualDiscount && discount == decimal.Zero)
            {
                return _ZeroGroupDiscount;
            }
            else if (hasManualDiscount)
            {
                return new ManualGroupDiscount(discount);
            }

            return _NullGroupDiscount;
        }

        private sealed class NullGroupDiscount : IDiscount
        {
            public double? Value => null;
        }

        private sealed class ManualGroupDiscount : IDiscount
        {
            private double _Value;

            public ManualGroupDiscount(decimal value)
            {
                _Value = (double)value;
            }

            public double? Value => _Value;
        }

        private sealed class ZeroGroupDiscount : IDiscount
        {
            public double? Value => 0;
        }

        private static IDiscount _ZeroGroupDiscount = new ZeroGroupDiscount();
        private static IDiscount _NullGroupDiscount = new NullGroupDiscount();
    }
}
