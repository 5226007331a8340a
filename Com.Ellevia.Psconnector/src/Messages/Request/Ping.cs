/*
 * Wraps the Java Ping request class over JNI. The constructors create the Java object from a CRN,
 * optionally with a custom TLV byte array that is copied to Java and back. Decode builds a Ping
 * from a TLVContainer through a static Java method, and Encode returns the Java object's
 * TLVContainer. n_Encode, reached through GetEncodeHandler, lets a Java call to encode run a
 * managed override.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request
{
	[global::Android.Runtime.Register("com/ellevia/psconnector/messages/request/Ping", DoNotGenerateAcw=true)]
	public class Ping : BaseRequest, IMessage {
		/// <summary>
		/// Lazily built delegate for n_Encode.
		/// </summary>
		static Delegate cb_encode;

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Create a ping message
		/// </summary>
		/// <param name="crn">Reference number</param>
		[Register (".ctor", "(J)V", "")]
		public unsafe Ping (long crn) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer that is already bound to a Java object must not create another.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (crn);

			// StartCreateInstance, SetHandle and FinishCreateInstance must run in this order so
			// the managed object owns the Java reference before construction completes.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(J)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}

		/// <summary>
		/// Create a ping message
		/// </summary>
		/// <param name="crn">Reference number</param>
		[Register (".ctor", "(J[B)V", "")]
		public unsafe Ping (long crn, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The Java byte array made from customTlv is the second argument of the (J[B)V
			// constructor.
			IntPtr native_customTlv  = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_customTlv);

				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(J[B)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(J[B)V", this, __args);
			} finally {
				// Java's bytes are copied back into customTlv and the local reference is deleted;
				// a null customTlv skips this.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				GC.KeepAlive (customTlv);
			}
		}

		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Ping;", "")]
		public static unsafe Ping Decode (TLVContainer container)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is sent as a null Java reference.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Ping;", __args);
				// Wraps the result and takes its local reference; a null result gives null.
				return global::Java.Lang.Object.GetObject<Ping> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (container);
			}
		}


		/// <summary>
		/// Supplies the delegate named in Encode's Register attribute, creating it only once.
		/// </summary>
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// Gets the managed peer without taking ownership and calls its virtual Encode, so a
			// managed subclass can answer Java's encode call.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Ping> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}

		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe TLVContainer Encode ()
		{
			// Wraps the TLVContainer returned by Java encode and takes over its local reference.
			return global::Java.Lang.Object.GetObject<TLVContainer>( _members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Member table for this Java class; every JNI lookup in Ping goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/Ping", typeof (Ping));
		// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Ping']"
		protected Ping (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
