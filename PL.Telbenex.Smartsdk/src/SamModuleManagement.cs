/*
 * Wraps a Java singleton that binds to a card module through an Android Context and listener, then
 * opens, probes, sends byte commands to and closes slots with a timeout. Calls run in two
 * directions. Each public virtual member invokes the Java method through the member table. Each n_
 * method is the route Java takes to reach a managed override, and a Get...Handler method builds
 * and caches the delegate for it. The third Register argument names that handler, which ties each
 * Java method to its managed route.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace PL.Telbenex.Smartsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/SamModuleManagement", DoNotGenerateAcw=true)]
	public class SamModuleManagement : global::Java.Lang.Object {


		/// <summary>
		/// Binds this wrapper to pl/telbenex/smartsdk/SamModuleManagement, which every instance call
		/// below resolves against.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the virtual invokers which Java class and managed
		/// type this binding declares. When the object's runtime type is a managed subclass, calls
		/// through these base members go to this class's Java method instead of dispatching back to
		/// the override.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wrapping constructor used when a Java reference, such as the one getInstance returns, is
		/// turned into a managed object.
		/// </summary>
		protected SamModuleManagement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once per type; the Instance getter and every instance call use it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/SamModuleManagement", typeof (SamModuleManagement));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe global::PL.Telbenex.Smartsdk.SamModuleManagement Instance {
			[Register ("getInstance", "()Lpl/telbenex/smartsdk/SamModuleManagement;", "")]
			get {
				// getInstance takes no arguments, so no argument array is passed; every read of
				// Instance makes this JNI call anew.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lpl/telbenex/smartsdk/SamModuleManagement;", null);
				// TransferLocalRef lets GetObject take over the returned local reference while
				// producing the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='isSupported' and count(parameter)=0]"
		public virtual unsafe bool IsSupported {
			[Register ("isSupported", "()Z", "GetIsSupportedHandler")]
			get {
				const string __id = "isSupported.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the isSupported callback delegate; null until GetIsSupportedHandler first runs.
		/// </summary>
		static Delegate cb_isSupported;
		static Delegate GetIsSupportedHandler ()
		{
			// Creates the delegate on the first request only and keeps it in the static field, so
			// later requests get the same delegate and it stays referenced while Java may call it.
			if (cb_isSupported == null)
				cb_isSupported = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupported);
			return cb_isSupported;
		}

		static bool n_IsSupported (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the JNI caller keeps ownership of native__this, so the wrapper does
			// not release it.
			global::PL.Telbenex.Smartsdk.SamModuleManagement __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property, so an override in a managed subclass supplies the value
			// Java receives.
			return __this.IsSupported;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='pl.telbenex.smartsdk.OnBindListener']]"
		[Register ("bind", "(Landroid/content/Context;Lpl/telbenex/smartsdk/OnBindListener;)V", "GetBind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_Handler")]
		public virtual unsafe void Bind (global::Android.Content.Context context, global::PL.Telbenex.Smartsdk.IOnBindListener listener)
		{
			// The key is the Java name plus JNI signature, matching the first two Register
			// arguments.
			const string __id = "bind.(Landroid/content/Context;Lpl/telbenex/smartsdk/OnBindListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The listener must be backed by a Java.Lang.Object; any other IOnBindListener
				// implementation makes this cast throw InvalidCastException, while a null listener
				// becomes a Java null.
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers are held only until the call returns; neither is released here.
				GC.KeepAlive (context);
				GC.KeepAlive (listener);
			}
		}

		static Delegate cb_bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_;
#pragma warning disable 0169
		static Delegate GetBind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_Handler ()
		{
			if (cb_bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_ == null)
				cb_bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_);
			return cb_bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_;
		}

		static void n_Bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_listener)
		{
			global::PL.Telbenex.Smartsdk.SamModuleManagement __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The context and listener references belong to the Java caller, so both are wrapped
			// without ownership transfer before the managed Bind runs.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::PL.Telbenex.Smartsdk.IOnBindListener listener = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.IOnBindListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.Bind (context, listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='close' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("close", "(IJ)V", "GetClose_IJHandler")]
		public virtual unsafe void Close (int slot, long timeOut)
		{
			const string __id = "close.(IJ)V";
			try {
				// Only an int and a long cross, so nothing needs keeping alive and the finally
				// block is empty.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (slot);
				__args [1] = new JniArgumentValue (timeOut);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_close_IJ;
#pragma warning disable 0169
		static Delegate GetClose_IJHandler ()
		{
			if (cb_close_IJ == null)
				cb_close_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_V) n_Close_IJ);
			return cb_close_IJ;
		}

		static void n_Close_IJ (IntPtr jnienv, IntPtr native__this, int slot, long timeOut)
		{
			// Java's call to close arrives here and is forwarded to the managed Close, so any
			// override runs.
			global::PL.Telbenex.Smartsdk.SamModuleManagement __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close (slot, timeOut);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='detect' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("detect", "(IJ)Z", "GetDetect_IJHandler")]
		public virtual unsafe bool Detect (int slot, long timeOut)
		{
			const string __id = "detect.(IJ)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (slot);
				__args [1] = new JniArgumentValue (timeOut);
				// Z in "(IJ)Z" is the boolean result, passed back unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		static Delegate cb_detect_IJ;
#pragma warning disable 0169
		static Delegate GetDetect_IJHandler ()
		{
			if (cb_detect_IJ == null)
				cb_detect_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_Z) n_Detect_IJ);
			return cb_detect_IJ;
		}

		static bool n_Detect_IJ (IntPtr jnienv, IntPtr native__this, int slot, long timeOut)
		{
			global::PL.Telbenex.Smartsdk.SamModuleManagement __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java detect call to the managed Detect, so an override decides the
			// answer.
			return __this.Detect (slot, timeOut);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='isoCommand' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='byte[]'] and parameter[3][@type='long']]"
		[Register ("isoCommand", "(I[BJ)[B", "GetIsoCommand_IarrayBJHandler")]
		public virtual unsafe byte[] IsoCommand (int slot, byte[] apduSend, long timeOut)
		{
			const string __id = "isoCommand.(I[BJ)[B";
			// Arguments here run slot, command bytes, timeout, matching (I[BJ); the static
			// SAMCard.IsoCommand takes its bytes last instead.
			IntPtr native_apduSend = JNIEnv.NewArray (apduSend);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (slot);
				__args [1] = new JniArgumentValue (native_apduSend);
				__args [2] = new JniArgumentValue (timeOut);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java byte[] result is copied into a new managed array and its local
				// reference released.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even if the call throws: whatever Java wrote into its array is copied back
				// into the caller's apduSend before the temporary Java array is freed.
				if (apduSend != null) {
					JNIEnv.CopyArray (native_apduSend, apduSend);
					JNIEnv.DeleteLocalRef (native_apduSend);
				}
				GC.KeepAlive (apduSend);
			}
		}

		static Delegate cb_isoCommand_IarrayBJ;
#pragma warning disable 0169
		static Delegate GetIsoCommand_IarrayBJHandler ()
		{
			if (cb_isoCommand_IarrayBJ == null)
				cb_isoCommand_IarrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILJ_L) n_IsoCommand_IarrayBJ);
			return cb_isoCommand_IarrayBJ;
		}

		static IntPtr n_IsoCommand_IarrayBJ (IntPtr jnienv, IntPtr native__this, int slot, IntPtr native_apduSend, long timeOut)
		{
			global::PL.Telbenex.Smartsdk.SamModuleManagement __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies Java's byte array into a managed one without taking ownership of the Java
			// reference.
			byte[] apduSend = (byte[]) JNIEnv.GetArray (native_apduSend, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The managed result is copied into a new Java array whose local reference is returned
			// to Java.
			IntPtr __ret = JNIEnv.NewArray (__this.IsoCommand (slot, apduSend, timeOut));
			// Copies changes the managed override made to apduSend back into Java's array, so the
			// Java caller sees them, the reverse of the copy-back in IsoCommand.
			if (apduSend != null)
				JNIEnv.CopyArray (apduSend, native_apduSend);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='open' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("open", "(IJ)[B", "GetOpen_IJHandler")]
		public virtual unsafe byte[] Open (int slot, long timeOut)
		{
			const string __id = "open.(IJ)[B";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (slot);
				__args [1] = new JniArgumentValue (timeOut);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java byte[] result becomes a new managed array and its local reference is
				// released.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		static Delegate cb_open_IJ;
#pragma warning disable 0169
		static Delegate GetOpen_IJHandler ()
		{
			if (cb_open_IJ == null)
				cb_open_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_L) n_Open_IJ);
			return cb_open_IJ;
		}

		static IntPtr n_Open_IJ (IntPtr jnienv, IntPtr native__this, int slot, long timeOut)
		{
			global::PL.Telbenex.Smartsdk.SamModuleManagement __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed byte[] from Open is copied into a new Java array and returned to the
			// Java caller.
			return JNIEnv.NewArray (__this.Open (slot, timeOut));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SamModuleManagement']/method[@name='unbind' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("unbind", "(Landroid/content/Context;)V", "GetUnbind_Landroid_content_Context_Handler")]
		public virtual unsafe void Unbind (global::Android.Content.Context context)
		{
			const string __id = "unbind.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context becomes a Java null; otherwise it is handled the same way as in
				// Bind.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		static Delegate cb_unbind_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetUnbind_Landroid_content_Context_Handler ()
		{
			if (cb_unbind_Landroid_content_Context_ == null)
				cb_unbind_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Unbind_Landroid_content_Context_);
			return cb_unbind_Landroid_content_Context_;
		}

		static void n_Unbind_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::PL.Telbenex.Smartsdk.SamModuleManagement __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.SamModuleManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The context reference stays owned by the Java caller, so it is wrapped without
			// transfer before the managed Unbind runs.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.Unbind (context);
		}
#pragma warning restore 0169

	}
}
