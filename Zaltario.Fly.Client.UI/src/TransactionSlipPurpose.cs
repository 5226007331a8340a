/*
 * Party a transaction slip is for; Merchant equals zero and is the default.
 */
namespace Zaltario.Fly.Client.UI
{
    public enum TransactionSlipPurpose
    {
        Merchant,
        Customer
    }
}
