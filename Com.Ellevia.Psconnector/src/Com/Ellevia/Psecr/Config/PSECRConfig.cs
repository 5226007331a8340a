/*
 * Wraps a Java configuration object for .NET callers. Each constructor builds the Java instance
 * through JNI. Each property getter calls the matching Java getter on every access, so the managed
 * side caches no value. One shared static member table resolves every call by Java method name and
 * JNI signature. Static n_ callbacks carry calls the other way, from Java into managed code; each
 * is reached through a handler method that creates its delegate on first use. The integer and
 * string constants mirror Java static fields and are fixed into callers when they compile.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psecr.Config {
	[global::Android.Runtime.Register ("com/ellevia/psecr/config/PSECRConfig", DoNotGenerateAcw=true)]
	public class PSECRConfig : global::Java.Lang.Object {

		/// <summary>
		/// Handle of the Java class itself, taken from the shared member table. It is internal so
		/// other wrappers in this assembly can pass it to JNI calls that need a class reference
		/// rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Exposes the single static member table, so base-class JNI helpers resolve methods
			// against this Java class and not against a subclass.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The base type uses this class handle, paired with ThresholdType below, to tell this
			// class apart from a subclass when it dispatches calls on an instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected PSECRConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// One table for the class caches the JNI method IDs looked up from the name-and-signature
		/// strings used below, so each lookup happens once. It must name the same Java class as the
		/// Register attribute on the type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ellevia/psecr/config/PSECRConfig", typeof (PSECRConfig));
		/// <summary>
		/// Constants are copied into calling code at compile time and are never read from Java.
		/// Each value therefore has to match the Java field named in its attribute, and changing
		/// one means rebuilding the callers.
		/// </summary>
		[global::Android.Runtime.Register ("BITS_7")]
		public const int Bits7 = 7;

		[global::Android.Runtime.Register ("BITS_8")]
		public const int Bits8 = 8;

		[global::Android.Runtime.Register ("CFG_AIDL")]
		public const int CfgAidl = 2;

		/// <summary>
		/// The four Cfg values run 0 to 3 and are plain ints, so they compare equal to values in
		/// the Mode, Log and Stop groups; keep the groups apart by name, not by value.
		/// </summary>
		[global::Android.Runtime.Register ("CFG_SERIAL")]
		public const int CfgSerial = 0;

		[global::Android.Runtime.Register ("CFG_SERVICE")]
		public const int CfgService = 3;

		[global::Android.Runtime.Register ("CFG_TCPIP")]
		public const int CfgTcpip = 1;

		[global::Android.Runtime.Register ("LOG_DEBUG")]
		public const int LogDebug = 4;

		[global::Android.Runtime.Register ("LOG_ERROR")]
		public const int LogError = 1;

		[global::Android.Runtime.Register ("LOG_INFO")]
		public const int LogInfo = 3;

		/// <summary>
		/// Log levels rise from LogOff 0 through Error 1, Warn 2, Info 3 and Debug 4 to LogTrace 5,
		/// so a numeric comparison orders them by amount of detail.
		/// </summary>
		[global::Android.Runtime.Register ("LOG_OFF")]
		public const int LogOff = 0;

		[global::Android.Runtime.Register ("LOG_TRACE")]
		public const int LogTrace = 5;

		[global::Android.Runtime.Register ("LOG_WARN")]
		public const int LogWarn = 2;

		[global::Android.Runtime.Register ("MODE_CLIENT")]
		public const int ModeClient = 1;

		/// <summary>
		/// ModeServer 0 and ModeClient 1 are ints, the same type as the mode parameter of the
		/// four-argument constructor and the Mode property.
		/// </summary>
		[global::Android.Runtime.Register ("MODE_SERVER")]
		public const int ModeServer = 0;

		/// <summary>
		/// The parity constants are one-letter strings and the only string constants here, matching
		/// the string parity parameter and the Parity property.
		/// </summary>
		[global::Android.Runtime.Register ("PARITY_E")]
		public const string ParityE = "E";

		[global::Android.Runtime.Register ("PARITY_N")]
		public const string ParityN = "N";

		[global::Android.Runtime.Register ("PARITY_O")]
		public const string ParityO = "O";

		/// <summary>
		/// Stop1 and Stop2 are ints valued 1 and 2, the same type as the stopBits parameter and the
		/// StopBits property.
		/// </summary>
		[global::Android.Runtime.Register ("STOP_1")]
		public const int Stop1 = 1;

		[global::Android.Runtime.Register ("STOP_2")]
		public const int Stop2 = 2;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/constructor[@name='PSECRConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PSECRConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already non-zero when the Java side created the object first and the
			// runtime is now building this wrapper around it. Going on here would create a second
			// Java instance for one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Starts the Java object for GetType() rather than for this class, so a managed
				// subclass gets its own Java counterpart; the call returns a local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The wrapper takes ownership of the local reference and keeps it as its handle.
				// The handle is set before FinishCreateInstance, which completes construction with
				// the same signature against this object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/constructor[@name='PSECRConfig' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe PSECRConfig (global::Android.Content.Context? context, string? serviceAction, string? servicePackage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Java copies of the two strings. They are local references owned by this call and
			// released in finally.
			IntPtr native_serviceAction = global::Android.Runtime.JNIEnv.NewString (serviceAction);
			IntPtr native_servicePackage = global::Android.Runtime.JNIEnv.NewString (servicePackage);
			try {
				// The argument block lives on the stack for this call only, and its slots must
				// follow the signature's order: Context, then action, then package.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_serviceAction);
				__args [2] = new JniArgumentValue (native_servicePackage);
				// Start and Finish take the same signature and argument block. A signature that
				// matches no Java constructor fails only at run time.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both strings are released whether or not construction threw, so repeated
				// construction does not pile up local references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serviceAction);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_servicePackage);
				// Keeps the context wrapper reachable until this point, so the handle copied into
				// the argument block stays valid for the whole Java call.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/constructor[@name='PSECRConfig' and count(parameter)=4 and parameter[1][@type='short'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(SLjava/lang/String;II)V", "")]
		public unsafe PSECRConfig (short uuid, string? host, int port, int mode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Only the host needs a Java copy; uuid, port and mode are primitives passed by value.
			IntPtr native_host = global::Android.Runtime.JNIEnv.NewString (host);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// uuid is a short, matching S in the signature, so only values from -32768 to
				// 32767 can be passed.
				__args [0] = new JniArgumentValue (uuid);
				__args [1] = new JniArgumentValue (native_host);
				__args [2] = new JniArgumentValue (port);
				// Order must follow S, String, I, I. Swapping port and mode would still compile
				// but would send the wrong values to Java.
				__args [3] = new JniArgumentValue (mode);
				var __r = _members.InstanceMethods.StartCreateInstance ("(SLjava/lang/String;II)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(SLjava/lang/String;II)V", this, __args);
			} finally {
				// Releases the host copy even when construction throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_host);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/constructor[@name='PSECRConfig' and count(parameter)=6 and parameter[1][@type='short'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='int']]"
		[Register (".ctor", "(SLjava/lang/String;IILjava/lang/String;I)V", "")]
		public unsafe PSECRConfig (short uuid, string? comName, int speed, int dataBits, string? parity, int stopBits) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// comName and parity become Java strings; speed, dataBits and stopBits go across as
			// ints.
			IntPtr native_comName = global::Android.Runtime.JNIEnv.NewString (comName);
			IntPtr native_parity = global::Android.Runtime.JNIEnv.NewString (parity);
			try {
				// Six slots in signature order: uuid, comName, speed, dataBits, parity, stopBits.
				// The three ints can be swapped without a compile error, so keep the order exact.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (uuid);
				__args [1] = new JniArgumentValue (native_comName);
				__args [2] = new JniArgumentValue (speed);
				__args [3] = new JniArgumentValue (dataBits);
				__args [4] = new JniArgumentValue (native_parity);
				__args [5] = new JniArgumentValue (stopBits);
				var __r = _members.InstanceMethods.StartCreateInstance ("(SLjava/lang/String;IILjava/lang/String;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(SLjava/lang/String;IILjava/lang/String;I)V", this, __args);
			} finally {
				// Both local string references are released on every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_comName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_parity);
			}
		}

		public virtual unsafe string? ComName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getComName' and count(parameter)=0]"
			[Register ("getComName", "()Ljava/lang/String;", "GetGetComNameHandler")]
			get {
				// Every read crosses into Java. The result arrives as a local reference, and
				// GetString turns it into a .NET string and releases it, so each read repeats the
				// call.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getComName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Reached only by the runtime, through the handler name given in the getter's Register
		/// attribute.
		/// </summary>
		static Delegate cb_getComName;
		/// <summary>
		/// Creates the delegate on the first request and returns the cached one afterwards. The
		/// wrapper lets the runtime route Java calls into n_GetComName.
		/// </summary>
		static Delegate GetGetComNameHandler ()
		{
			if (cb_getComName == null)
				cb_getComName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetComName);
			return cb_getComName;
		}

		/// <summary>
		/// Runs when Java calls getComName on an object that has a managed peer. It finds that peer
		/// without taking the reference, reads the virtual property so a managed override answers,
		/// and hands back a new Java string.
		/// </summary>
		static IntPtr n_GetComName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.ComName);
		}
#pragma warning restore 0169

		public virtual unsafe int ConfigType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getConfigType' and count(parameter)=0]"
			[Register ("getConfigType", "()I", "GetGetConfigTypeHandler")]
			get {
				// The int comes straight back from Java with no conversion or local reference to
				// release.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getConfigType.()I", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getConfigType;
		static Delegate GetGetConfigTypeHandler ()
		{
			if (cb_getConfigType == null)
				cb_getConfigType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetConfigType);
			return cb_getConfigType;
		}

		static int n_GetConfigType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads through the virtual property, so an override in a managed subclass supplies
			// the value Java sees.
			return __this.ConfigType;
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Content.Context? Context {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getContext' and count(parameter)=0]"
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				// GetObject takes over the returned local reference and gives back a Context
				// wrapper for it.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getContext.()Landroid/content/Context;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getContext;
		static Delegate GetGetContextHandler ()
		{
			if (cb_getContext == null)
				cb_getContext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContext);
			return cb_getContext;
		}

		static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a fresh local reference to the context's object, which
			// Java then owns.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Context);
		}
#pragma warning restore 0169

		public virtual unsafe int DataBits {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getDataBits' and count(parameter)=0]"
			[Register ("getDataBits", "()I", "GetGetDataBitsHandler")]
			get {
				// Read from Java on each access, like every getter here.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getDataBits.()I", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getDataBits;
		static Delegate GetGetDataBitsHandler ()
		{
			if (cb_getDataBits == null)
				cb_getDataBits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDataBits);
			return cb_getDataBits;
		}

		static int n_GetDataBits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DataBits;
		}
#pragma warning restore 0169

		public virtual unsafe string? Host {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getHost' and count(parameter)=0]"
			[Register ("getHost", "()Ljava/lang/String;", "GetGetHostHandler")]
			get {
				// Same string path as ComName: a Java call, then conversion and release of the
				// local reference.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getHost.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getHost;
		static Delegate GetGetHostHandler ()
		{
			if (cb_getHost == null)
				cb_getHost = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHost);
			return cb_getHost;
		}

		static IntPtr n_GetHost (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new Java string built from the managed Host value.
			return global::Android.Runtime.JNIEnv.NewString (__this.Host);
		}
#pragma warning restore 0169

		public virtual unsafe int Mode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getMode' and count(parameter)=0]"
			[Register ("getMode", "()I", "GetGetModeHandler")]
			get {
				// Returned as a plain int.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMode.()I", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getMode;
		static Delegate GetGetModeHandler ()
		{
			if (cb_getMode == null)
				cb_getMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMode);
			return cb_getMode;
		}

		static int n_GetMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Mode;
		}
#pragma warning restore 0169

		public virtual unsafe string? Parity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getParity' and count(parameter)=0]"
			[Register ("getParity", "()Ljava/lang/String;", "GetGetParityHandler")]
			get {
				// Same string path as ComName; the value comes back as whatever text Java holds,
				// not limited to the three parity constants.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getParity.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getParity;
		static Delegate GetGetParityHandler ()
		{
			if (cb_getParity == null)
				cb_getParity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParity);
			return cb_getParity;
		}

		static IntPtr n_GetParity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.Parity);
		}
#pragma warning restore 0169

		public virtual unsafe int Port {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getPort' and count(parameter)=0]"
			[Register ("getPort", "()I", "GetGetPortHandler")]
			get {
				// Returned as a plain int.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getPort.()I", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getPort;
		static Delegate GetGetPortHandler ()
		{
			if (cb_getPort == null)
				cb_getPort = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPort);
			return cb_getPort;
		}

		static int n_GetPort (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Port;
		}
#pragma warning restore 0169

		public virtual unsafe string? ServiceAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getServiceAction' and count(parameter)=0]"
			[Register ("getServiceAction", "()Ljava/lang/String;", "GetGetServiceActionHandler")]
			get {
				// Same string path as ComName.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getServiceAction.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getServiceAction;
		static Delegate GetGetServiceActionHandler ()
		{
			if (cb_getServiceAction == null)
				cb_getServiceAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetServiceAction);
			return cb_getServiceAction;
		}

		static IntPtr n_GetServiceAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.ServiceAction);
		}
#pragma warning restore 0169

		public virtual unsafe string? ServicePackage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getServicePackage' and count(parameter)=0]"
			[Register ("getServicePackage", "()Ljava/lang/String;", "GetGetServicePackageHandler")]
			get {
				// Same string path as ComName.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getServicePackage.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getServicePackage;
		static Delegate GetGetServicePackageHandler ()
		{
			if (cb_getServicePackage == null)
				cb_getServicePackage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetServicePackage);
			return cb_getServicePackage;
		}

		static IntPtr n_GetServicePackage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.ServicePackage);
		}
#pragma warning restore 0169

		public virtual unsafe int Speed {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getSpeed' and count(parameter)=0]"
			[Register ("getSpeed", "()I", "GetGetSpeedHandler")]
			get {
				// Returned as a plain int.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getSpeed.()I", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getSpeed;
		static Delegate GetGetSpeedHandler ()
		{
			if (cb_getSpeed == null)
				cb_getSpeed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSpeed);
			return cb_getSpeed;
		}

		static int n_GetSpeed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Speed;
		}
#pragma warning restore 0169

		public virtual unsafe int StopBits {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getStopBits' and count(parameter)=0]"
			[Register ("getStopBits", "()I", "GetGetStopBitsHandler")]
			get {
				// Returned as a plain int.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getStopBits.()I", this, null);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getStopBits;
		static Delegate GetGetStopBitsHandler ()
		{
			if (cb_getStopBits == null)
				cb_getStopBits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStopBits);
			return cb_getStopBits;
		}

		static int n_GetStopBits (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StopBits;
		}
#pragma warning restore 0169

		/// <summary>
		/// The only property with a setter. Both directions use a short: the read uses the S return
		/// and the write uses an (S)V call.
		/// </summary>
		public virtual unsafe short Uuid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='getUuid' and count(parameter)=0]"
			[Register ("getUuid", "()S", "GetGetUuidHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt16Method ("getUuid.()S", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.config']/class[@name='PSECRConfig']/method[@name='setUuid' and count(parameter)=1 and parameter[1][@type='short']]"
			[Register ("setUuid", "(S)V", "GetSetUuid_SHandler")]
			set {
				// A single stack slot carries the new value for the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Setting changes the Java object only; the wrapper stores nothing, so the next
				// get reads the value back from Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setUuid.(S)V", this, __args);
			}
		}

#pragma warning disable 0169
		static Delegate cb_getUuid;
		static Delegate GetGetUuidHandler ()
		{
			if (cb_getUuid == null)
				cb_getUuid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetUuid);
			return cb_getUuid;
		}

		static short n_GetUuid (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads through the virtual getter so a managed override answers Java.
			return __this.Uuid;
		}

		static Delegate cb_setUuid_S;
		static Delegate GetSetUuid_SHandler ()
		{
			if (cb_setUuid_S == null)
				cb_setUuid_S = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, short>) n_SetUuid_S);
			// Cached after first use, as with the getter handlers.
			return cb_setUuid_S;
		}

		static void n_SetUuid_S (IntPtr jnienv, IntPtr native__this, short uuid)
		{
			global::Com.Ellevia.Psecr.Config.PSECRConfig __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Config.PSECRConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigns through the virtual setter, so a managed override sees a value set from
			// Java.
			__this.Uuid = uuid;
		}
#pragma warning restore 0169
	}
}
