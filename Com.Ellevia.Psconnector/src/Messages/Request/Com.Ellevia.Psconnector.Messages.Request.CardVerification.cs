/*
 * Lets managed code create and use a Java
 * `com/ellevia/psconnector/messages/request/CardVerification` object built from a long `crn`, with
 * an optional byte array. It can also turn that object into a TLVContainer and back. Each
 * constructor creates the Java instance over JNI and binds its handle to the new managed object.
 * Encode and the static Decode then call the Java `encode` and `decode` methods by name and
 * signature through the shared static _members table. When Java calls `encode` on an instance of a
 * managed subclass, the call is routed through GetEncodeHandler and n_Encode back to the managed
 * Encode override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='CardVerification']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/CardVerification", DoNotGenerateAcw=true)]
	public class CardVerification : global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest, global::Com.Ellevia.Psconnector.Messages.IMessage {

		internal static IntPtr class_ref {
			get {
				// Returns the JNI class handle that _members resolved for the Java class, so other
				// code in this assembly can reach the raw class reference.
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
		/// Wraps an existing Java instance instead of creating a new one. The runtime uses it when
		/// it turns a returned handle, such as the one from Decode, into a CardVerification.
		/// </summary>
		protected CardVerification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each constructor and method in this class looks up and caches its JNI IDs through this
		/// single static table, which is keyed by the JNI class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/CardVerification", typeof (CardVerification));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='CardVerification']/constructor[@name='CardVerification' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(J)V", "")]
		public unsafe CardVerification (long crn) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists and this peer was attached to
			// it, so no second Java instance is created.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (crn);
			// Passing the runtime type lets a managed subclass get a Java instance of its own
			// class. The signature (J)V means one long argument and a void return.
			var __r = _members.InstanceMethods.StartCreateInstance ("(J)V", ((object) this).GetType (), __args);
			// The handle is stored before FinishCreateInstance runs the Java constructor, so any
			// call that constructor makes back into managed code already finds this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='CardVerification']/constructor[@name='CardVerification' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(J[B)V", "")]
		public unsafe CardVerification (long crn, byte[] customTlv) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// The caller's bytes are copied into a Java byte array so they can be passed as a JNI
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
				// After construction, the Java array's contents are copied back into customTlv, so
				// the caller sees any change the Java constructor made, and the local reference is
				// then released. When customTlv is null, both steps are skipped.
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps the managed array reachable until the JNI call and the copy-back have
				// finished.
				GC.KeepAlive (customTlv);
			}
		}

		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			// Creates the delegate on first use and caches it in cb_encode. The Register attribute
			// on Encode names this method, which is how a Java call to `encode` reaches n_Encode.
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer for the Java `this` without taking ownership of that
			// reference, calls its Encode, and returns a new local reference to the result for
			// Java to use.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.CardVerification> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='CardVerification']/method[@name='encode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// TransferLocalRef hands the local reference from the Java call to the returned
			// wrapper, so it is not leaked.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='CardVerification']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[global::Android.Runtime.Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/CardVerification;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Request.CardVerification Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container is passed to Java as a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue (container == null ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/CardVerification;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.CardVerification> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container alive so its handle stays valid for the whole static call.
				GC.KeepAlive (container);
			}
		}

	}
}
