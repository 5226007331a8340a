/*
 * Wraps a Java response class for managed code. Each member forwards through JNI to the Java
 * method named in its signature string, which is looked up through the shared _members table. The
 * constructors turn managed strings and an optional byte array into JNI local references, create
 * the Java object, and free those references in finally blocks. Amount, Receipt and Encode are
 * registered with handlers. Each handler caches a delegate to an n_ method, so Java calls can
 * reach managed overrides. Decode wraps the object Java builds from a TLVContainer, and Encode
 * returns one.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Ellevia.Psecr.Tlv;

namespace Com.Ellevia.Psconnector.Messages.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='BalanceRsp']"
	[Register ("com/ellevia/psconnector/messages/response/BalanceRsp", DoNotGenerateAcw=true)]
	public class BalanceRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage {
		/// <summary>
		/// There is one table per class, shared by all instances and bound to the Java class by its
		/// JNI name. Every signature string used below must exist on that Java class, or the lookup
		/// fails when it is first used.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/BalanceRsp", typeof (BalanceRsp));

		/// <summary>
		/// This is the JNI handle of the Java class, taken from the table above.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the binding runtime the Java class and managed
		/// type that the members of this wrapper belong to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one. GetObject takes this path, as in
		/// Decode. transfer says whether the wrapper takes over the given reference.
		/// </summary>
		protected BalanceRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for calls from Java into getAmount. GetGetAmountHandler creates it on
		/// first request.
		/// </summary>
		static Delegate cb_getAmount;
		public virtual unsafe long Amount {
			[global::Android.Runtime.RegisterAttribute ("getAmount", "()J", "GetGetAmountHandler")]
			get {
				// No arguments are passed, so null stands for an empty argument list. The Java
				// long is returned as a C# long.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getAmount.()J", this, null);
			}
		}

		/// <summary>
		/// Arguments must follow the JNI signature of two longs, two strings, a boolean and a
		/// string: amount, crn, rspCode, message, result, receipt. The same signature string
		/// appears in the attribute, the Start call and the Finish call, so all three must change
		/// together.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
		public unsafe BalanceRsp (long amount, long crn, string rspCode, string message, bool result, string receipt)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already non-zero when the runtime has attached this object to an
			// existing Java instance. Creating a second Java object would then leave two peers.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference. The finally block deletes it whether or
			// not creation throws.
			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_receipt = JNIEnv.NewString (receipt);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [6];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue (crn);
				__args [2] = new JniArgumentValue (native_rspCode);
				__args [3] = new JniArgumentValue (native_message);
				__args [4] = new JniArgumentValue (result);
				__args [5] = new JniArgumentValue (native_receipt);
				// StartCreateInstance creates the Java object for this runtime type. For a managed
				// subclass it only allocates the object. SetHandle lets the wrapper own the
				// returned local reference, and FinishCreateInstance then completes construction
				// with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_rspCode);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_receipt);
			}
		}

		/// <summary>
		/// Same as the constructor above, with customTlv passed as a Java byte array in a seventh
		/// slot.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
		public unsafe BalanceRsp (long amount, long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_receipt = JNIEnv.NewString (receipt);
			// The managed bytes are copied into a new Java array.
			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [7];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue (crn);
				__args [2] = new JniArgumentValue (native_rspCode);
				__args [3] = new JniArgumentValue (native_message);
				__args [4] = new JniArgumentValue (result);
				__args [5] = new JniArgumentValue (native_receipt);
				__args [6] = new JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_rspCode);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_receipt);
				// After the call, the Java array's contents are copied back into customTlv, so
				// changes Java made are visible to the caller. A null customTlv has nothing to
				// copy back or delete.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv reachable until the copy-back has finished.
				GC.KeepAlive (customTlv);
			}
		}

		static Delegate cb_getReceipt;
		public virtual unsafe string Receipt {
			[global::Android.Runtime.RegisterAttribute ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
			get {
				// With TransferLocalRef, GetString converts the returned Java string and releases
				// its local reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getReceipt.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static factory. A null container reaches Java as a null reference. GetObject wraps the
		/// returned local reference, reusing an existing managed peer if there is one, and releases
		/// the reference.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/BalanceRsp;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/BalanceRsp;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container alive while Java is still using its handle.
				GC.KeepAlive (container);
			}
		}

		static Delegate cb_encode;
		[global::Android.Runtime.RegisterAttribute ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// The TLVContainer built by Java comes back wrapped, and the wrapper takes over the
			// returned local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Creates the delegate for Java's getAmount on the first request and returns the cached
		/// one after that. The cast fixes the native shape (env, this) with a long result.
		/// </summary>
		static Delegate GetGetAmountHandler ()
		{
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAmount);
			return cb_getAmount;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed peer without taking over the caller's
		/// reference, then reads Amount, so a managed override answers the Java call.
		/// </summary>
		static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Amount;
		}

		static Delegate GetGetReceiptHandler ()
		{
			if (cb_getReceipt == null)
				cb_getReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReceipt);
			return cb_getReceipt;
		}

		static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new local reference to the managed string.
			return JNIEnv.NewString (__this.Receipt);
		}

		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BalanceRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a local reference to the container's Java object.
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}

	}
}
