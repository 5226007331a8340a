/*
 * Exposes a Java class to managed code through JNI. Each public member looks up a Java method by
 * name and JNI signature through the shared _members table and invokes it on the Java object
 * behind this wrapper. For each virtual method there is also a pair of static members, a handler
 * and an n_ method, that let Java call back into a managed subclass's override. Byte arrays are
 * copied into fresh Java arrays before a call and copied back afterwards, so changes the Java side
 * makes show up in the caller's array. The wrapper itself is obtained from the static Instance
 * property.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/UltralightManagement", DoNotGenerateAcw=true)]
	public class UltralightManagement : global::Java.Lang.Object {
		/// <summary>
		/// Holds the lookup table for this Java class; every member below resolves its Java method
		/// through it, using the "name.signature" strings in each __id constant as keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/UltralightManagement", typeof (UltralightManagement));

		/// <summary>
		/// Gives the raw JNI class handle taken from the peer table, the same value ThresholdClass
		/// returns.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		/// <summary>
		/// Hands the runtime this class's own peer table, so inherited dispatch resolves against
		/// this Java type and not the base object type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		
		/// <summary>
		/// Returns the same Java class handle as class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		
		/// <summary>
		/// Pairs ThresholdClass with the managed type registered in _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether this wrapper
		/// takes ownership of that handle or leaves it with the caller.
		/// </summary>
		protected UltralightManagement (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe PL.Telbenex.Smartsdk.UltralightManagement Instance {
			[global::Android.Runtime.Register ("getInstance", "()Lpl/telbenex/smartsdk/UltralightManagement;", "")]
			get {
				// The key joins the Java method name and its JNI signature: no parameters, returns
				// an object of this class.
				const string __id = "getInstance.()Lpl/telbenex/smartsdk/UltralightManagement;";

		
				// Static call with no arguments, so a null argument pointer is passed.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef hands the returned local reference to the wrapper lookup, which
				// reuses an existing managed peer for that handle or builds one through the
				// protected constructor.
				return global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		
		/// <summary>
		/// Caches the callback delegate so it is created at most once per successful null check.
		/// </summary>
		static Delegate cb_isSupported;
		#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on IsSupported; the runtime calls it when a managed
		/// subclass overrides that property and Java needs the callback.
		/// </summary>
		static Delegate GetIsSupportedHandler ()
		{
			if (cb_isSupported == null)
				cb_isSupported = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupported);
			return cb_isSupported;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer for the Java object without taking
		/// ownership of the reference, then reads the possibly overridden property.
		/// </summary>
		static bool n_IsSupported (IntPtr jnienv, IntPtr native__this)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSupported;
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='isSupported' and count(parameter)=0]"
		public virtual unsafe bool IsSupported {
			[global::Android.Runtime.Register ("isSupported", "()Z", "GetIsSupportedHandler")]
			get {
				const string __id = "isSupported.()Z";

		
				// The Java method takes no parameters, so no argument array is built.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}
		
		static Delegate cb_authority_arrayBJ;
		#pragma warning disable 0169
		static Delegate GetAuthority_arrayBJHandler ()
		{
			if (cb_authority_arrayBJ == null)
				cb_authority_arrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_I) n_Authority_arrayBJ);
			return cb_authority_arrayBJ;
		}

		/// <summary>
		/// Converts the Java array into a managed copy, runs the managed Authority, then copies
		/// that copy back so edits made by an override reach the Java array.
		/// </summary>
		static int n_Authority_arrayBJ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, long timeOut)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.Authority (data, timeOut);
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='authority' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("authority", "([BJ)I", "GetAuthority_arrayBJHandler")]
		public virtual unsafe int Authority (byte[] data, long timeOut)
		{
			const string __id = "authority.([BJ)I";
			// Makes a Java-side copy of the managed bytes; Java works on this copy, not on data
			// itself.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				// Two slots, in Java parameter order: the array reference, then the timeout as a
				// Java long.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				__args [1] = new JniArgumentValue (timeOut);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Copies back whatever Java wrote into its array and frees the local reference;
				// both happen only when a managed array was supplied.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				// Keeps data reachable until the native call and copy-back are done.
				GC.KeepAlive (data);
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

		/// <summary>
		/// Turns both JNI handles into managed wrappers without taking ownership, since Java still
		/// owns those references.
		/// </summary>
		static void n_Bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_listener)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			PL.Telbenex.Smartsdk.IOnBindListener listener = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.IOnBindListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.Bind (context, listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='pl.telbenex.smartsdk.OnBindListener']]"
		[global::Android.Runtime.Register ("bind", "(Landroid/content/Context;Lpl/telbenex/smartsdk/OnBindListener;)V", "GetBind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_Handler")]
		public virtual unsafe void Bind (global::Android.Content.Context context, PL.Telbenex.Smartsdk.IOnBindListener listener)
		{
			const string __id = "bind.(Landroid/content/Context;Lpl/telbenex/smartsdk/OnBindListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed as a zero handle, which Java receives as null; the same
				// holds for the listener below.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps both wrappers alive until the call returns, so their handles are not
				// released while Java is still using them.
				GC.KeepAlive (context);
				GC.KeepAlive (listener);
			}
		}
		
		static Delegate cb_close_J;
		#pragma warning disable 0169
		static Delegate GetClose_JHandler ()
		{
			if (cb_close_J == null)
				cb_close_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_Close_J);
			return cb_close_J;
		}

		/// <summary>
		/// Passes the Java long timeout straight through to the managed Close.
		/// </summary>
		static void n_Close_J (IntPtr jnienv, IntPtr native__this, long timeOut)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close (timeOut);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='close' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("close", "(J)V", "GetClose_JHandler")]
		public virtual unsafe void Close (long timeOut)
		{
			const string __id = "close.(J)V";

		
			// Only a primitive is passed, so there is nothing to copy back or keep alive and no
			// finally block.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeOut);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		
		static Delegate cb_detect_J;
		#pragma warning disable 0169
		static Delegate GetDetect_JHandler ()
		{
			if (cb_detect_J == null)
				cb_detect_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_Z) n_Detect_J);
			return cb_detect_J;
		}

		/// <summary>
		/// Returns the managed Detect result to Java as a JNI boolean.
		/// </summary>
		static bool n_Detect_J (IntPtr jnienv, IntPtr native__this, long timeOut)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Detect (timeOut);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='detect' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("detect", "(J)Z", "GetDetect_JHandler")]
		public virtual unsafe bool Detect (long timeOut)
		{
			// The signature says one long parameter and a boolean result.
			const string __id = "detect.(J)Z";

		
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeOut);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}
		
		static Delegate cb_exchangeCmd_arrayBJ;
		#pragma warning disable 0169
		static Delegate GetExchangeCmd_arrayBJHandler ()
		{
			if (cb_exchangeCmd_arrayBJ == null)
				cb_exchangeCmd_arrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_L) n_ExchangeCmd_arrayBJ);
			return cb_exchangeCmd_arrayBJ;
		}

		/// <summary>
		/// Copies the Java argument into a managed array, calls ExchangeCmd, and wraps its result
		/// in a new Java array for the caller; the argument array is then synced back as in the
		/// Authority handler.
		/// </summary>
		static IntPtr n_ExchangeCmd_arrayBJ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, long timeOut)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The managed reply becomes a fresh Java array, and its handle is what Java receives.
			IntPtr __ret = JNIEnv.NewArray (__this.ExchangeCmd (data, timeOut));
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='exchangeCmd' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("exchangeCmd", "([BJ)[B", "GetExchangeCmd_arrayBJHandler")]
		public virtual unsafe byte[] ExchangeCmd (byte[] data, long timeOut)
		{
			const string __id = "exchangeCmd.([BJ)[B";
			// The outgoing command is copied into a new Java array before the call.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				__args [1] = new JniArgumentValue (timeOut);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Copies the Java reply into a new managed byte array; TransferLocalRef lets the
				// conversion release the local reference it was handed.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even when the call throws, so the input array is synced and its local
				// reference freed either way.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}
		
		static Delegate cb_open_J;
		#pragma warning disable 0169
		static Delegate GetOpen_JHandler ()
		{
			if (cb_open_J == null)
				cb_open_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_Open_J);
			return cb_open_J;
		}

		/// <summary>
		/// Forwards the timeout to the managed Open on the peer found for the Java object.
		/// </summary>
		static void n_Open_J (IntPtr jnienv, IntPtr native__this, long timeOut)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Open (timeOut);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='open' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("open", "(J)V", "GetOpen_JHandler")]
		public virtual unsafe void Open (long timeOut)
		{
			const string __id = "open.(J)V";

		
			// One slot holding the timeout as a Java long.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (timeOut);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		
		static Delegate cb_readBlock_BJ;
		#pragma warning disable 0169
		static Delegate GetReadBlock_BJHandler ()
		{
			if (cb_readBlock_BJ == null)
				cb_readBlock_BJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPBJ_L) n_ReadBlock_BJ);
			return cb_readBlock_BJ;
		}

		/// <summary>
		/// The Java byte arrives as sbyte; the managed ReadBlock result is turned into a new Java
		/// array for the return value.
		/// </summary>
		static IntPtr n_ReadBlock_BJ (IntPtr jnienv, IntPtr native__this, sbyte block, long timeOut)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.ReadBlock (block, timeOut));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='readBlock' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("readBlock", "(BJ)[B", "GetReadBlock_BJHandler")]
		public virtual unsafe byte[] ReadBlock (sbyte block, long timeOut)
		{
			const string __id = "readBlock.(BJ)[B";

		
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The block index travels as a signed 8-bit Java byte with the same bits, so an
			// unsigned index such as 200 has to be given here as -56.
			__args [0] = new JniArgumentValue (block);
			__args [1] = new JniArgumentValue (timeOut);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The Java array is copied into a managed array and its local reference is handed off
			// for release.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
		
		static Delegate cb_unbind_Landroid_content_Context_;
		#pragma warning disable 0169
		static Delegate GetUnbind_Landroid_content_Context_Handler ()
		{
			if (cb_unbind_Landroid_content_Context_ == null)
				cb_unbind_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Unbind_Landroid_content_Context_);
			return cb_unbind_Landroid_content_Context_;
		}

		/// <summary>
		/// Wraps the incoming context handle without taking ownership and forwards it to the
		/// managed Unbind.
		/// </summary>
		static void n_Unbind_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.Unbind (context);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='unbind' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("unbind", "(Landroid/content/Context;)V", "GetUnbind_Landroid_content_Context_Handler")]
		public virtual unsafe void Unbind (global::Android.Content.Context context)
		{
			const string __id = "unbind.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context becomes a zero handle; KeepAlive below holds the wrapper until
				// Java returns.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}
		
		static Delegate cb_writeBlock_BarrayBJ;
		#pragma warning disable 0169
		static Delegate GetWriteBlock_BarrayBJHandler ()
		{
			if (cb_writeBlock_BarrayBJ == null)
				cb_writeBlock_BarrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPBLJ_I) n_WriteBlock_BarrayBJ);
			return cb_writeBlock_BarrayBJ;
		}

		/// <summary>
		/// Same pattern as the Authority handler, with the block index passed through ahead of the
		/// data.
		/// </summary>
		static int n_WriteBlock_BarrayBJ (IntPtr jnienv, IntPtr native__this, sbyte block, IntPtr native_data, long timeOut)
		{
			PL.Telbenex.Smartsdk.UltralightManagement __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.UltralightManagement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Managed copy of the Java bytes; it is written back to the Java array after
			// WriteBlock returns.
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.WriteBlock (block, data, timeOut);
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='UltralightManagement']/method[@name='writeBlock' and count(parameter)=3 and parameter[1][@type='byte'] and parameter[2][@type='byte[]'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("writeBlock", "(B[BJ)I", "GetWriteBlock_BarrayBJHandler")]
		public virtual unsafe int WriteBlock (sbyte block, byte[] data, long timeOut)
		{
			const string __id = "writeBlock.(B[BJ)I";
			// The bytes to write are copied into a new Java array that is passed by reference.
			IntPtr native_data = JNIEnv.NewArray (data);
			try {
				// Three slots in Java parameter order: block index, array reference, timeout.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (block);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue (timeOut);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Syncs the Java array back into data and deletes its local reference, just like
				// Authority and ExchangeCmd.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}
		
	}
}
