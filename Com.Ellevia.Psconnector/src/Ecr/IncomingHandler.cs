/*
 * Lets managed code call a Java listener that takes a cancel notification and a request check
 * returning a boolean, and lets managed code implement that listener. IIncomingHandler is the
 * managed view, and IIncomingHandlerInvoker wraps a Java object that implements it. The invoker
 * checks the object's class when it is constructed and keeps a global reference to the object's
 * concrete class. It looks up each Java method ID on first call and reuses it afterwards. The
 * static n_ methods and their cached delegates carry calls from Java into a managed
 * implementation.
 */
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using System;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/interface[@name='IncomingHandler']"
namespace Com.Ellevia.Psconnector.Ecr
{
	/// <summary>
	/// The third Register argument names the invoker type that wraps a Java object of this
	/// interface when it is handed to managed code.
	/// </summary>
	[Register ("com/ellevia/psconnector/ecr/IncomingHandler", "", "Com.Ellevia.Psconnector.Ecr.IIncomingHandlerInvoker")]
	public interface IIncomingHandler : IJavaObject
	{

		/// <summary>
		/// The handler string points to a connector method on the invoker, so a managed
		/// implementation can receive Java calls to onCancel.
		/// </summary>
		[Register ("onCancel", "()V", "GetOnCancelHandler:Com.Ellevia.Psconnector.Ecr.IIncomingHandlerInvoker, Jalrera.ClientLib")]
		void OnCancel ();

		[Register ("onRequest", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Z", "GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_Handler:Com.Ellevia.Psconnector.Ecr.IIncomingHandlerInvoker, Jalrera.ClientLib")]
		bool OnRequest (global::Com.Ellevia.Psecr.Tlv.TLVContainer? p0);

	}

	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/IncomingHandler", DoNotGenerateAcw=true)]
	internal class IIncomingHandlerInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Ecr.IIncomingHandler {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/ecr/IncomingHandler", typeof (IIncomingHandlerInvoker));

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

		/// <summary>
		/// Global reference to the wrapped object's runtime class, not the interface class; this
		/// invoker owns it and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Ellevia.Psconnector.Ecr.IIncomingHandler? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.IIncomingHandler> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so an object of the wrong type throws
		/// InvalidCastException, naming its class and the interface, instead of being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psconnector.ecr.IncomingHandler"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference once and then zeroes it, so a second Dispose does
			// not delete it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IIncomingHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. Promoting it to a global reference and
			// deleting the local one keeps the class valid beyond the current JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onCancel;
#pragma warning disable 0169
		static Delegate GetOnCancelHandler ()
		{
			if (cb_onCancel is null)
				cb_onCancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCancel);
			return cb_onCancel;
		}

		static void n_OnCancel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.IIncomingHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCancel ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per invoker instance; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_onCancel;
		public unsafe void OnCancel ()
		{
			// The lookup uses class_ref, the concrete class, so the implementing object's method
			// is the one found.
			if (id_onCancel == IntPtr.Zero)
				id_onCancel = JNIEnv.GetMethodID (class_ref, "onCancel", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onCancel);
		}

		static Delegate? cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_;
#pragma warning disable 0169
		static Delegate GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_Handler ()
		{
			if (cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_ is null)
				cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_);
			return cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_;
		}

		static bool n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.IIncomingHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// There is no ! here, so a null container from Java reaches OnRequest as null.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.OnRequest (p0);
		}
#pragma warning restore 0169

		IntPtr id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_;
		public unsafe bool OnRequest (global::Com.Ellevia.Psecr.Tlv.TLVContainer? p0)
		{
			if (id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_ == IntPtr.Zero)
				id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_ = JNIEnv.GetMethodID (class_ref, "onRequest", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Z");
			// The JValue built from p0 carries its handle, or a null reference when p0 is null.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallBooleanMethod (Handle, id_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_, __args);
		}

	}
}
