/*
 * Wraps the Java class com/ellevia/psconnector/messages/request/Report, a request built from a
 * long crn, an int code and a string value, optionally with a customTlv byte array. The
 * constructors turn the string and array into JNI references, create the Java object, bind it to
 * this managed peer and then free those temporary references. Code, Value and Encode read from the
 * Java object, and the static Decode rebuilds a Report from a TLVContainer. The n_ callbacks let
 * Java reach C# overrides of those members in managed subclasses, and all calls go through the
 * cached _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Ellevia.Psconnector.Messages.Request
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Report']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/Report", DoNotGenerateAcw=true)]
	public partial class Report : global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest, global::Com.Ellevia.Psconnector.Messages.IMessage {

		/// <summary>
		/// JNI handle of the Report Java class; hides the BaseRequest member so this class resolves
		/// to Report.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Lets the runtime wrap a Java Report that already exists; transfer sets who owns
		/// javaReference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "This is required to satisfy the C# compiler")]
		protected Report (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Pairs the Java class name with Report and caches JNI IDs per descriptor for every call
		/// in this class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ellevia/psconnector/messages/request/Report", typeof (Report));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Report']/constructor[@name='Report' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(JILjava/lang/String;)V", "")]
		public unsafe Report (long crn, int code, string value)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// A long, an int, then a java.lang.String object, returning void; the order has to
			// match the Java constructor.
			const string __id = "(JILjava/lang/String;)V";
			// Makes a Java string copy of value to pass as the third argument.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (crn);
				__args [1] = new global::Java.Interop.JniArgumentValue (code);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_value);
				// Creates the Java object for the runtime type, attaches it with ownership of the
				// local reference, then finishes construction; FinishCreateInstance relies on the
				// handle already being set.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The temporary Java string is deleted even when construction throws, so it does
				// not hold a slot in the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Report']/constructor[@name='Report' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(JILjava/lang/String;[B)V", "")]
		public unsafe Report (long crn, int code, string value, byte[] customTlv)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Adds a byte[] ([B) after the String; the argument order below follows this
			// descriptor.
			const string __id = "(JILjava/lang/String;[B)V";
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			// Both temporaries are created before the try, and the finally block releases both.
			IntPtr native_customTlv = global::Android.Runtime.JNIEnv.NewArray (customTlv);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (crn);
				__args [1] = new global::Java.Interop.JniArgumentValue (code);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_value);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The string reference is always freed. The array is copied back into customTlv
				// and released only when customTlv is non-null, which lets the caller see any
				// change Java made to its copy.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getCode into managed code, built on first request.
		/// </summary>
		static Delegate cb_getCode;
#pragma warning disable 0169
		static Delegate GetGetCodeHandler ()
		{
			if (cb_getCode == null)
				cb_getCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCode);
			return cb_getCode;
		}

		/// <summary>
		/// Resolves native__this to the managed Report without taking ownership of it and returns
		/// the managed Code, which may be overridden.
		/// </summary>
		static int n_GetCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.Report __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Report> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Code;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getCode() as an int. A managed subclass gets a non-virtual call, so an
		/// override that reads base.Code does not call itself again.
		/// </summary>
		public virtual unsafe int Code {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Report']/method[@name='getCode' and count(parameter)=0]"
			[Register ("getCode", "()I", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached bridge delegate for getValue, built lazily by GetGetValueHandler.
		/// </summary>
		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Java expects a java.lang.String, so the managed Value is copied into a new Java string
		/// and returned as a local reference.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.Report __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Report> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getValue(). GetString copies the result into a managed string and releases
		/// the local reference it was given.
		/// </summary>
		public virtual unsafe string Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Report']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
			get {
				const string __id = "getValue.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Report']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Report;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Request.Report Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			// Static Java factory that rebuilds a Report from a TLVContainer; it is the reverse of
			// Encode.
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Report;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container is passed as a zero handle, which is a Java null.
				__args [0] = new global::Java.Interop.JniArgumentValue (container == null ? IntPtr.Zero : container.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the result and takes over its local reference; ! only silences the
				// nullable warning.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Report> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps container alive so its handle stays valid during the call.
				GC.KeepAlive (container);
			}
		}

		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.Report __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Report> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the managed Encode, which may be overridden, and returns a new local reference
			// Java can use.
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Report']/method[@name='encode' and count(parameter)=0]"
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				// Calls Java encode() and takes ownership of the returned TLVContainer reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

	}
}
