/*
 * Wraps the Java Logon request class for managed code over JNI. The constructors create the Java
 * object from a CRN and, optionally, a custom TLV byte array. Decode builds a Logon from a
 * TLVContainer through a static Java method, and Encode asks the Java object for its TLVContainer.
 * GetEncodeHandler and n_Encode form the path by which a Java call to encode reaches a managed
 * override.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request
{
	/// <summary>
	/// Logon is used to request the POSLink app set CRN before work. Responses will include the latets CRN.
	/// </summary>
	[global::Android.Runtime.Register("com/ellevia/psconnector/messages/request/Logon", DoNotGenerateAcw=true)]
	public class Logon : BaseRequest, IMessage {
		/// <summary>
		/// Delegate for n_Encode, created on first use by GetEncodeHandler and reused after that.
		/// </summary>
		static Delegate cb_encode;

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}


		/// <summary>
		/// Create a logon message
		/// </summary>
		/// <param name="crn">Reference number</param>
		[Register (".ctor", "(J)V", "")]
		public unsafe Logon (long crn) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this peer is already bound to a Java object, so no second one
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (crn);

			// SetHandle runs between the two creation steps so this object owns the new Java
			// reference before the constructor call finishes; the (J)V signature must match the
			// one long argument.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(J)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}


		[Register (".ctor", "(J[B)V", "")]
		public unsafe Logon (long crn, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_customTlv  = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_customTlv);

				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(J[B)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(J[B)V", this, __args);
			} finally {
				// Copies the Java array back into customTlv, so changes made by Java are seen by
				// the caller, then releases the local reference; a null array skips both steps.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Decode a message from POSLink app.
		/// </summary>
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Logon;", "")]
		public static unsafe Logon Decode (TLVContainer container)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Logon;", __args);
				return global::Java.Lang.Object.GetObject<Logon> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (container);
			}
		}

		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		/// <summary>
		/// Finds the managed peer for the Java object without taking ownership and calls its
		/// virtual Encode, so a managed override runs; the result goes back to Java as a local JNI
		/// reference.
		/// </summary>
		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Logon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}

		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe TLVContainer Encode ()
		{
			// Invokes Java encode and wraps the returned TLVContainer, taking ownership of its
			// local reference.
			return global::Java.Lang.Object.GetObject<TLVContainer>(_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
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
		/// Member table for this Java class; every constructor, method and handle here resolves
		/// through it by name and JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/Logon", typeof (Logon));
		// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Logon']"
		protected Logon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
