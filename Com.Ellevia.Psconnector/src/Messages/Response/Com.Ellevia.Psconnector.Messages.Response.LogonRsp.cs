/*
 * Wraps the Java LogonRsp class so managed code can build, read, decode and encode logon responses
 * through JNI. The constructors pass crn, the response code, the message and the result flag to
 * the matching Java constructor. Longer forms also pass a receipt and raw custom TLV bytes. The
 * returned Java object is kept as this peer's handle. Decode turns a TLVContainer into a LogonRsp,
 * Encode does the reverse, and Receipt reads one field back. Every call is looked up by JNI
 * signature through the shared _members table. Java reaches managed overrides of Receipt and
 * Encode through the n_ callbacks that the handler methods supply.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Response {
	/// <summary>
	/// Binds this type to the named Java class; DoNotGenerateAcw means no Java wrapper class is
	/// made for it, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/response/LogonRsp", DoNotGenerateAcw=true)]
	public class LogonRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage {
		/// <summary>
		/// Per-type lookup table shared by every constructor, method and property here. Each Java
		/// member is resolved through it by name and JNI signature, so the class path must match
		/// the Java class exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ellevia/psconnector/messages/response/LogonRsp", typeof (LogonRsp));

		/// <summary>
		/// Hides the base class_ref, so code at this level gets the LogonRsp Java class handle
		/// rather than the one for BaseResponse.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime uses this when it wraps a Java object that already exists, such as the
		/// result of Decode, instead of creating a new one.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "Constructor required for JNI marshaling")]
		protected LogonRsp (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Points the inherited Java.Lang.Object plumbing at this type's member table, so base
		/// calls resolve against LogonRsp.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle for this level of the hierarchy, paired with ThresholdType below.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type that belongs with ThresholdClass for this level of the hierarchy.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='LogonRsp']/constructor[@name='LogonRsp' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Z)V", "")]
		public unsafe LogonRsp (long crn, string? rspCode, string? message, bool result)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, as when Java created it and
			// the runtime is attaching this managed peer. In that case a second Java instance must
			// not be made.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference, which the finally block below must
			// delete.
			global::System.IntPtr native_rspCode = global::Android.Runtime.JNIEnv.NewString (rspCode);
			global::System.IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				// One argument slot per parameter in the signature: J (long), two Strings and Z
				// (boolean) make 4 slots, in the same order as the Java constructor.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (crn);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_rspCode);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_message);
				__args [3] = new global::Java.Interop.JniArgumentValue (result);
				// Passing the runtime type lets the Java side create a managed subclass's wrapper
				// class instead of plain LogonRsp when this object is a subclass instance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z)V", ((object) this).GetType (), __args);
				// The handle is stored before FinishCreateInstance runs the Java constructor, so
				// callbacks made during that constructor find this managed peer. TransferLocalRef
				// hands the local reference over to the peer.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z)V", this, __args);
			} finally {
				// Runs even if construction throws, so the string references never leak from the
				// limited JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_rspCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='LogonRsp']/constructor[@name='LogonRsp' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
		public unsafe LogonRsp (long crn, string? rspCode, string? message, bool result, string? receipt)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Same flow as the four-argument constructor, with receipt added as a fifth argument.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			global::System.IntPtr native_rspCode = global::Android.Runtime.JNIEnv.NewString (rspCode);
			global::System.IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			global::System.IntPtr native_receipt = global::Android.Runtime.JNIEnv.NewString (receipt);
			try {
				// Five slots for (J, String, String, Z, String).
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (crn);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_rspCode);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_message);
				__args [3] = new global::Java.Interop.JniArgumentValue (result);
				__args [4] = new global::Java.Interop.JniArgumentValue (native_receipt);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_rspCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_receipt);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='LogonRsp']/constructor[@name='LogonRsp' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
		public unsafe LogonRsp (long crn, string? rspCode, string? message, bool result, string? receipt, byte[]? customTlv)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Same flow again, with receipt and then the custom TLV bytes as the sixth argument,
			// signature [B.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			global::System.IntPtr native_rspCode = global::Android.Runtime.JNIEnv.NewString (rspCode);
			global::System.IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			global::System.IntPtr native_receipt = global::Android.Runtime.JNIEnv.NewString (receipt);
			// Copies the managed bytes into a new Java byte array held by a local reference.
			global::System.IntPtr native_customTlv = global::Android.Runtime.JNIEnv.NewArray (customTlv);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [6];
				__args [0] = new global::Java.Interop.JniArgumentValue (crn);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_rspCode);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_message);
				__args [3] = new global::Java.Interop.JniArgumentValue (result);
				__args [4] = new global::Java.Interop.JniArgumentValue (native_receipt);
				__args [5] = new global::Java.Interop.JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_rspCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_receipt);
				// Copies the Java array's contents back into the caller's array, so any change the
				// Java constructor made to the bytes is visible to the caller. A null array has
				// nothing to copy back or delete.
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps the managed array reachable until the copy back has finished.
				global::System.GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Cached delegate for the getReceipt callback, built on first request and reused after
		/// that.
		/// </summary>
		static Delegate? cb_getReceipt;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in Receipt's Register attribute. The runtime calls it when it
		/// registers native methods for a managed subclass that overrides Receipt.
		/// </summary>
		static Delegate GetGetReceiptHandler ()
		{
			if (cb_getReceipt == null)
				cb_getReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReceipt);
			return cb_getReceipt;
		}

		/// <summary>
		/// Entry point when Java calls getReceipt on a managed subclass. It finds the managed peer
		/// without taking ownership of the handle, calls the overridden Receipt and returns a new
		/// local Java string.
		/// </summary>
		static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.LogonRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.LogonRsp> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.Receipt);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java getReceipt value. It is virtual so a subclass can supply its own value,
		/// which Java then reaches through n_GetReceipt.
		/// </summary>
		public virtual unsafe string? Receipt {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='LogonRsp']/method[@name='getReceipt' and count(parameter)=0]"
			[Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
			get {
				const string __id = "getReceipt.()Ljava/lang/String;";
				
				// Dispatches through _members using the name-and-signature id; null means no
				// arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the returned Java string to a managed string and releases the local
				// reference; a null Java string gives null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='LogonRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/LogonRsp;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.LogonRsp? Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			// Static factory: the Java decode builds a LogonRsp from the TLV container, and the
			// result is wrapped as a managed peer.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container passes as a zero handle, which is Java null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/LogonRsp;", __args);
				// GetObject returns the existing managed peer for that Java object, or wraps it
				// through the protected constructor. It returns null when the result is null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.LogonRsp> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container alive so its handle stays valid until the Java call has
				// returned.
				global::System.GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// Cached delegate for the encode callback, created once by GetEncodeHandler.
		/// </summary>
		static Delegate? cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		/// <summary>
		/// Java's way into a managed override of Encode: it looks up the peer, calls Encode and
		/// returns a new local reference to the container, or zero for null.
		/// </summary>
		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.LogonRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.LogonRsp> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Builds a TLVContainer from this response on the Java side; Java reaches a subclass
		/// override through n_Encode.
		/// </summary>
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer? Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the returned container as a managed object and takes over its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

	}
}
#pragma warning restore 1591
