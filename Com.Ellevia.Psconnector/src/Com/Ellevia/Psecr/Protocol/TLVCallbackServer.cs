/*
 * Binds a callback interface in both directions. When Java calls onError or onRequest on an object
 * implemented in C#, the handler named in the Register attribute returns a cached delegate. That
 * delegate's static n_ method rewraps the JNI handles as managed objects and calls the managed
 * implementation. When managed code holds a Java-implemented object, the invoker resolves each
 * method ID once against that object's class and calls it through JNI. The invoker owns one global
 * reference to that class until Dispose.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Ellevia.Psecr.Protocol
{
	/// <summary>
	/// Receives what arrives on a PSECRConnector channel: a request, answered with the returned
	/// container, or an error. PosModule and EcrModule implement it.
	/// </summary>
	[Register ("com/ellevia/psecr/protocol/TLVCallbackServer", "", "Com.Ellevia.Psecr.Protocol.ITLVCallbackServerInvoker")]
	public interface ITLVCallbackServer : IJavaObject
	{
		/// <summary>
		/// The third Register argument names the static handler method and the invoker type holding
		/// it; renaming either one breaks the lookup of the native callback.
		/// </summary>
		[Register ("onError", "(Lcom/ellevia/psecr/exceptions/PSECRException;)V", "GetOnError_Lcom_ellevia_psecr_exceptions_PSECRException_Handler:Com.Ellevia.Psecr.Protocol.ITLVCallbackServerInvoker, Com.Ellevia.Psconnector")]
		void OnError (global::Com.Ellevia.Psecr.Exceptions.PSECRException? exception);

		/// <summary>
		/// The returned container goes back to Java as onRequest's result; channelId arrives
		/// unchanged from the Java caller.
		/// </summary>
		[Register ("onRequest", "(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;", "GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler:Com.Ellevia.Psecr.Protocol.ITLVCallbackServerInvoker, Com.Ellevia.Psconnector")]
		global::Com.Ellevia.Psecr.Tlv.TLVContainer? OnRequest (global::Com.Ellevia.Psecr.Tlv.TLVContainer? request, int channelId);

	}

	[global::Android.Runtime.Register ("com/ellevia/psecr/protocol/TLVCallbackServer", DoNotGenerateAcw=true)]
	internal class ITLVCallbackServerInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psecr/protocol/TLVCallbackServer", typeof (ITLVCallbackServerInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose class does not implement the
		/// interface throws before the wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psecr.protocol.TLVCallbackServer"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITLVCallbackServerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Created once and kept in a static field, so the delegate stays referenced and every
		/// registration gets the same one.
		/// </summary>
		static Delegate? cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the Register attribute rather than by a direct C# call.
		/// </summary>
		static Delegate GetOnError_Lcom_ellevia_psecr_exceptions_PSECRException_Handler ()
		{
			if (cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ is null)
				cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_ellevia_psecr_exceptions_PSECRException_);
			return cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_;
		}

		/// <summary>
		/// Both handles belong to the Java caller's frame, so the wrappers are made with
		/// DoNotTransfer and neither takes nor frees them.
		/// </summary>
		static void n_OnError_Lcom_ellevia_psecr_exceptions_PSECRException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var exception = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Exceptions.PSECRException> (native_exception, JniHandleOwnership.DoNotTransfer);
			__this.OnError (exception);
		}
#pragma warning restore 0169

		IntPtr id_onError_Lcom_ellevia_psecr_exceptions_PSECRException_;
		public unsafe void OnError (global::Com.Ellevia.Psecr.Exceptions.PSECRException? exception)
		{
			// The method ID is looked up on the first call and reused; it belongs to class_ref,
			// the wrapped object's concrete class.
			if (id_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ == IntPtr.Zero)
				id_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/ellevia/psecr/exceptions/PSECRException;)V");
			// The argument array lives on the stack only for this call, which is enough because
			// CallVoidMethod finishes before this method returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (exception);
			JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_ellevia_psecr_exceptions_PSECRException_, __args);
		}

		static Delegate? cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I;
#pragma warning disable 0169
		static Delegate GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler ()
		{
			if (cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I is null)
				cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I);
			return cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		}

		static IntPtr n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_request, int channelId)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var request = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_request, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new local reference, which the JNI caller receives as
			// the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.OnRequest (request, channelId));
		}
#pragma warning restore 0169

		IntPtr id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		public unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer? OnRequest (global::Com.Ellevia.Psecr.Tlv.TLVContainer? request, int channelId)
		{
			if (id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I == IntPtr.Zero)
				id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I = JNIEnv.GetMethodID (class_ref, "onRequest", "(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;");
			// Two slots in the order of the Java signature: the container first, then the int
			// channel.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (request);
			__args [1] = new JValue (channelId);
			// TransferLocalRef hands the returned local reference to the wrapper, which then owns
			// and releases it.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (JNIEnv.CallObjectMethod (Handle, id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
