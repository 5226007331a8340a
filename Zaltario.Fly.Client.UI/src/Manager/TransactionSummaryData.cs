/*
 * Plain holder pairing a terminal string with a date, with no validation.
 */
using System;

namespace Zaltario.Fly.Client.UI.Manager
{
    internal class TransactionSummaryData
    {
        public string Terminal { get; set; }
        public DateTime Datum { get; set; }
    }
}
