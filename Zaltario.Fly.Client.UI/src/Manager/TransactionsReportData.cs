/*
 * Builds a report of transaction slips for one merchant and terminal, covering either a single day
 * or a from-to period. Both public constructors forward to a private one, which checks the date
 * arguments for the chosen period type. It then stores those dates and the identifiers, and sums
 * slip amounts by status into three totals. Every property except PeriodType is set only by the
 * constructors.
 */
using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Client.UI.Manager
{
    internal class TransactionsReportData
    {
        /// <summary>
        /// Selects which date properties hold data: Day uses PeriodTypeDay_Day, and Period uses the
        /// From and To pair. The unused date properties keep DateTime's default value.
        /// </summary>
        internal enum ReportPeriodType
        {
            Day,
            Period
        }

        public string MerchantName { get; private set; }
        /// <summary>
        /// Publicly settable; changing it after construction leaves the date properties exactly as
        /// the constructor set them.
        /// </summary>
        public ReportPeriodType PeriodType { get; set; }
        public DateTime PeriodTypeDay_Day { get; private set; }
        public DateTime PeriodTypePeriod_From { get; private set; }
        public DateTime PeriodTypePeriod_To { get; private set; }
        public string TerminalId { get; private set; }
        public string MerchantId { get; private set; }
        public IEnumerable<TransactionSlipData> TransactionSlips { get; private set; }
        public double TotalApproved { get; private set; }
        public double TotalDenied { get; private set; }
        public double TotalCanceled { get; private set; }

        /// <summary>
        /// Validation runs as a separate pass before any assignment, so a bad argument throws after
        /// only PeriodType has been stored.
        /// </summary>
        private TransactionsReportData(string merchantName, ReportPeriodType periodType, DateTime? day, DateTime? dateTimeFrom, DateTime? dateTimeTo, string terminalId, string merchantId, IEnumerable<TransactionSlipData> transactionSlips)
        {
            PeriodType = periodType;
            switch (PeriodType)
            {
                case ReportPeriodType.Day:
                    // A Day report with no day throws ArgumentNullException naming the day
                    // parameter.
                    if (day == null)
                        throw new ArgumentNullException("day");
                    break;
                case ReportPeriodType.Period:
                    // A Period report missing either bound throws ArgumentException; nothing here
                    // requires From to precede To.
                    if (dateTimeFrom == null || dateTimeTo == null)
                        throw new ArgumentException("dateTimeFrom and dateTimeTo must have a value");
                    break;
            }

            MerchantName = merchantName;
            // Only the properties for the chosen type are assigned. The .Value calls cannot throw
            // here, because the first switch has already rejected the nulls.
            switch (PeriodType)
            {
                case ReportPeriodType.Day:
                    PeriodTypeDay_Day = day.Value;
                    break;
                case ReportPeriodType.Period:
                    PeriodTypePeriod_From = dateTimeFrom.Value;
                    PeriodTypePeriod_To = dateTimeTo.Value;
                    break;
            }

            TerminalId = terminalId;
            MerchantId = merchantId;
            // The sequence reference is kept as given; the loop below enumerates it, so a lazily
            // built sequence runs again for any later reader.
            TransactionSlips = transactionSlips;
            TotalApproved = 0;
            TotalDenied = 0;
            // A null slip list leaves all three totals at zero.
            TotalCanceled = 0;

            if (transactionSlips != null)
            {
                // Every slip adds to exactly one total: approved, denied, or cancelled (reversed).
                // Example: approved 10.5 and 4, denied 3, reversed 2, gives TotalApproved 14.5,
                // TotalDenied 3 and TotalCanceled 2.
                foreach (TransactionSlipData transactionSlip in transactionSlips)
                {
                    // A null element in the sequence throws NullReferenceException here, and a
                    // status value outside the three checked ones adds to no total.
                    if (transactionSlip.Status == TransactionSlipStatus.Approved)
                        TotalApproved += transactionSlip.Amount;
                    if (transactionSlip.Status == TransactionSlipStatus.Denied)
                        TotalDenied += transactionSlip.Amount;
                    if (transactionSlip.Status == TransactionSlipStatus.Reversed)
                        TotalCanceled += transactionSlip.Amount;
                }
            }
        }

        /// <summary>
        /// Period report: passes null for the day, so PeriodTypeDay_Day keeps DateTime.MinValue.
        /// </summary>
        public TransactionsReportData(string merchantName, DateTime periodFrom, DateTime periodTo, string terminalId, string merchantId, IEnumerable<TransactionSlipData> transactionSlips) : this(merchantName, ReportPeriodType.Period, null, periodFrom, periodTo, terminalId, merchantId, transactionSlips)
        {
        }

        /// <summary>
        /// Day report: passes null for both bounds, so PeriodTypePeriod_From and
        /// PeriodTypePeriod_To keep DateTime.MinValue.
        /// </summary>
        public TransactionsReportData(string merchantName, DateTime day, string terminalId, string merchantId, IEnumerable<TransactionSlipData> transactionSlips) : this(merchantName, ReportPeriodType.Day, day, null, null, terminalId, merchantId, transactionSlips)
        {
        }
    }
}
