/*
 * Implements the transaction-info listener on the managed side. Each Java call to OnReceive is
 * forwarded to the Handler delegate, with the sender fixed at construction and the received
 * TransactionInfo wrapped in TransactionInfoEventArgs. Nothing is raised while Handler is null.
 */
using System;
using Android.Runtime;

namespace PL.Telbenex.Smartsdk {
	[global::Android.Runtime.RegisterAttribute ("mono/pl/telbenex/smartsdk/OnTransactionInfoListenerImplementor")]
	internal sealed class IOnTransactionInfoListenerImplementor : global::Java.Lang.Object, global::PL.Telbenex.Smartsdk.IOnTransactionInfoListener {

		object sender;
		public IOnTransactionInfoListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/pl/telbenex/smartsdk/OnTransactionInfoListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<global::PL.Telbenex.Smartsdk.TransactionInfoEventArgs> Handler;

		public void OnReceive (global::PL.Telbenex.Smartsdk.Data.TransactionInfo? p0)
		{
			// Reading Handler once into a local keeps the null check and the call on the same
			// delegate, even if Handler is replaced in between.
			global::System.EventHandler<global::PL.Telbenex.Smartsdk.TransactionInfoEventArgs> handler = Handler;
			if (handler != null)
				handler (sender, new global::PL.Telbenex.Smartsdk.TransactionInfoEventArgs (p0));
		}

		internal static bool __IsEmpty (global::PL.Telbenex.Smartsdk.IOnTransactionInfoListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
