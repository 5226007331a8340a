/*
 * Carries the TransactionInfo received by the transaction-info listener to .NET event handlers,
 * read-only through P0.
 */
using System;
namespace PL.Telbenex.Smartsdk {
	public class TransactionInfoEventArgs : global::System.EventArgs {

		public TransactionInfoEventArgs (global::PL.Telbenex.Smartsdk.Data.TransactionInfo p0)
		{
			this.p0 = p0;
		}

		global::PL.Telbenex.Smartsdk.Data.TransactionInfo p0;
		public global::PL.Telbenex.Smartsdk.Data.TransactionInfo P0 {
			get { return p0; }
		}
	}
}
