namespace Zaltario.Fly.Client.Persistence.Model
{
    /// <summary>
    /// One SoftPOS card transaction as stored on the device (PersistenceMapper maps it to and from
    /// TransactionSlipData). Amount is in hundredths, DateTime is the sortable "s" format.
    /// </summary>
    public class SoftposTransactionData
    {
        public string Aid { get; set; }
        public decimal Amount { get; set; }
        public string ApplicationLabel { get; set; }
        public int Approved { get; set; }
        public string AuthorizationCode { get; set; }
        public string CardNumber { get; set; }
        public string DateTime { get; set; }
        public string MerchantId { get; set; }
        public string MerchantName { get; set; }
        public string OperationName { get; set; }
        public string ResponseCode { get; set; }
        public string StatusMessage { get; set; }
        public string Rrn { get; set; }
        public string TerminalId { get; set; }
    }
}
