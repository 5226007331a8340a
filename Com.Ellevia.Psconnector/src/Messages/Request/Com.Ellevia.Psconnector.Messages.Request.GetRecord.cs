/*
 * Lets managed code create a Java `com/ellevia/psconnector/messages/request/GetRecord` object from
 * a long `crn`, with an optional byte array, and turn it into a TLVContainer and back. A
 * constructor creates the Java instance over JNI and attaches its handle to this object. Encode
 * then calls the instance's Java `encode`, and the static Decode calls Java's `decode` and wraps
 * the result, both by name and signature through the static _members table. A Java call to
 * `encode` on a managed subclass comes back through GetEncodeHandler and n_Encode to the managed
 * override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='GetRecord']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/GetRecord", DoNotGenerateAcw=true)]
	public class GetRecord : global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest, global::Com.Ellevia.Psconnector.Messages.IMessage {

		internal static IntPtr class_ref {
			get {
				// Exposes the JNI class handle from _members to other code in this assembly.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this to wrap a Java GetRecord that already exists, such as one
		/// returned by Decode, without creating another.
		/// </summary>
		protected GetRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// This class's single static lookup table, keyed by the JNI class name, from which the
		/// constructors, Encode and Decode get their cached JNI IDs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/GetRecord", typeof (GetRecord));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='GetRecord']/constructor[@name='GetRecord' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(J)V", "")]
		public unsafe GetRecord (long crn) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the Java object was already created and attached to this peer.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (crn);
			// The signature (J)V takes one long and returns void. The runtime type is passed so a
			// managed subclass gets its own Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("(J)V", ((object) this).GetType (), __args);
			// The handle is set between StartCreateInstance and FinishCreateInstance, so the Java
			// constructor can already reach this managed object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='GetRecord']/constructor[@name='GetRecord' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(J[B)V", "")]
		public unsafe GetRecord (long crn, byte[] customTlv) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Copies the caller's bytes into a Java byte array for the constructor's second
			// argument.
			IntPtr native_customTlv = global::Android.Runtime.JNIEnv.NewArray (customTlv);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (crn);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(J[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(J[B)V", this, __args);
			} finally {
				// Writes the Java array's contents back into customTlv, so changes made by the
				// Java constructor are visible to the caller, then releases the local reference.
				// Nothing happens here when customTlv is null.
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv from being collected before the call and the copy-back end.
				GC.KeepAlive (customTlv);
			}
		}

		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			// The delegate is created on first use and cached. The Register attribute on Encode
			// points the runtime at this method.
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer for the Java `this`, calls Encode on it, and returns a new
			// local reference to the result for Java to use.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.GetRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='GetRecord']/method[@name='encode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// TransferLocalRef lets the returned wrapper own the reference from the Java call.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='GetRecord']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[global::Android.Runtime.Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/GetRecord;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Request.GetRecord Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Passes Java a null reference when container is null.
				__args [0] = new global::Java.Interop.JniArgumentValue (container == null ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/GetRecord;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.GetRecord> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container reachable so its handle is valid until the call finishes.
				GC.KeepAlive (container);
			}
		}

	}
}
