/*
 * Wraps a Java object that implements the Message interface so managed code can call its encode
 * method through JNI, and lets Java reach a managed IMessage's Encode through the static n_Encode
 * callback. The constructor first checks that the handle is an instance of Message, then holds a
 * global reference to the object's own runtime class. Encode uses that class reference to look up
 * and cache the method ID on its first call, and Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages {
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/Message", DoNotGenerateAcw=true)]
	internal class IMessageInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Messages.IMessage {
		/// <summary>
		/// Cached delegate for the Java-to-managed encode callback; GetEncodeHandler creates it on
		/// first request and returns the same delegate afterwards.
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
		/// Finds the managed IMessage behind the Java handle without taking ownership of that
		/// reference, calls its Encode, and hands the result back to Java as a new local JNI
		/// reference.
		/// </summary>
		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.IMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Encode ());
		}
#pragma warning restore 0169

		IntPtr id_encode;
		IntPtr class_ref;

		public static new global::Com.Ellevia.Psconnector.Messages.IMessage? GetObject (IntPtr handle, JniHandleOwnership transfer) => global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.IMessage> (handle, transfer);

		/// <summary>
		/// Runs before the base constructor, so a handle whose object is not an instance of Message
		/// fails with InvalidCastException naming its actual Java class and is never wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psconnector.messages.Message"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference taken in the constructor and zeroes the field,
			// so a second Dispose does not delete it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMessageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Method IDs resolve against the object's concrete class rather than the interface.
			// The local class reference is turned into a global one and then freed, because local
			// references stop being valid once the current JNI frame returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public global::Com.Ellevia.Psecr.Tlv.TLVContainer? Encode ()
		{
			// The method ID is looked up once per invoker and reused; the local reference returned
			// by the call is transferred to the managed TLVContainer wrapper.
			if (id_encode == IntPtr.Zero)
				id_encode = JNIEnv.GetMethodID (class_ref, "encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;");
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (JNIEnv.CallObjectMethod (Handle, id_encode), JniHandleOwnership.TransferLocalRef);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/Message", typeof (IMessageInvoker));
	}
}
