/*
 * Wraps a Java settlement response that holds a number, a response code, a message, a success
 * flag, a receipt and, optionally, custom TLV bytes, so managed code can build one, read its
 * receipt and convert it to and from a TLVContainer. Each constructor turns its arguments into JNI
 * values, has the Java class create the object, and binds the returned handle to this wrapper.
 * Receipt, Encode and Decode forward to the Java methods through the shared _members table. The
 * cached cb_ delegates and their handler methods let a Java call to getReceipt or encode reach a
 * managed override.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Response
{
	[Register ("com/ellevia/psconnector/messages/response/SettleRsp", DoNotGenerateAcw=true)]
	public partial class SettleRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage {

		/// <summary>
		/// JNI class handle for this Java type, taken from the shared member table so other binding
		/// code can refer to the class without looking it up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base class's member lookups at this type's table, so calls made through
		/// JniPeerMembers resolve against this Java class and not the base response class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, as when GetObject in Decode needs a managed
		/// peer; transfer says whether this wrapper takes over the given reference.
		/// </summary>
		protected SettleRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One table per class, keyed by the Java class name; every constructor, property and
		/// method below resolves its JNI IDs through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/SettleRsp", typeof (SettleRsp));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SettleRsp']/constructor[@name='SettleRsp' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String']]"
		[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
		public unsafe SettleRsp (long crn, string? rspCode, string? message, bool result, string? receipt)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this wrapper is already bound to a Java instance, for example
			// when Java created the object itself, so creating a second Java object here would be
			// wrong.
			if (Handle != IntPtr.Zero)
				return;

			// These local references must stay valid until the Java constructor returns; the
			// finally block frees all three whether construction succeeds or throws.
			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_receipt = JNIEnv.NewString (receipt);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_rspCode);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (result);
				__args [4] = new JniArgumentValue (native_receipt);
				// The signature string must match the Register attribute and the order of __args;
				// StartCreateInstance yields the new object for the runtime type, which may be a
				// managed subclass.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", ((object) this).GetType (), __args);
				// TransferLocalRef hands the local reference to this wrapper, which then owns it,
				// so it is not deleted here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Called only after SetHandle, with the same signature and arguments, so the
				// wrapper is already bound when construction completes.
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_rspCode);
					JNIEnv.DeleteLocalRef (native_message);
					JNIEnv.DeleteLocalRef (native_receipt);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SettleRsp']/constructor[@name='SettleRsp' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='byte[]']]"
		[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
		public unsafe SettleRsp (long crn, string? rspCode, string? message, bool result, string? receipt, byte[]? customTlv)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_receipt = JNIEnv.NewString (receipt);
			// NewArray copies the managed bytes into a fresh Java byte array that the Java
			// constructor receives.
			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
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
				// After the call, CopyArray writes the Java array back into customTlv, so any
				// change the Java side made to the bytes shows in the caller's array; with no
				// array passed, both the copy and the delete are skipped.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv reachable until the native call and the copy back have finished.
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Built on first request and then reused, so every Java call to getReceipt goes through
		/// the same delegate.
		/// </summary>
		static Delegate cb_getReceipt;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Receipt names this method; it supplies the callback used when
		/// Java dispatches getReceipt to a managed subclass.
		/// </summary>
		static Delegate GetGetReceiptHandler ()
		{
			if (cb_getReceipt == null)
				cb_getReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReceipt);
			return cb_getReceipt;
		}

		static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the reference belongs to the Java caller and must not be
			// taken over or freed here.
			global::Com.Ellevia.Psconnector.Messages.Response.SettleRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SettleRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the managed Receipt lets a subclass override answer; its value goes back to
			// Java as a new string.
			return JNIEnv.NewString (__this.Receipt);
		}
#pragma warning restore 0169

		public virtual unsafe string? Receipt {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SettleRsp']/method[@name='getReceipt' and count(parameter)=0]"
			[Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
			get {
				const string __id = "getReceipt.()Ljava/lang/String;";
				try {
					// Calls getReceipt on the Java object through a virtual call with no
					// arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the Java string and frees its local reference because of
					// TransferLocalRef.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SettleRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/SettleRsp;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.SettleRsp? Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/SettleRsp;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is passed on as a null Java reference instead of failing here;
				// the Java decode method decides what that yields.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned Java object as a SettleRsp, taking over its local reference;
				// a null result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SettleRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container alive until the static call has returned, so its Java handle
				// cannot be released during the call.
				GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// Cached callback for Java calls to encode, created once by GetEncodeHandler.
		/// </summary>
		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.SettleRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SettleRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives the Java caller a new local reference to the container that
			// the managed Encode returns.
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SettleRsp']/method[@name='encode' and count(parameter)=0]"
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer? Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				// Runs the Java encode on this object and wraps the returned TLVContainer, taking
				// over its local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
