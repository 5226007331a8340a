namespace Zaltario.Fly.Client.UI
{
    /// <summary>
    /// State of a card transaction slip; a slip that was not approved is read back as Reversed.
    /// </summary>
    public enum TransactionSlipStatus
    {
        Approved,
        Denied,
        Reversed
    }
}
