/*
 * Wraps the Java PosModule, which is constructed from a PSECRConnector and implements the TLV
 * callback server interface. Through it, managed code can start a request with a response
 * callback, cancel, close, set a dialog callback, and deliver incoming requests and errors. Each
 * Java method is reached in two directions. A public virtual method calls into Java by name and
 * signature. A static n_ method, paired with a lazily created delegate, lets Java reach the
 * managed instance's override. The n_ callbacks find the managed objects for the incoming handles
 * without taking ownership, and return object results to Java as new local references. Object
 * arguments are held with GC.KeepAlive until each outgoing Java call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Pos {
	[global::Android.Runtime.Register ("com/ellevia/psconnector/pos/PosModule", DoNotGenerateAcw=true)]
	public class PosModule : global::Java.Lang.Object, global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer {
		/// <summary>
		/// Delegate cache with one field per overridable Java method. Each field stays null until
		/// its matching Get...Handler method is first called, and then holds that delegate for
		/// reuse.
		/// </summary>
		static Delegate? cb_cancel;
		static Delegate? cb_close;
		static Delegate? cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_;
		static Delegate? cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		static Delegate? cb_setDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_;
		static Delegate? cb_start_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_;
		/// <summary>
		/// Java class handle for PosModule, resolved through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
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
		/// Wraps an existing Java reference; the transfer value decides whether this wrapper owns
		/// that reference.
		/// </summary>
		protected PosModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		 [global::Android.Runtime.Register (".ctor", "(Lcom/ellevia/psecr/protocol/PSECRConnector;)V", "")]
		public unsafe PosModule (global::Com.Ellevia.Psecr.Protocol.PSECRConnector? connector) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the base constructor has already attached a Java handle.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null connector is sent to the Java constructor as a null reference.
				__args [0] = new JniArgumentValue ((connector == null) ? IntPtr.Zero : ((global::Java.Lang.Object) connector).Handle);
				// Uses the constructor signature that takes a PSECRConnector. The handle is
				// attached between the start and finish steps, so the wrapper is already bound
				// when Java construction completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/ellevia/psecr/protocol/PSECRConnector;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/ellevia/psecr/protocol/PSECRConnector;)V", this, __args);
			} finally {
				// Keeps the connector's wrapper reachable until construction finishes, since only
				// its raw handle is in the argument buffer.
				global::System.GC.KeepAlive (connector);
			}
		}

		static Delegate GetCancelHandler ()
		{
			if (cb_cancel == null)
				cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Cancel);
			return cb_cancel;
		}

		/// <summary>
		/// Entry point from Java for cancel. It finds the managed PosModule for native__this and
		/// calls its Cancel, so a managed override runs.
		/// </summary>
		static void n_Cancel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Pos.PosModule __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.PosModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Cancel ();
		}

		[global::Android.Runtime.Register ("cancel", "()V", "GetCancelHandler")]
		public virtual unsafe void Cancel ()
		{
			// Calls the Java cancel method with no arguments, looked up by the name-and-signature
			// key.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancel.()V", this, null);
		}

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Entry point from Java for close, with the same lookup as n_Cancel, ending in the managed
		/// Close.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Pos.PosModule __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.PosModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}

		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("close.()V", this, null);
		}

		static Delegate GetOnError_Lcom_ellevia_psecr_exceptions_PSECRException_Handler ()
		{
			if (cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ == null)
				cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_ellevia_psecr_exceptions_PSECRException_);
			return cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_;
		}

		/// <summary>
		/// Entry point from Java for onError. Both the module and the exception are wrapped without
		/// taking ownership of their references.
		/// </summary>
		static void n_OnError_Lcom_ellevia_psecr_exceptions_PSECRException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
		{
			global::Com.Ellevia.Psconnector.Pos.PosModule __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.PosModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Ellevia.Psecr.Exceptions.PSECRException? exception = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Exceptions.PSECRException> (native_exception, JniHandleOwnership.DoNotTransfer);
			// The null-forgiving operator only silences the nullable warning; a null exception
			// from Java reaches OnError as null.
			__this.OnError (exception!);
		}

		[global::Android.Runtime.Register ("onError", "(Lcom/ellevia/psecr/exceptions/PSECRException;)V", "GetOnError_Lcom_ellevia_psecr_exceptions_PSECRException_Handler")]
		public virtual unsafe void OnError (global::Com.Ellevia.Psecr.Exceptions.PSECRException exception)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The handle is taken through the Throwable base type, since PSECRException is
				// passed as a Java throwable; a null exception is sent as a null reference.
				__args [0] = new JniArgumentValue ((exception == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) exception).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onError.(Lcom/ellevia/psecr/exceptions/PSECRException;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (exception);
			}
		}

		static Delegate GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler ()
		{
			if (cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I == null)
				cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I);
			return cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		}

		/// <summary>
		/// Entry point from Java for onRequest. It wraps the request without taking ownership,
		/// passes channelId through unchanged, and returns the managed result to Java as a new
		/// local reference.
		/// </summary>
		static IntPtr n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_request, int channelId)
		{
			global::Com.Ellevia.Psconnector.Pos.PosModule __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.PosModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Ellevia.Psecr.Tlv.TLVContainer? request = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_request, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnRequest (request!, channelId));
		}

		[global::Android.Runtime.Register ("onRequest", "(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;", "GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer OnRequest (global::Com.Ellevia.Psecr.Tlv.TLVContainer request, int channelId)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((request == null) ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
				// The second argument is channelId, sent as a JNI int.
				__args [1] = new JniArgumentValue (channelId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("onRequest.(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;", this, __args);
				// Java returns a TLVContainer, and ownership of its local reference is transferred
				// to the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the request's wrapper reachable until the Java call has returned.
				global::System.GC.KeepAlive (request);
			}
		}

		static Delegate GetSetDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_Handler ()
		{
			if (cb_setDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_ == null)
				cb_setDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_);
			return cb_setDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_;
		}

		/// <summary>
		/// Entry point from Java for setDialogCallback. It wraps the callback handle without taking
		/// ownership and passes it to the managed SetDialogCallback.
		/// </summary>
		static void n_SetDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::Com.Ellevia.Psconnector.Pos.PosModule __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.PosModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Ellevia.Psconnector.Pos.IDialogCallback? @callback = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.IDialogCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.SetDialogCallback (@callback!);
		}

		[global::Android.Runtime.Register ("setDialogCallback", "(Lcom/ellevia/psconnector/pos/DialogCallback;)V", "GetSetDialogCallback_Lcom_ellevia_psconnector_pos_DialogCallback_Handler")]
		public virtual unsafe void SetDialogCallback (global::Com.Ellevia.Psconnector.Pos.IDialogCallback? callback)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDialogCallback.(Lcom/ellevia/psconnector/pos/DialogCallback;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

		static Delegate GetStart_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_Handler ()
		{
			if (cb_start_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_ == null)
				cb_start_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Start_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_);
			return cb_start_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_;
		}

		/// <summary>
		/// Entry point from Java for start. It wraps the request and the response callback without
		/// taking ownership, calls the managed Start, and returns the resulting ResultType to Java
		/// as a new local reference.
		/// </summary>
		static IntPtr n_Start_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native__callback)
		{
			global::Com.Ellevia.Psconnector.Pos.PosModule __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.PosModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Ellevia.Psecr.Tlv.TLVContainer? request = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_request, JniHandleOwnership.DoNotTransfer);
			global::Com.Ellevia.Psconnector.Pos.IResponseCallback? @callback = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.IResponseCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Start (request!, @callback!));
		}

		[global::Android.Runtime.Register ("start", "(Lcom/ellevia/psecr/tlv/TLVContainer;Lcom/ellevia/psconnector/pos/ResponseCallback;)Lcom/ellevia/psconnector/pos/ResultType;", "GetStart_Lcom_ellevia_psecr_tlv_TLVContainer_Lcom_ellevia_psconnector_pos_ResponseCallback_Handler")]
		public virtual unsafe global::Com.Ellevia.Psconnector.Pos.ResultType Start (global::Com.Ellevia.Psecr.Tlv.TLVContainer request, global::Com.Ellevia.Psconnector.Pos.IResponseCallback callback)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null request or a null callback is each sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((request == null) ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
				__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("start.(Lcom/ellevia/psecr/tlv/TLVContainer;Lcom/ellevia/psconnector/pos/ResponseCallback;)Lcom/ellevia/psconnector/pos/ResultType;", this, __args);
				// Java returns a ResultType object, and its local reference is transferred to the
				// managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Both argument wrappers are kept reachable until the Java start call returns,
				// whether it returns normally or throws.
				global::System.GC.KeepAlive (request);
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Peer-member table that binds this managed type to its Java class; every instance call
		/// above finds its Java method through this table by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/pos/PosModule", typeof (PosModule));
	}
}
