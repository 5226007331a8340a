namespace Zaltario.Fly.Client.UI
{
    /// <summary>
    /// Only these two states are counted in report totals.
    /// </summary>
    public enum TransactionSlipStatus
    {
        Approved,
        Denied
    }
}
