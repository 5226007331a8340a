/*
 * Wraps a Java update response that carries a number, a response code, a message, a success flag
 * and optional custom TLV bytes, so managed code can build it and convert it to and from a
 * TLVContainer. Each constructor creates the Java object and binds its handle to this wrapper,
 * freeing the temporary JNI references it made for its arguments. Encode and Decode forward to the
 * Java methods through the shared _members table, and GetEncodeHandler with n_Encode routes Java
 * calls to encode back into managed code.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Response
{
	[Register ("com/ellevia/psconnector/messages/response/UpdateRsp", DoNotGenerateAcw=true)]
	public partial class UpdateRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage {

		/// <summary>
		/// JNI class handle for this Java type, taken from the member table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Makes member lookups made through the base class resolve against this Java class.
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
		/// Wraps a Java object that already exists; Decode reaches it through GetObject.
		/// </summary>
		protected UpdateRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/UpdateRsp", typeof (UpdateRsp));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='UpdateRsp']/constructor[@name='UpdateRsp' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Z)V", "")]
		public unsafe UpdateRsp (long crn, string? rspCode, string? message, bool result)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skip creation when the wrapper already has a Java handle, for example when Java
			// started the construction.
			if (Handle != IntPtr.Zero)
				return;

			// Local references for the two strings, freed in the finally block even if
			// construction throws.
			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_rspCode);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (result);
				// The signature here must match the Register attribute and the order of __args; a
				// mismatch would pick the wrong Java constructor or fail.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z)V", ((object) this).GetType (), __args);
				// Binds the new object to this wrapper before FinishCreateInstance runs;
				// TransferLocalRef makes the wrapper the owner of the reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z)V", this, __args);
			} finally {
					// Only the temporary string references are freed; the object's reference now
					// belongs to the wrapper.
					JNIEnv.DeleteLocalRef (native_rspCode);
					JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='UpdateRsp']/constructor[@name='UpdateRsp' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='byte[]']]"
		[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Z[B)V", "")]
		public unsafe UpdateRsp (long crn, string? rspCode, string? message, bool result, byte[]? customTlv)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			// A Java copy of customTlv is handed to the constructor in the fifth argument.
			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_rspCode);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (result);
				__args [4] = new JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JLjava/lang/String;Ljava/lang/String;Z[B)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_rspCode);
					JNIEnv.DeleteLocalRef (native_message);
				// Copies the Java array back into customTlv after the call, so edits the Java side
				// made are seen by the caller, then frees it; no array means no copy and no
				// delete.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv alive through the native call and the copy back.
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to encode, created on first request.
		/// </summary>
		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			// Created once on the first call and then reused.
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.UpdateRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.UpdateRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the managed object without taking the caller's reference, runs Encode so a
			// subclass override is used, and returns a new local reference to the result.
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='UpdateRsp']/method[@name='encode' and count(parameter)=0]"
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer? Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				// Virtual call to the Java encode with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='UpdateRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/UpdateRsp;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.UpdateRsp? Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/UpdateRsp;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container becomes a null Java reference and is not checked here.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the result as an UpdateRsp and takes over its local reference; a null
				// result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.UpdateRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container reachable until the static call has finished, so its handle
				// stays valid.
				GC.KeepAlive (container);
			}
		}
	}
}
