/*
 * Exposes a Java connection module to managed code as a peer object. Each public member packs its
 * arguments into JNI argument values and invokes the Java method of the same name through the
 * shared _members table, so the actual behaviour runs in the Java class. The static n_ methods
 * carry calls the other way: when Java calls a method that a managed subclass overrides, they find
 * the managed peer for the Java handle and call the virtual member. The Get...Handler methods
 * create each of those delegates on first use and cache it in a static field. OnError and
 * OnRequest also fulfil the callback-server interface.
 */
using Android.Runtime;
using Com.Ellevia.Psecr.Exceptions;
using Com.Ellevia.Psecr.Protocol;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using System;

// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']"
namespace Com.Ellevia.Psconnector.Ecr
{
	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is emitted for this type, because the
	/// Java class it maps to already exists under the registered name.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/EcrModule", DoNotGenerateAcw=true)]
	public class EcrModule : global::Java.Lang.Object, global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer {

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// says whether this peer takes over the given reference.
		/// </summary>
		protected EcrModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/constructor[@name='EcrModule' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.protocol.PSECRConnector']]"
		[Register (".ctor", "(Lcom/ellevia/psecr/protocol/PSECRConnector;)V", "")]
		public unsafe EcrModule (global::Com.Ellevia.Psecr.Protocol.PSECRConnector? connector)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already bound to this peer, as happens
			// when the Java side constructed it. Returning here avoids creating a second Java
			// object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One stack slot holds the connector argument, and a null connector is passed as a
				// null Java reference (IntPtr.Zero).
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) connector == null ? IntPtr.Zero : ((global::Java.Lang.Object) connector).Handle);
				// The start/finish pair lets the runtime create the Java object and then run its
				// constructor with these arguments. SetHandle sits between them so the peer is
				// already bound when the constructor runs, which lets calls back into overridden
				// members reach this object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/ellevia/psecr/protocol/PSECRConnector;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/ellevia/psecr/protocol/PSECRConnector;)V", this, __args);
			} finally {
				// Keeps the connector's peer alive until the constructor call returns, because
				// only its raw handle was copied into __args.
				GC.KeepAlive (connector);
			}
		}

		/// <summary>
		/// Cached delegate for calls of isConnected from Java; it stays null until
		/// GetIsConnectedHandler first runs.
		/// </summary>
		static Delegate? cb_isConnected;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on IsConnected names this method. The runtime calls it to get the
		/// native entry point when a managed subclass overrides the member. Warning 0169 is
		/// suppressed because no C# code calls these members.
		/// </summary>
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected is null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Resolves the managed peer for native__this without taking ownership of the reference,
		/// then reads the possibly overridden property.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsConnected;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsConnected {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='isConnected' and count(parameter)=0]"
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				// A virtual invocation, so an override in a Java subclass runs; the value returned
				// is whatever the Java method returns.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isConnected.()Z", this, null);
			}
		}

		/// <summary>
		/// Same lazy caching as cb_isConnected, for close.
		/// </summary>
		static Delegate? cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close is null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Called from Java; dispatches to the managed Close, so a subclass override runs.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// Takes no arguments, so null is passed in place of an argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("close.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for onError calls that come from Java.
		/// </summary>
		static Delegate? cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_ellevia_psecr_exceptions_PSECRException_Handler ()
		{
			if (cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ is null)
				cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_ellevia_psecr_exceptions_PSECRException_);
			return cb_onError_Lcom_ellevia_psecr_exceptions_PSECRException_;
		}

		/// <summary>
		/// Wraps both the receiver and the exception handle as peers without taking ownership of
		/// them. The ! only silences the nullable warning, so a null exception handle still arrives
		/// as null.
		/// </summary>
		static void n_OnError_Lcom_ellevia_psecr_exceptions_PSECRException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var exception = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Exceptions.PSECRException> (native_exception, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (exception);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.exceptions.PSECRException']]"
		[Register ("onError", "(Lcom/ellevia/psecr/exceptions/PSECRException;)V", "GetOnError_Lcom_ellevia_psecr_exceptions_PSECRException_Handler")]
		public virtual unsafe void OnError (global::Com.Ellevia.Psecr.Exceptions.PSECRException? exception)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The exception is cast to Java.Lang.Throwable to reach its handle, because the
				// Java exception type is a throwable rather than a plain Java object.
				__args [0] = new JniArgumentValue ((object) exception == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) exception).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onError.(Lcom/ellevia/psecr/exceptions/PSECRException;)V", this, __args);
			} finally {
				GC.KeepAlive (exception);
			}
		}

		static Delegate? cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I;
#pragma warning disable 0169
		static Delegate GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler ()
		{
			if (cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I is null)
				cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I);
			return cb_onRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		}

		/// <summary>
		/// The container that is returned becomes a new local JNI reference, which Java receives as
		/// the method result.
		/// </summary>
		static IntPtr n_OnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_request, int channelId)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var request = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_request, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.OnRequest (request, channelId));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='onRequest' and count(parameter)=2 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer'] and parameter[2][@type='int']]"
		[Register ("onRequest", "(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;", "GetOnRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer? OnRequest (global::Com.Ellevia.Psecr.Tlv.TLVContainer? request, int channelId)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object) request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
				// channelId is passed unchanged as a Java int.
				__args [1] = new JniArgumentValue (channelId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("onRequest.(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;", this, __args);
				// TransferLocalRef lets the returned peer take over the local reference from the
				// Java call; a null result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (request);
			}
		}

		/// <summary>
		/// Cached delegate for open calls that come from Java.
		/// </summary>
		static Delegate? cb_open;
#pragma warning disable 0169
		static Delegate GetOpenHandler ()
		{
			if (cb_open is null)
				cb_open = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Open);
			return cb_open;
		}

		static void n_Open (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Open ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='open' and count(parameter)=0]"
		[Register ("open", "()V", "GetOpenHandler")]
		public virtual unsafe void Open ()
		{
			// Forwards to Java open with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("open.()V", this, null);
		}

		/// <summary>
		/// Cached delegate for request calls that come from Java.
		/// </summary>
		static Delegate? cb_request_Lcom_ellevia_psecr_tlv_TLVContainer_I;
#pragma warning disable 0169
		static Delegate GetRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler ()
		{
			if (cb_request_Lcom_ellevia_psecr_tlv_TLVContainer_I is null)
				cb_request_Lcom_ellevia_psecr_tlv_TLVContainer_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Request_Lcom_ellevia_psecr_tlv_TLVContainer_I);
			return cb_request_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		}

		/// <summary>
		/// Same flow as the onRequest entry point: the receiver and the container are wrapped, the
		/// managed Request runs, and its result is handed back to Java as a new local reference.
		/// </summary>
		static IntPtr n_Request_Lcom_ellevia_psecr_tlv_TLVContainer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_reqData, int timeout)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var reqData = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_reqData, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Request (reqData, timeout));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='request' and count(parameter)=2 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer'] and parameter[2][@type='int']]"
		[Register ("request", "(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;", "GetRequest_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer? Request (global::Com.Ellevia.Psecr.Tlv.TLVContainer? reqData, int timeout)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object) reqData == null ? IntPtr.Zero : ((global::Java.Lang.Object) reqData).Handle);
				// timeout is passed unchanged as a Java int.
				__args [1] = new JniArgumentValue (timeout);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("request.(Lcom/ellevia/psecr/tlv/TLVContainer;I)Lcom/ellevia/psecr/tlv/TLVContainer;", this, __args);
				// The peer takes over the returned local reference; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (reqData);
			}
		}

		/// <summary>
		/// Cached delegate for setBusy calls that come from Java.
		/// </summary>
		static Delegate? cb_setBusy_Z;
#pragma warning disable 0169
		static Delegate GetSetBusy_ZHandler ()
		{
			if (cb_setBusy_Z is null)
				cb_setBusy_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetBusy_Z);
			return cb_setBusy_Z;
		}

		static void n_SetBusy_Z (IntPtr jnienv, IntPtr native__this, bool busy)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetBusy (busy);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='setBusy' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setBusy", "(Z)V", "GetSetBusy_ZHandler")]
		public virtual unsafe void SetBusy (bool busy)
		{
			// There is no try/finally here, because the only argument is a bool value with no
			// object to keep alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (busy);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setBusy.(Z)V", this, __args);
		}

		static Delegate? cb_setIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_;
#pragma warning disable 0169
		static Delegate GetSetIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_Handler ()
		{
			if (cb_setIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_ is null)
				cb_setIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_);
			return cb_setIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_;
		}

		/// <summary>
		/// The handler handle is wrapped as an IIncomingHandler peer; a Java object with no managed
		/// peer is wrapped through its invoker type.
		/// </summary>
		static void n_SetIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_handler)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.EcrModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var handler = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.IIncomingHandler> (native_handler, JniHandleOwnership.DoNotTransfer)!;
			__this.SetIncomingHandler (handler);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr']/class[@name='EcrModule']/method[@name='setIncomingHandler' and count(parameter)=1 and parameter[1][@type='com.ellevia.psconnector.ecr.IncomingHandler']]"
		[Register ("setIncomingHandler", "(Lcom/ellevia/psconnector/ecr/IncomingHandler;)V", "GetSetIncomingHandler_Lcom_ellevia_psconnector_ecr_IncomingHandler_Handler")]
		public virtual unsafe void SetIncomingHandler (global::Com.Ellevia.Psconnector.Ecr.IIncomingHandler? handler)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null handler is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((object) handler == null ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setIncomingHandler.(Lcom/ellevia/psconnector/ecr/IncomingHandler;)V", this, __args);
			} finally {
				GC.KeepAlive (handler);
			}
		}

		/// <summary>
		/// Shared JNI member table for this Java class. Every instance call above resolves its
		/// method from a "name.signature" string through this table.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/ellevia/psconnector/ecr/EcrModule", typeof (global::Com.Ellevia.Psconnector.Ecr.EcrModule));

		/// <summary>
		/// JNI handle of the Java class, available to other code in the same assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base object which class this binding covers,
		/// so calls made on a managed subclass still dispatch virtually to its overrides.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
