/*
 * Binds an abstract Java base class that holds a result flag, RspCode, a message, Crn and an
 * optional custom TLV byte array. Managed properties read these fields by calling the Java
 * getters. New Java instances come from the five-argument constructor. Subclasses such as
 * BalanceRsp and CardVerificationRsp chain to the protected handle constructor with a zero handle
 * and then create their own Java object. Every registered virtual member has a cached delegate and
 * an n_ entry method that route Java calls to managed overrides. BaseResponseInvoker is the
 * concrete type for wrapping a Java instance that is typed only as this abstract class.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Com.Ellevia.Psecr.Tlv;

namespace Com.Ellevia.Psconnector.Messages.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='BaseResponse']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/response/BaseResponse", DoNotGenerateAcw=true)]
	public abstract class BaseResponse : global::Java.Lang.Object {
		/// <summary>
		/// Keyed to the Java base class. Members declared here resolve their methods on this class,
		/// while subclasses keep their own tables.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/BaseResponse", typeof (BaseResponse));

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
		/// Subclass constructors pass a zero handle here before creating their own Java object, and
		/// BaseResponseInvoker passes an existing one.
		/// </summary>
		protected BaseResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static call into Java that maps a boxed Java Integer to a boolean. The mapping is done
		/// entirely on the Java side. A null argument is passed as a null reference.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("parseResult", "(Ljava/lang/Integer;)Z", "")]
		public static unsafe bool ParseResult (global::Java.Lang.Integer result)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((result == null) ? IntPtr.Zero : ((global::Java.Lang.Object) result).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("parseResult.(Ljava/lang/Integer;)Z", __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (result);
			}
		}

		/// <summary>
		/// Cached delegates for calls from Java to managed code. Each is filled once by its
		/// matching Get…Handler method below.
		/// </summary>
		static Delegate cb_getCrn;
		static Delegate cb_getMessage;
		static Delegate cb_getResult;
		static Delegate cb_getRspCode;
		static Delegate cb_encodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_;
		/// <summary>
		/// Asks Java to write this object's result fields into tlv. The method is virtual and
		/// registered with a handler, so a managed override is reached when Java calls it.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("encodeResultFields", "(Lcom/ellevia/psecr/tlv/TLVDataContainer;)V", "GetEncodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_Handler")]
		public virtual unsafe void EncodeResultFields (global::Com.Ellevia.Psecr.Tlv.TLVDataContainer tlv)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((tlv == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tlv).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("encodeResultFields.(Lcom/ellevia/psecr/tlv/TLVDataContainer;)V", this, __args);
			} finally {
				// Keeps tlv alive until Java has finished with its handle.
				global::System.GC.KeepAlive (tlv);
			}
		}

		static Delegate cb_getCustomTLV;
		[global::Android.Runtime.RegisterAttribute ("getCustomTLV", "()[B", "GetGetCustomTLVHandler")]
		public virtual unsafe byte[] GetCustomTLV ()
		{
			// GetArray copies the Java array into a new managed byte[] and deletes the local
			// reference. Changing the returned array leaves the Java object's data unchanged.
			return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomTLV.()[B", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// The parameter order here (result, rspCode, message, crn, customTlv) differs from the
		/// subclass constructors. It must match this JNI signature.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "(ZLjava/lang/String;Ljava/lang/String;J[B)V", "")]
		public unsafe BaseResponse (bool result, string rspCode, string message, long crn, byte[] customTlv)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skip creation if the runtime has already attached this object to a Java instance.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			// customTlv is copied into a new Java array. The finally block copies it back and
			// deletes it, but only when customTlv is non-null.
			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new JniArgumentValue (result);
				__args [1] = new JniArgumentValue (native_rspCode);
				__args [2] = new JniArgumentValue (native_message);
				__args [3] = new JniArgumentValue (crn);
				__args [4] = new JniArgumentValue (native_customTlv);
				// Start creates or allocates the Java object, and SetHandle binds it to this
				// wrapper. Finish then completes construction with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(ZLjava/lang/String;Ljava/lang/String;J[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ZLjava/lang/String;Ljava/lang/String;J[B)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_rspCode);
				JNIEnv.DeleteLocalRef (native_message);
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv reachable until the copy-back has finished.
				global::System.GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// The Get…Handler methods are named in the RegisterAttribute entries. Each one builds its
		/// delegate on first request and reuses it afterwards. The casts match the n_ methods: PP_J
		/// returns a long, PP_L a reference, PP_Z a boolean, and PPL_V takes one reference and
		/// returns nothing.
		/// </summary>
		static Delegate GetGetCrnHandler ()
		{
			if (cb_getCrn == null)
				cb_getCrn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetCrn);
			return cb_getCrn;
		}

		/// <summary>
		/// Finds the peer without owning Java's reference, then reads Crn, which a managed subclass
		/// may override.
		/// </summary>
		static long n_GetCrn (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Crn;
		}

		static Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessage);
			return cb_getMessage;
		}

		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new local reference to the managed string.
			return JNIEnv.NewString (__this.Message);
		}

		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetResult);
			return cb_getResult;
		}

		static bool n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Result;
		}

		static Delegate GetGetRspCodeHandler ()
		{
			if (cb_getRspCode == null)
				cb_getRspCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRspCode);
			return cb_getRspCode;
		}

		static IntPtr n_GetRspCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.RspCode);
		}
		/// <summary>
		/// Crn, Message, Result and RspCode each call the Java getter named in their signature.
		/// None has a setter, so managed code can only read them.
		/// </summary>
		public virtual unsafe long Crn {
			[global::Android.Runtime.RegisterAttribute ("getCrn", "()J", "GetGetCrnHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getCrn.()J", this, null);
			}
		}

		public virtual unsafe string Message {
			[global::Android.Runtime.RegisterAttribute ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				// String getters convert the returned reference with GetString, which also
				// releases it.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getMessage.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe bool Result {
			[global::Android.Runtime.RegisterAttribute ("getResult", "()Z", "GetGetResultHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getResult.()Z", this, null);
			}
		}

		public virtual unsafe string RspCode {
			[global::Android.Runtime.RegisterAttribute ("getRspCode", "()Ljava/lang/String;", "GetGetRspCodeHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getRspCode.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetEncodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_Handler ()
		{
			if (cb_encodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_ == null)
				cb_encodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EncodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_);
			return cb_encodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_;
		}

		static void n_EncodeResultFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tlv)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// tlv is wrapped without taking over Java's reference, and then the managed
			// EncodeResultFields, possibly an override, runs.
			global::Com.Ellevia.Psecr.Tlv.TLVDataContainer tlv = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVDataContainer> (native_tlv, JniHandleOwnership.DoNotTransfer);
			__this.EncodeResultFields (tlv);
		}

		static Delegate GetGetCustomTLVHandler ()
		{
			if (cb_getCustomTLV == null)
				cb_getCustomTLV = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomTLV);
			return cb_getCustomTLV;
		}

		static IntPtr n_GetCustomTLV (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is copied into a new Java array, and Java receives a local
			// reference to it.
			return JNIEnv.NewArray (__this.GetCustomTLV ());
		}
	}

	/// <summary>
	/// Concrete wrapper for Java objects typed only as the abstract BaseResponse. It adds no
	/// members of its own, so every call goes through the inherited properties and methods.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/response/BaseResponse", DoNotGenerateAcw=true)]
	internal class BaseResponseInvoker : BaseResponse {
		/// <summary>
		/// Keyed to the same Java class, but ThresholdType reports BaseResponseInvoker as the
		/// managed type. ThresholdClass is inherited unchanged.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/BaseResponse", typeof (BaseResponseInvoker));

		/// <summary>
		/// Wraps an existing handle. transfer decides whether the invoker takes over that
		/// reference.
		/// </summary>
		public BaseResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
