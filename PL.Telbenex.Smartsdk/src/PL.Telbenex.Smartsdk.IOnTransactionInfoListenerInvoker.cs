/*
 * Lets managed code call a Java object that implements the transaction-info listener, and lets
 * Java call into a managed implementation. The constructor checks that the handle's object
 * implements the Java interface, then keeps a global reference to that object's concrete class,
 * which Dispose releases. OnReceive resolves the Java method ID on that class once per wrapper and
 * invokes it through JNI. In the other direction, the cached callback delegate routes Java's
 * onReceive to the static native handler. That handler turns the JNI handles back into managed
 * objects and calls OnReceive on the resolved listener.
 */
using System;
using Android.Runtime;

namespace PL.Telbenex.Smartsdk {
	[global::Android.Runtime.RegisterAttribute ("pl/telbenex/smartsdk/OnTransactionInfoListener", DoNotGenerateAcw=true)]
	internal class IOnTransactionInfoListenerInvoker : global::Java.Lang.Object, global::PL.Telbenex.Smartsdk.IOnTransactionInfoListener {
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/OnTransactionInfoListener", typeof (IOnTransactionInfoListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::PL.Telbenex.Smartsdk.IOnTransactionInfoListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.IOnTransactionInfoListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle whose object does not implement the
		/// interface throws InvalidCastException before any wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "pl.telbenex.smartsdk.OnTransactionInfoListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing class_ref after deleting it stops a repeated Dispose from deleting the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnTransactionInfoListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference from GetObjectClass is local and would not outlive the current
			// JNI frame, so a global copy is kept and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_;
		static Delegate GetOnReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_Handler ()
		{
			if (cb_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_ == null)
				cb_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_);
			return cb_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_;
		}

		static void n_OnReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both handles are borrowed from the JNI call, hence DoNotTransfer; the wrappers built
			// here do not take ownership of them.
			global::PL.Telbenex.Smartsdk.IOnTransactionInfoListener __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.IOnTransactionInfoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::PL.Telbenex.Smartsdk.Data.TransactionInfo? p0 = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.TransactionInfo> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnReceive (p0);
		}
#pragma warning restore 0169

		IntPtr id_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_;
		public unsafe void OnReceive (global::PL.Telbenex.Smartsdk.Data.TransactionInfo? p0)
		{
			// The ID is looked up on the concrete class held in class_ref and stored per instance,
			// so only the first call on each wrapper pays for GetMethodID.
			if (id_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_ == IntPtr.Zero)
				id_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Lpl/telbenex/smartsdk/data/TransactionInfo;)V");
			JValue* __args = stackalloc JValue [1];
			 // A null p0 goes to Java as a zero handle, which Java receives as a null argument.
			 __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (  Handle, id_onReceive_Lpl_telbenex_smartsdk_data_TransactionInfo_, __args);
		}

	}
}
