/*
 * Lets managed code create and read a Java `com/ellevia/psconnector/messages/request/Info` object.
 * Unlike the other request wrappers in this document, it derives directly from Java.Lang.Object
 * rather than BaseRequest, though it still implements IMessage. An Info is built from an int code
 * and a value string, optionally adding a message string and then a byte array. Code, Message,
 * Value and the byte array can be read back from the Java object. Strings and arrays become JNI
 * references for the constructor call and are released afterwards, and getters convert Java
 * results back into managed strings or a byte[]. Encode and the static Decode convert to and from
 * a TLVContainer, and each handler/n_ pair routes Java calls on a managed subclass back to the
 * managed overrides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/Info", DoNotGenerateAcw=true)]
	public class Info : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Messages.IMessage {

		internal static IntPtr class_ref {
			get {
				// Gives other code in this assembly the JNI class handle held by _members.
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
		/// Wraps a Java Info that already exists, such as a Decode result, without calling a Java
		/// constructor.
		/// </summary>
		protected Info (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// A single static table per class, keyed by the JNI class name, from which every
		/// constructor, getter and method here resolves and caches its JNI IDs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/Info", typeof (Info));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/constructor[@name='Info' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe Info (int code, string value) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when the runtime has already attached a Java object to this peer.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Converts value to a Java string local reference, which is released in the finally
			// block once the constructor has run.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (code);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_value);
				// (ILjava/lang/String;)V means an int and a String, then a void return. The
				// runtime type is passed so a managed subclass gets its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;)V", ((object) this).GetType (), __args);
				// The handle is stored before the Java constructor runs in FinishCreateInstance,
				// so callbacks from that constructor find this object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;)V", this, __args);
			} finally {
				// The local string reference is freed whether or not construction succeeded.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/constructor[@name='Info' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(ILjava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe Info (int code, string value, string message) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Both strings become Java local references, and both are deleted in the finally block
			// after the call.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				// For new Info(5, "A", "B"), slot 0 holds 5 as an int, and slots 1 and 2 hold the
				// Java strings for "A" and "B", matching the order in the signature
				// (ILjava/lang/String;Ljava/lang/String;)V.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (code);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_value);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_message);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/constructor[@name='Info' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(ILjava/lang/String;Ljava/lang/String;[B)V", "")]
		public unsafe Info (int code, string value, string message, byte[] customTlv) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Three JNI references are created here: two strings and one byte array. All of them
			// are released in the finally block.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			IntPtr native_customTlv = global::Android.Runtime.JNIEnv.NewArray (customTlv);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (code);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_value);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_message);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_customTlv);
				// The signature lists int, String, String and byte[] in that order, matching the
				// four slots filled above.
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;Ljava/lang/String;[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;Ljava/lang/String;[B)V", this, __args);
			} finally {
				// The string references are always deleted. The array reference is deleted only
				// after its contents are copied back into customTlv, and that step is skipped when
				// customTlv is null.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv reachable until the call and the copy-back are finished.
				GC.KeepAlive (customTlv);
			}
		}

		static Delegate cb_getCode;
#pragma warning disable 0169
		static Delegate GetGetCodeHandler ()
		{
			// Creates and caches the delegate that handles Java's `getCode`. The Register
			// attribute on Code names this method.
			if (cb_getCode == null)
				cb_getCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCode);
			return cb_getCode;
		}

		static int n_GetCode (IntPtr jnienv, IntPtr native__this)
		{
			// Gets the managed peer of the Java `this` without owning its reference and returns
			// its Code, which may be a managed override.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Info> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Code;
		}
#pragma warning restore 0169

		static Delegate cb_getMessage;
#pragma warning disable 0169
		static Delegate GetGetMessageHandler ()
		{
			// Caches the delegate that routes Java's `getMessage` to n_GetMessage.
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessage);
			return cb_getMessage;
		}

		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			// Reads Message from the managed peer and returns it to Java as a new Java string.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Info> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Message);
		}
#pragma warning restore 0169

		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			// Caches the delegate for Java's `getValue`.
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetValue);
			return cb_getValue;
		}

		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the peer's Value to Java as a new Java string.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Info> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Value);
		}
#pragma warning restore 0169

		public virtual unsafe int Code {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/method[@name='getCode' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCode", "()I", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		public virtual unsafe string Message {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/method[@name='getMessage' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the returned Java string into a managed string and releases the
					// local reference, because ownership is transferred.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe string Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/method[@name='getValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
			get {
				const string __id = "getValue.()Ljava/lang/String;";
				try {
					// Calls Java's `getValue`, whose signature returns a String.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the returned Java string into a managed string and releases the
					// local reference, as for Message.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			// Builds the `encode` delegate once and reuses it for later Java calls.
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// Calls Encode on the managed peer and hands Java a new local reference to the
			// returned container.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Info> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/method[@name='encode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// The wrapper takes ownership of the local reference returned by Java's `encode`.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[global::Android.Runtime.Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Info;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Request.Info Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container is passed as a null Java reference.
				__args [0] = new global::Java.Interop.JniArgumentValue (container == null ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Info;", __args);
				// Wraps the returned Info and gives it ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Info> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container alive so its handle stays valid for the whole call.
				GC.KeepAlive (container);
			}
		}

		static Delegate cb_getCustomTLV;
#pragma warning disable 0169
		static Delegate GetGetCustomTLVHandler ()
		{
			// Creates the delegate on first use and caches it. The Register attribute on
			// GetCustomTLV names this method.
			if (cb_getCustomTLV == null)
				cb_getCustomTLV = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomTLV);
			return cb_getCustomTLV;
		}

		static IntPtr n_GetCustomTLV (IntPtr jnienv, IntPtr native__this)
		{
			// Gets the byte array from the managed peer's GetCustomTLV and returns it to Java as a
			// new Java byte array.
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Info> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetCustomTLV ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Info']/method[@name='getCustomTLV' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getCustomTLV", "()[B", "GetGetCustomTLVHandler")]
		public virtual unsafe byte[] GetCustomTLV ()
		{
			// ()[B means no arguments and a byte array result.
			const string __id = "getCustomTLV.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Builds a managed byte[] from the Java array and frees the local reference.
				// Writes to the returned array are not copied back, so they do not change the Java
				// object.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

	}
}
