/*
 * Binds the transaction outcome callback in both directions. For a C# implementation, Java reaches
 * each of the three methods through a handler that returns a cached delegate; that delegate's n_
 * method rewraps the JNI arguments and calls the managed method. For a Java implementation, the
 * invoker resolves each method ID on first use against the object's own class and calls it through
 * JNI. The invoker owns a global reference to that class until Dispose.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Ellevia.Psconnector.Pos
{
	/// <summary>
	/// Receives the outcome of PosModule.Start: the terminal's response, an internal error, or the
	/// seconds left before the timeout. The app implements it on Java.Lang.Object.
	/// </summary>
	[Register ("com/ellevia/psconnector/pos/ResponseCallback", "", "Com.Ellevia.Psconnector.Pos.IResponseCallbackInvoker")]
	public interface IResponseCallback : IJavaObject
	{
		/// <summary>
		/// Each Register names the Java method, its JNI signature and the static handler on the
		/// invoker, which Java's native registration looks up by name.
		/// </summary>
		[Register ("onComplete", "(Lcom/ellevia/psecr/tlv/TLVContainer;)V", "GetOnComplete_Lcom_ellevia_psecr_tlv_TLVContainer_Handler:Com.Ellevia.Psconnector.Pos.IResponseCallbackInvoker, Com.Ellevia.Psconnector")]
		void OnComplete (global::Com.Ellevia.Psecr.Tlv.TLVContainer? response);

		/// <summary>
		/// Both arguments are reference types on the Java side, so either one can come through as
		/// null.
		/// </summary>
		[Register ("onInternalError", "(Lcom/ellevia/psconnector/pos/ResultType;Ljava/lang/String;)V", "GetOnInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_Handler:Com.Ellevia.Psconnector.Pos.IResponseCallbackInvoker, Com.Ellevia.Psconnector")]
		void OnInternalError (global::Com.Ellevia.Psconnector.Pos.ResultType? resultType, string? message);

		/// <summary>
		/// A plain int, passed by value with no handle to manage.
		/// </summary>
		[Register ("onTimerUpdate", "(I)V", "GetOnTimerUpdate_IHandler:Com.Ellevia.Psconnector.Pos.IResponseCallbackInvoker, Com.Ellevia.Psconnector")]
		void OnTimerUpdate (int timeout);

	}

	[global::Android.Runtime.Register ("com/ellevia/psconnector/pos/ResponseCallback", DoNotGenerateAcw=true)]
	internal class IResponseCallbackInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Pos.IResponseCallback {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/pos/ResponseCallback", typeof (IResponseCallbackInvoker));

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

		public static global::Com.Ellevia.Psconnector.Pos.IResponseCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.IResponseCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose class does not implement the interface throws InvalidCastException
			// before the base constructor runs.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psconnector.pos.ResponseCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The delete is skipped once class_ref is zero, so Dispose can run more than once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IResponseCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Keeps a global reference to the object's class, because the local one from
			// GetObjectClass expires when the current JNI call returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Stored once so the delegate handed to JNI stays referenced and is reused for every
		/// registration.
		/// </summary>
		static Delegate? cb_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_;
#pragma warning disable 0169
		static Delegate GetOnComplete_Lcom_ellevia_psecr_tlv_TLVContainer_Handler ()
		{
			if (cb_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_ is null)
				cb_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnComplete_Lcom_ellevia_psecr_tlv_TLVContainer_);
			return cb_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_;
		}

		/// <summary>
		/// Arguments are wrapped with DoNotTransfer because the handles stay owned by the Java
		/// caller.
		/// </summary>
		static void n_OnComplete_Lcom_ellevia_psecr_tlv_TLVContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.IResponseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var response = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_response, JniHandleOwnership.DoNotTransfer);
			__this.OnComplete (response);
		}
#pragma warning restore 0169

		IntPtr id_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_;
		public unsafe void OnComplete (global::Com.Ellevia.Psecr.Tlv.TLVContainer? response)
		{
			// Resolved lazily on the first call against class_ref, then reused for every later
			// call on this wrapper.
			if (id_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_ == IntPtr.Zero)
				id_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(Lcom/ellevia/psecr/tlv/TLVContainer;)V");
			// One stack slot holds the container reference, only for the duration of the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (response);
			JNIEnv.CallVoidMethod (Handle, id_onComplete_Lcom_ellevia_psecr_tlv_TLVContainer_, __args);
		}

		static Delegate? cb_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_Handler ()
		{
			if (cb_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_ is null)
				cb_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_);
			return cb_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_;
		}

		/// <summary>
		/// The result type is rewrapped as a peer object and the message is copied into a managed
		/// string before the managed method runs.
		/// </summary>
		static void n_OnInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_resultType, IntPtr native_message)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.IResponseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var resultType = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (native_resultType, JniHandleOwnership.DoNotTransfer);
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnInternalError (resultType, message);
		}
#pragma warning restore 0169

		IntPtr id_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_;
		public unsafe void OnInternalError (global::Com.Ellevia.Psconnector.Pos.ResultType? resultType, string? message)
		{
			if (id_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_ == IntPtr.Zero)
				id_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onInternalError", "(Lcom/ellevia/psconnector/pos/ResultType;Ljava/lang/String;)V");
			// Converts the managed string into a new Java local reference that this method owns.
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (resultType);
			__args [1] = new JValue (native_message);
			JNIEnv.CallVoidMethod (Handle, id_onInternalError_Lcom_ellevia_psconnector_pos_ResultType_Ljava_lang_String_, __args);
			// Freed right after the call, so repeated calls do not pile up local references in the
			// current JNI frame.
			JNIEnv.DeleteLocalRef (native_message);
		}

		static Delegate? cb_onTimerUpdate_I;
#pragma warning disable 0169
		static Delegate GetOnTimerUpdate_IHandler ()
		{
			// Built on the first request from the int-argument delegate shape and cached for later
			// lookups.
			if (cb_onTimerUpdate_I is null)
				cb_onTimerUpdate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnTimerUpdate_I);
			return cb_onTimerUpdate_I;
		}

		/// <summary>
		/// The int comes straight from JNI, so only the receiver needs rewrapping.
		/// </summary>
		static void n_OnTimerUpdate_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.IResponseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnTimerUpdate (timeout);
		}
#pragma warning restore 0169

		IntPtr id_onTimerUpdate_I;
		public unsafe void OnTimerUpdate (int timeout)
		{
			// Looked up once with the (I)V signature, then reused.
			if (id_onTimerUpdate_I == IntPtr.Zero)
				id_onTimerUpdate_I = JNIEnv.GetMethodID (class_ref, "onTimerUpdate", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The timeout goes into the single argument slot as a plain int, with no reference to
			// release afterwards.
			__args [0] = new JValue (timeout);
			JNIEnv.CallVoidMethod (Handle, id_onTimerUpdate_I, __args);
		}

	}
}
