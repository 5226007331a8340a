/*
 * Binds the Java class com.ellevia.psecr.protocol.PSECRConnector so .NET code can create and drive
 * it. Each public member forwards to the Java method of the same name, passing managed wrappers as
 * their JNI handles and keeping them alive until the call returns. The static n_* methods, reached
 * through the Get*Handler delegates named in the Register attributes, carry calls from Java back
 * into the virtual members, which lets a managed subclass override them. Because the class
 * implements the transport callback interface, an instance can also receive byte arrays tagged
 * with a channel id through OnReceived. Each public constructor creates the Java peer, and every
 * method then acts on that peer through its handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psecr.Protocol {
	[global::Android.Runtime.Register ("com/ellevia/psecr/protocol/PSECRConnector", DoNotGenerateAcw=true)]
	public class PSECRConnector : global::Java.Lang.Object, global::Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransportTransportCallback {
		/// <summary>
		/// Static delegate caches, one for each Java method that can call back into managed code;
		/// each field is filled lazily by its Get*Handler method and then reused.
		/// </summary>
		static Delegate cb_isConnected;
		static Delegate cb_close;
		static Delegate cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_I;
		static Delegate cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_II;
		static Delegate cb_onReceived_arrayBI;
		static Delegate cb_open;
		static Delegate cb_send_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		static Delegate cb_setTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler named in the Register attribute on the IsConnected getter; the delegate is built
		/// once and cached.
		/// </summary>
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Entry from Java: resolves the managed peer without taking ownership of the reference,
		/// then reads the virtual IsConnected property, which a subclass may override.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}

		/// <summary>
		/// Handler named by the Register attribute on Close; it follows the same build-once pattern
		/// as the others.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards a Java close call to the virtual Close, so a managed override runs when Java
		/// invokes it.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		/// <summary>
		/// Handler for the four-argument Execute, which reports through a callback object instead
		/// of returning a value.
		/// </summary>
		static Delegate GetExecute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_IHandler ()
		{
			if (cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_I == null)
				cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILI_V) n_Execute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_I);
			return cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_I;
		}

		/// <summary>
		/// Converts the request and callback references to managed wrappers using DoNotTransfer, so
		/// the JNI references stay owned by the Java caller, then passes the channel id and timeout
		/// unchanged.
		/// </summary>
		static void n_Execute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_I (IntPtr jnienv, IntPtr native__this, IntPtr native_req, int channelId, IntPtr native__callback, int timeout)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ellevia.Psecr.Tlv.TLVContainer req = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_req, JniHandleOwnership.DoNotTransfer);
			global::Com.Ellevia.Psecr.Protocol.ITLVCallbackClient @callback = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.ITLVCallbackClient> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.Execute (req, channelId, @callback, timeout);
		}

		/// <summary>
		/// Handler for the three-argument Execute, whose marshal signature returns an object
		/// reference.
		/// </summary>
		static Delegate GetExecute_Lcom_ellevia_psecr_tlv_TLVContainer_IIHandler ()
		{
			if (cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_II == null)
				cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_Execute_Lcom_ellevia_psecr_tlv_TLVContainer_II);
			return cb_execute_Lcom_ellevia_psecr_tlv_TLVContainer_II;
		}

		/// <summary>
		/// The managed result is handed back to Java as a new local JNI reference, which Java then
		/// owns.
		/// </summary>
		static IntPtr n_Execute_Lcom_ellevia_psecr_tlv_TLVContainer_II (IntPtr jnienv, IntPtr native__this, IntPtr native_req, int channelId, int timeout)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ellevia.Psecr.Tlv.TLVContainer req = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_req, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Execute (req, channelId, timeout));
		}

		/// <summary>
		/// Handler that lets Java deliver received bytes to a managed override of OnReceived.
		/// </summary>
		static Delegate GetOnReceived_arrayBIHandler ()
		{
			if (cb_onReceived_arrayBI == null)
				cb_onReceived_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnReceived_arrayBI);
			return cb_onReceived_arrayBI;
		}

		/// <summary>
		/// Works like the callback invoker's bridge: data is a managed copy of the Java array, and
		/// any changes OnReceived makes are copied back into the Java array afterwards.
		/// </summary>
		static void n_OnReceived_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_data, int channelId)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnReceived (data, channelId);
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
		}

		/// <summary>
		/// Handler named by the Register attribute on Open.
		/// </summary>
		static Delegate GetOpenHandler ()
		{
			if (cb_open == null)
				cb_open = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Open);
			return cb_open;
		}

		/// <summary>
		/// Forwards a Java open call to the virtual Open, so a managed override runs when Java
		/// invokes it.
		/// </summary>
		static void n_Open (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Open ();
		}

		/// <summary>
		/// Handler named by the Register attribute on Send.
		/// </summary>
		static Delegate GetSend_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler ()
		{
			if (cb_send_Lcom_ellevia_psecr_tlv_TLVContainer_I == null)
				cb_send_Lcom_ellevia_psecr_tlv_TLVContainer_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_Send_Lcom_ellevia_psecr_tlv_TLVContainer_I);
			return cb_send_Lcom_ellevia_psecr_tlv_TLVContainer_I;
		}

		/// <summary>
		/// Wraps the request without taking ownership and passes it to Send together with its
		/// channel id; nothing is returned to Java.
		/// </summary>
		static void n_Send_Lcom_ellevia_psecr_tlv_TLVContainer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_req, int channelId)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ellevia.Psecr.Tlv.TLVContainer req = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (native_req, JniHandleOwnership.DoNotTransfer);
			__this.Send (req, channelId);
		}

		/// <summary>
		/// Handler named by the Register attribute on SetTLVCallback.
		/// </summary>
		static Delegate GetSetTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_IHandler ()
		{
			if (cb_setTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_I == null)
				cb_setTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_I);
			return cb_setTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_I;
		}

		/// <summary>
		/// Wraps the Java server-callback reference and hands it to the virtual SetTLVCallback
		/// along with the channel id it applies to.
		/// </summary>
		static void n_SetTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_I (IntPtr jnienv, IntPtr native__this, IntPtr native__callback, int channelId)
		{
			global::Com.Ellevia.Psecr.Protocol.PSECRConnector __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.PSECRConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer @callback = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.SetTLVCallback (@callback, channelId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Member table for the Java class; each method below finds its Java target here through a
		/// "name.signature" key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psecr/protocol/PSECRConnector", typeof (PSECRConnector));

		/// <summary>
		/// Handle of the Java class type, shared by all instances and also returned by
		/// ThresholdClass.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Unlike the callback invoker, this returns the declared class and not a per-instance
			// class reference.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an already existing Java object; the transfer flag decides
		/// who owns the given reference.
		/// </summary>
		protected PSECRConnector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/constructor[@name='PSECRConnector' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.config.PSECRConfig']]"
		[Register (".ctor", "(Lcom/ellevia/psecr/config/PSECRConfig;)V", "")]
		unsafe public PSECRConnector (global::Com.Ellevia.Psecr.Config.PSECRConfig config) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists, for example when Java created
			// the object first, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The single argument slot holds the config handle, or a null reference when
				// config is null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
				// Passing GetType() lets a managed subclass have its own Java class constructed
				// rather than the base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/ellevia/psecr/config/PSECRConfig;)V", GetType (), __args);
				// The wrapper takes over the returned local reference before FinishCreateInstance
				// completes construction with the same arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/ellevia/psecr/config/PSECRConfig;)V", this, __args);
			} finally {
				// Keeps config reachable until the Java constructor has used its handle, so the
				// collector cannot finalize it in between.
				global::System.GC.KeepAlive (config);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/constructor[@name='PSECRConnector' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.protocol.engine.PSECRTransport']]"
		[Register (".ctor", "(Lcom/ellevia/psecr/protocol/engine/PSECRTransport;)V", "")]
		unsafe public PSECRConnector (global::Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransport transport) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the other constructors when a Java peer already exists.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null transport is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (transport == null ? IntPtr.Zero : ((global::Java.Lang.Object) transport).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/ellevia/psecr/protocol/engine/PSECRTransport;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/ellevia/psecr/protocol/engine/PSECRTransport;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (transport);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/constructor[@name='PSECRConnector' and count(parameter)=2 and parameter[1][@type='short'] and parameter[2][@type='com.ellevia.psecr.transport.ISerialPort']]"
		[Register (".ctor", "(SLcom/ellevia/psecr/transport/ISerialPort;)V", "")]
		unsafe public PSECRConnector (short uuid, global::Com.Ellevia.Psecr.Transport.ISerialPort serialPort) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the other constructors when a Java peer already exists.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The uuid is passed as a Java short, and the serial port as its handle, or a null
				// reference when it is null.
				__args [0] = new JniArgumentValue (uuid);
				__args [1] = new JniArgumentValue (serialPort == null ? IntPtr.Zero : ((global::Java.Lang.Object) serialPort).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(SLcom/ellevia/psecr/transport/ISerialPort;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(SLcom/ellevia/psecr/transport/ISerialPort;)V", this, __args);
			} finally {
				// Only serialPort needs to be kept alive, because uuid is a value already copied
				// into the argument slot.
				global::System.GC.KeepAlive (serialPort);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='open' and count(parameter)=0]"
		[Register ("open", "()V", "GetOpenHandler")]
		public virtual unsafe void Open ()
		{
			// The key uses the "name.signature" form and is matched against _members to locate the
			// Java method.
			const string __id = "open.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='isConnected' and count(parameter)=0]"
		public virtual unsafe bool IsConnected {
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				const string __id = "isConnected.()Z";
				try {
					// Queries Java on every read; no connection state is kept on the managed side.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			const string __id = "close.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='send' and count(parameter)=2 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer'] and parameter[2][@type='int']]"
		[Register ("send", "(Lcom/ellevia/psecr/tlv/TLVContainer;I)V", "GetSend_Lcom_ellevia_psecr_tlv_TLVContainer_IHandler")]
		public virtual unsafe void Send (global::Com.Ellevia.Psecr.Tlv.TLVContainer req, int channelId)
		{
			// The key selects the two-argument Java send.
			const string __id = "send.(Lcom/ellevia/psecr/tlv/TLVContainer;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null req is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (req == null ? IntPtr.Zero : ((global::Java.Lang.Object) req).Handle);
				__args [1] = new JniArgumentValue (channelId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (req);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='execute' and count(parameter)=4 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer'] and parameter[2][@type='int'] and parameter[3][@type='com.ellevia.psecr.protocol.TLVCallbackClient'] and parameter[4][@type='int']]"
		[Register ("execute", "(Lcom/ellevia/psecr/tlv/TLVContainer;ILcom/ellevia/psecr/protocol/TLVCallbackClient;I)V", "GetExecute_Lcom_ellevia_psecr_tlv_TLVContainer_ILcom_ellevia_psecr_protocol_TLVCallbackClient_IHandler")]
		public virtual unsafe void Execute (global::Com.Ellevia.Psecr.Tlv.TLVContainer req, int channelId, global::Com.Ellevia.Psecr.Protocol.ITLVCallbackClient callback, int timeout)
		{
			// The key carries the full JNI signature because two Java execute overloads exist and
			// must be told apart.
			const string __id = "execute.(Lcom/ellevia/psecr/tlv/TLVContainer;ILcom/ellevia/psecr/protocol/TLVCallbackClient;I)V";
			try {
				// Argument slots follow the order of the JNI signature: request, channel id,
				// callback, timeout.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (req == null ? IntPtr.Zero : ((global::Java.Lang.Object) req).Handle);
				__args [1] = new JniArgumentValue (channelId);
				__args [2] = new JniArgumentValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				__args [3] = new JniArgumentValue (timeout);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both reference arguments stay reachable until the Java call has returned.
				global::System.GC.KeepAlive (req);
				global::System.GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='execute' and count(parameter)=3 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("execute", "(Lcom/ellevia/psecr/tlv/TLVContainer;II)Lcom/ellevia/psecr/tlv/TLVContainer;", "GetExecute_Lcom_ellevia_psecr_tlv_TLVContainer_IIHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Execute (global::Com.Ellevia.Psecr.Tlv.TLVContainer req, int channelId, int timeout)
		{
			// The overload is chosen by its signature, which returns a TLVContainer instead of
			// taking a callback.
			const string __id = "execute.(Lcom/ellevia/psecr/tlv/TLVContainer;II)Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (req == null ? IntPtr.Zero : ((global::Java.Lang.Object) req).Handle);
				__args [1] = new JniArgumentValue (channelId);
				__args [2] = new JniArgumentValue (timeout);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The wrapper takes ownership of the Java result's local reference; a null Java
				// result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (req);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='onReceived' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("onReceived", "([BI)V", "GetOnReceived_arrayBIHandler")]
		public virtual unsafe void OnReceived (byte[] data, int channelId)
		{
			const string __id = "onReceived.([BI)V";
			// The Java array is created before the try so that the finally block can copy
			// Java-side writes back into data and free the local reference.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				__args [1] = new JniArgumentValue (channelId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The copy-back and the reference release happen only for non-null data.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				global::System.GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol']/class[@name='PSECRConnector']/method[@name='setTLVCallback' and count(parameter)=2 and parameter[1][@type='com.ellevia.psecr.protocol.TLVCallbackServer'] and parameter[2][@type='int']]"
		[Register ("setTLVCallback", "(Lcom/ellevia/psecr/protocol/TLVCallbackServer;I)V", "GetSetTLVCallback_Lcom_ellevia_psecr_protocol_TLVCallbackServer_IHandler")]
		public virtual unsafe void SetTLVCallback (global::Com.Ellevia.Psecr.Protocol.ITLVCallbackServer callback, int channelId)
		{
			// The key selects the Java setTLVCallback taking a server callback and a channel id.
			const string __id = "setTLVCallback.(Lcom/ellevia/psecr/protocol/TLVCallbackServer;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null callback is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				__args [1] = new JniArgumentValue (channelId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

	}
}
