/*
 * Wraps a Java response class that matches BalanceRsp without an amount. It adds Receipt, Encode
 * and Decode to the fields that BaseResponse exposes. Constructors marshal managed strings and an
 * optional byte array into JNI local references, create the Java object, and free the references
 * in finally blocks. Receipt and Encode are registered with handlers whose cached delegates route
 * Java calls to managed overrides through the n_ methods.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Ellevia.Psecr.Tlv;

namespace Com.Ellevia.Psconnector.Messages.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='CardVerificationRsp']"
	[Register ("com/ellevia/psconnector/messages/response/CardVerificationRsp", DoNotGenerateAcw=true)]
	public class CardVerificationRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage {
		/// <summary>
		/// There is one table per class, bound to the Java class by its JNI name. Every signature
		/// string below must exist on that class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/CardVerificationRsp", typeof (CardVerificationRsp));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class and managed type that this wrapper's members belong to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. GetObject uses this path in Decode, and subclass chains
		/// pass a zero handle.
		/// </summary>
		protected CardVerificationRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Arguments follow the JNI signature: crn, rspCode, message, result, receipt. The
		/// attribute and both create calls share this string and must change together.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
		public unsafe CardVerificationRsp (long crn, string rspCode, string message, bool result, string receipt)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the runtime attached this object to an existing Java
			// instance. No second object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Local string references, deleted in finally whether or not creation throws.
			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_receipt = JNIEnv.NewString (receipt);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_rspCode);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (result);
				__args [4] = new JniArgumentValue (native_receipt);
				// Start creates the Java object, or only allocates it for a managed subclass.
				// SetHandle then binds it, and Finish completes construction with the same
				// arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_rspCode);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_receipt);
			}
		}

		/// <summary>
		/// Same as above, with customTlv passed as a Java byte array in a sixth slot.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
		public unsafe CardVerificationRsp (long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv)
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
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [6];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_rspCode);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (result);
				__args [4] = new JniArgumentValue (native_receipt);
				__args [5] = new JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_rspCode);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_receipt);
				// The Java array is copied back into customTlv so the caller sees changes Java
				// made, and then deleted. A null customTlv skips both steps.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv reachable until the copy-back has finished.
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getReceipt, created once by GetGetReceiptHandler.
		/// </summary>
		static Delegate cb_getReceipt;
		public virtual unsafe string Receipt {
			[global::Android.Runtime.RegisterAttribute ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
			get {
				// GetString converts the returned Java string and releases its local reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getReceipt.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static factory. A null container is passed as a null reference. The returned local
		/// reference is wrapped, or matched to an existing peer, and released.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/CardVerificationRsp;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.CardVerificationRsp Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/CardVerificationRsp;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.CardVerificationRsp> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container alive while Java is still using its handle.
				GC.KeepAlive (container);
			}
		}

		static Delegate cb_encode;
		[global::Android.Runtime.RegisterAttribute ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// The TLVContainer built by Java comes back wrapped, and the wrapper owns the returned
			// reference.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Builds the delegate on the first request and returns the cached one after that. Its
		/// native shape is (env, this) with a reference result.
		/// </summary>
		static Delegate GetGetReceiptHandler ()
		{
			if (cb_getReceipt == null)
				cb_getReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReceipt);
			return cb_getReceipt;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed peer without owning Java's reference and
		/// reads Receipt, which a subclass may override. The result goes back as a new local string
		/// reference.
		/// </summary>
		static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.CardVerificationRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.CardVerificationRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Receipt);
		}

		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		/// <summary>
		/// Finds the managed peer, calls Encode, and gives Java a local reference to the resulting
		/// container.
		/// </summary>
		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.CardVerificationRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.CardVerificationRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}

	}
}
