#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	/// <summary>
	/// Receives the last transaction from API.LastTransactionInfo. Its invoker and implementor stand
	/// in files of their own.
	/// </summary>
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/OnTransactionInfoListener", DoNotGenerateAcw=true)]
	public interface IOnTransactionInfoListener : global::Android.Runtime.IJavaObject {

		void OnReceive (global::PL.Telbenex.Smartsdk.Data.TransactionInfo p0);

	}
}
