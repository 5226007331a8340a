/*
 * Builds soft POS transaction reports from closed transactions in the local database and sends
 * them to the slip printer. Both report methods go through GetTransactionData, which loads the
 * records for a date range and maps each one through PersistenceMapper. It also takes the merchant
 * and terminal header fields from the first slip. The daily report uses today for both ends of the
 * range.
 */
using MobileFramework.UI.PresentationModels;
using System.Collections.Generic;
using System;
using Zaltario.Fly.Client.UI.Manager;
using System.Linq;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmTurnover : PmBase
	{
        public void DailySoftPosReport()
        {

			string merchantName;
			string terminalId;
			string merchantId;
			IEnumerable<TransactionSlipData> slips;
			// Merchant and terminal details come from the report's transactions; with none they
			// stay empty strings.
			GetTransactionData(DateTime.Today, DateTime.Today, out merchantName, out terminalId, out merchantId, out slips);

			TransactionSlipPrinter.PrintTransactionsReport(new TransactionsReportData(merchantName, DateTime.Today, terminalId, merchantId, slips));
        }

		public void PeriodSoftPosReport(DateTime dateFrom, DateTime dateTo)
		{
			string merchantName;
			string terminalId;
			string merchantId;
			IEnumerable<TransactionSlipData> slips;
			GetTransactionData(dateFrom, dateTo, out merchantName, out terminalId, out merchantId, out slips);

			// Unlike the daily report, both range ends are passed on to the report data.
			TransactionSlipPrinter.PrintTransactionsReport(new TransactionsReportData(merchantName, dateFrom, dateTo, terminalId, merchantId, slips));
		}

		public IEnumerable<TransactionSlipData> GetTransactions()
		{
			// Covers closed transactions from 300 days before today up to today.
			var dateFrom = DateTime.Today.AddDays(-300);
			var periodTransactionsData = PmDatabase.Default.Db.GetPeriodSoftPosTransactionData(dateFrom, DateTime.Today, isClosed: true);
			return periodTransactionsData.Select(s => PersistenceMapper.Parse(s));
		}

		static void GetTransactionData(DateTime dateFrom, DateTime dateTo, out string merchantName, out string terminalId, out string merchantId, out IEnumerable<TransactionSlipData> slips)
		{
			merchantName = string.Empty;
			terminalId = string.Empty;
			merchantId = string.Empty;
			var data = PmDatabase.Default.Db.GetPeriodSoftPosTransactionData(dateFrom, dateTo, isClosed: true);
			// A deferred projection: FirstOrDefault below parses only the first record, and each
			// later enumeration, such as when the report is printed, parses the records again.
			slips = data.Select(s => PersistenceMapper.Parse(s));
			var slip = slips.FirstOrDefault();
			if (slip != null)
			{
				merchantId = slip.MerchantId;
				merchantName = slip.MerchantName;
				terminalId = slip.TerminalId;
			}
		}

		public void CancelTransaction(TransactionSlipData item)
        {
        }

        public void CancelLastTransaction()
        {
        }

        /// <summary>
        /// Returns a new slip with fixed field values on each call; nothing is read from the
        /// database.
        /// </summary>
        public TransactionSlipData GetLastTransaction()
        {
			return new TransactionSlipData
			{
				Aid = "aid",
				Amount = 10.0d,
				AuthorizationCode = "ac",
				CardNumber = "1",
				MerchantId = "M123",
				MerchantName = "MerchantName",
				TerminalId = "T123",
				Status = TransactionSlipStatus.Approved,
				OperationName = "Operation"
			};
        }
    }
}
