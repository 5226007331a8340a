/*
 * Wraps a Java test response that carries a number, a success flag and optional custom TLV bytes,
 * so managed code can create it and convert it to and from a TLVContainer. Both constructors bind
 * a newly created Java object to this wrapper through the shared _members table. Encode and Decode
 * forward to the Java methods, and the cached cb_encode delegate lets a Java call to encode reach
 * a managed override.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Response
{
    [Register ("com/ellevia/psconnector/messages/response/TestRsp", DoNotGenerateAcw=true)]
    public partial class TestRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage {

		/// <summary>
		/// JNI class handle for this Java type, read from the member table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Used when an existing Java object needs a managed wrapper, as Decode's GetObject does;
		/// transfer sets who owns the given reference.
		/// </summary>
		protected TestRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table for this Java class; every JNI lookup below goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/TestRsp", typeof (TestRsp));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='TestRsp']/constructor[@name='TestRsp' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(JZ)V", "")]
		public unsafe TestRsp (long crn, bool result)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means this wrapper is bound to a Java object, so no new one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Both arguments are plain values, so no JNI references are made and no cleanup block
			// is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (crn);
			__args [1] = new JniArgumentValue (result);
			var __r = _members.InstanceMethods.StartCreateInstance ("(JZ)V", ((object) this).GetType (), __args);
			// This wrapper takes over the new object's local reference through TransferLocalRef.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JZ)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='TestRsp']/constructor[@name='TestRsp' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='boolean'] and parameter[3][@type='byte[]']]"
		[Register (".ctor", "(JZ[B)V", "")]
		public unsafe TestRsp (long crn, bool result, byte[] customTlv)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The bytes are copied into a new Java array that stays valid until the finally block.
			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (result);
				__args [2] = new JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JZ[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JZ[B)V", this, __args);
			} finally {
				// Copies the Java array back into customTlv so changes the Java constructor made
				// to it are visible to the caller, then frees it; a null array skips both steps.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv reachable until the call and the copy back are done.
				GC.KeepAlive (customTlv);
			}
		}

		static Delegate cb_encode;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first use and caches it in cb_encode; the Register attribute on
		/// Encode names this method.
		/// </summary>
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller keeps ownership of native__this, hence DoNotTransfer.
			global::Com.Ellevia.Psconnector.Messages.Response.TestRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.TestRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed Encode, so a subclass override is used, and returns a new local
			// reference to its result.
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='TestRsp']/method[@name='encode' and count(parameter)=0]"
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				// Invokes the Java encode and wraps the TLVContainer it returns, freeing the local
				// reference after wrapping.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='TestRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/TestRsp;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.TestRsp Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/TestRsp;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.TestRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container reachable until the Java decode has returned.
				GC.KeepAlive (container);
			}
		}
	}
}
