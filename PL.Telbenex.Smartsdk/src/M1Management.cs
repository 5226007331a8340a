/*
 * Wraps the Java class pl/telbenex/smartsdk/M1Management so managed code can call its methods
 * through JNI, and so Java can call back into managed overrides. Every member looks up its Java
 * method in the shared static _members table, using an id string made of the method name and its
 * JNI signature. Instance asks Java for the object through the static getInstance. Each virtual
 * member has a static n_ callback and a connector getter, named in its Register attribute; the
 * callback finds the managed peer for the Java handle and calls the virtual member, so a subclass
 * override runs. Array arguments are copied into new Java arrays before the call and copied back
 * afterwards in both directions, so writes made on either side reach the caller.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace PL.Telbenex.Smartsdk {
		// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']"
		[global::Android.Runtime.Register ("pl/telbenex/smartsdk/M1Management", DoNotGenerateAcw=true)]
		public class M1Management : global::Java.Lang.Object {
			/// <summary>
			/// Single lookup table shared by every member below, binding the Java class name to
			/// this managed type; the __id strings used later are keys into it, and each must match
			/// a real Java name and signature or the lookup fails.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/M1Management", typeof (M1Management));

			/// <summary>
			/// Raw JNI class handle taken from the shared table; `new` hides the base member of the
			/// same name so callers of this type get this class rather than java.lang.Object.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the base Java.Lang.Object this class's table, so base-class plumbing resolves
			/// methods against M1Management and not its parent.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Together with ThresholdType below, tells the runtime which Java class and managed
			/// type this binding stands for, which it compares with the object's real type when
			/// choosing how to dispatch a call.
			/// </summary>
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

			/// <summary>
			/// Used by the runtime to wrap an existing Java reference; transfer states whether this
			/// wrapper takes over ownership of that handle or leaves it with the caller.
			/// </summary>
			protected M1Management (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			/// <summary>
			/// Each read calls getInstance on the Java side again; nothing is cached here, so
			/// whether the same object comes back depends on Java.
			/// </summary>
			public static unsafe global::PL.Telbenex.Smartsdk.M1Management Instance {
				// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='getInstance' and count(parameter)=0]"
				[Register ("getInstance", "()Lpl/telbenex/smartsdk/M1Management;", "")]
				get {
					// Signature "()L...;" means no parameters and an object result; the string
					// must match the Java method exactly.
					const string __id = "getInstance.()Lpl/telbenex/smartsdk/M1Management;";
		
					// Static call with no arguments, hence null for the argument pointer.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// TransferLocalRef lets the wrapper take over the local reference Java
					// returned, so it is released once and not leaked.
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached callback delegate, created on first request and reused afterwards.
			/// </summary>
			static Delegate cb_isSupported;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in IsSupported's Register attribute; it supplies the delegate
			/// through which Java reaches n_IsSupported.
			/// </summary>
			static Delegate GetIsSupportedHandler ()
			{
				// Only the first call creates the delegate; later calls return the same instance.
				if (cb_isSupported == null)
					cb_isSupported = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupported);
				return cb_isSupported;
			}

			/// <summary>
			/// Entry point from Java: DoNotTransfer resolves the managed peer without taking the
			/// JNI reference, which still belongs to the caller, then reads the virtual property so
			/// any override runs.
			/// </summary>
			static bool n_IsSupported (IntPtr jnienv, IntPtr native__this)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.IsSupported;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='isSupported' and count(parameter)=0]"
			[Register ("isSupported", "()Z", "GetIsSupportedHandler")]
			public virtual unsafe bool IsSupported {
				get {
					const string __id = "isSupported.()Z";
		
					// "()Z" takes no arguments and returns a Java boolean, which is passed
					// straight through.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			/// <summary>
			/// Callback cache for Authority, filled lazily by the connector below, like the other
			/// cb_ fields.
			/// </summary>
			static Delegate cb_authority_Lpl_telbenex_appmanagment_AuthEntity_J;
#pragma warning disable 0169
			static Delegate GetAuthority_Lpl_telbenex_appmanagment_AuthEntity_JHandler ()
			{
				if (cb_authority_Lpl_telbenex_appmanagment_AuthEntity_J == null)
					cb_authority_Lpl_telbenex_appmanagment_AuthEntity_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_I) n_Authority_Lpl_telbenex_appmanagment_AuthEntity_J);
				return cb_authority_Lpl_telbenex_appmanagment_AuthEntity_J;
			}

			/// <summary>
			/// Converts the auth handle to its managed wrapper without taking ownership; a zero
			/// handle from Java gives a null auth, which is passed on as is.
			/// </summary>
			static int n_Authority_Lpl_telbenex_appmanagment_AuthEntity_J (IntPtr jnienv, IntPtr native__this, IntPtr native_auth, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::PL.Telbenex.Appmanagment.AuthEntity? auth = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.AuthEntity> (native_auth, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.Authority (auth, timeOut);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='authority' and count(parameter)=2 and parameter[1][@type='pl.telbenex.appmanagment.AuthEntity'] and parameter[2][@type='long']]"
			[Register ("authority", "(Lpl/telbenex/appmanagment/AuthEntity;J)I", "GetAuthority_Lpl_telbenex_appmanagment_AuthEntity_JHandler")]
			public virtual unsafe int Authority (global::PL.Telbenex.Appmanagment.AuthEntity? auth, long timeOut)
			{
				// Signature: an AuthEntity object and a long, returning a Java int.
				const string __id = "authority.(Lpl/telbenex/appmanagment/AuthEntity;J)I";
				try {
					// One slot per parameter, filled in the order the signature lists them;
					// swapping slots would send the timeout as the object or the other way round.
					var __args = stackalloc JniArgumentValue [2];
					// A null auth is sent as a zero handle, which Java sees as null.
					__args [0] = new JniArgumentValue ((auth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) auth).Handle);
					__args [1] = new JniArgumentValue (timeOut);
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					// Only the raw handle went to Java, so auth is kept reachable until the call
					// returns; otherwise the wrapper could be collected and its handle freed
					// mid-call.
					GC.KeepAlive (auth);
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
			/// Wraps both handles without taking ownership; the listener handle may resolve to a
			/// managed implementation of IOnBindListener, and either may come out null.
			/// </summary>
			static void n_Bind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_listener)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
				global::PL.Telbenex.Smartsdk.IOnBindListener? listener = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.IOnBindListener> (native_listener, JniHandleOwnership.DoNotTransfer);
				__this.Bind (context, listener);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='pl.telbenex.smartsdk.OnBindListener']]"
			[Register ("bind", "(Landroid/content/Context;Lpl/telbenex/smartsdk/OnBindListener;)V", "GetBind_Landroid_content_Context_Lpl_telbenex_smartsdk_OnBindListener_Handler")]
			public virtual unsafe void Bind (global::Android.Content.Context? context, global::PL.Telbenex.Smartsdk.IOnBindListener? listener)
			{
				const string __id = "bind.(Landroid/content/Context;Lpl/telbenex/smartsdk/OnBindListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [2];
					// Null context or listener is passed on as a zero handle, that is Java null.
					__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Both wrappers stay reachable until the Java call has finished, for the same
					// reason as in Authority.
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
			/// The timeout arrives as a Java long and is passed to the override unchanged.
			/// </summary>
			static void n_Close_J (IntPtr jnienv, IntPtr native__this, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.Close (timeOut);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='close' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("close", "(J)V", "GetClose_JHandler")]
			public virtual unsafe void Close (long timeOut)
			{
				const string __id = "close.(J)V";
		
				// Only a primitive is passed, so no try/finally is needed: there are no object
				// handles to keep alive.
				var __args = stackalloc JniArgumentValue [1];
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
			/// Same pattern as n_IsSupported, with the timeout forwarded and the boolean result
			/// returned to Java.
			/// </summary>
			static bool n_Detect_J (IntPtr jnienv, IntPtr native__this, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.Detect (timeOut);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='detect' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("detect", "(J)Z", "GetDetect_JHandler")]
			public virtual unsafe bool Detect (long timeOut)
			{
				const string __id = "detect.(J)Z";
		
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timeOut);
				// "(J)Z": one long in, Java boolean out.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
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
			/// Forwards the timeout to the Open override; nothing is returned.
			/// </summary>
			static void n_Open_J (IntPtr jnienv, IntPtr native__this, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.Open (timeOut);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='open' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("open", "(J)V", "GetOpen_JHandler")]
			public virtual unsafe void Open (long timeOut)
			{
				const string __id = "open.(J)V";
		
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timeOut);
				// Void call; any Java exception surfaces from this invocation.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			static Delegate cb_readBlock_IarrayBJ;
#pragma warning disable 0169
			static Delegate GetReadBlock_IarrayBJHandler ()
			{
				if (cb_readBlock_IarrayBJ == null)
					cb_readBlock_IarrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILJ_I) n_ReadBlock_IarrayBJ);
				return cb_readBlock_IarrayBJ;
			}

			/// <summary>
			/// Java passes its own byte array; GetArray copies it into a new managed array, the
			/// override fills or changes that copy, and CopyArray then writes the copy back into
			/// the Java array. Without that step the Java caller would never see the bytes.
			/// </summary>
			static int n_ReadBlock_IarrayBJ (IntPtr jnienv, IntPtr native__this, int blockNo, IntPtr native_dataOut, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				byte[]? dataOut = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_dataOut, JniHandleOwnership.DoNotTransfer, typeof (byte));
				int __ret = __this.ReadBlock (blockNo, dataOut, timeOut);
				// A null Java array yields a null dataOut, so there is nothing to copy back.
				if (dataOut != null)
					global::Android.Runtime.JNIEnv.CopyArray (dataOut, native_dataOut);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='readBlock' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='byte[]'] and parameter[3][@type='long']]"
			[Register ("readBlock", "(I[BJ)I", "GetReadBlock_IarrayBJHandler")]
			public virtual unsafe int ReadBlock (int blockNo, byte[]? dataOut, long timeOut)
			{
				// Signature: int block number, byte array, long timeout, returning a Java int.
				const string __id = "readBlock.(I[BJ)I";
				// The Java side gets a new Java array holding a copy of dataOut's contents, not
				// the managed array itself.
				var native_dataOut = JNIEnv.NewArray (dataOut);
				try {
					var __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (blockNo);
					__args [1] = new JniArgumentValue (native_dataOut);
					__args [2] = new JniArgumentValue (timeOut);
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					if (dataOut != null) {
						// Copies whatever the Java method wrote into the Java array back into
						// dataOut. For example, a buffer of n bytes comes back holding the n bytes
						// Java left there. This runs in finally, so it also happens when the call
						// throws.
						global::Android.Runtime.JNIEnv.CopyArray (native_dataOut, dataOut);
						// Frees the local reference made by NewArray; it sits inside the null
						// check, so it runs only when dataOut was non-null.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dataOut);
					}
					GC.KeepAlive (dataOut);
				}
			}

			static Delegate cb_readBlockValue_IarrayIJ;
#pragma warning disable 0169
			static Delegate GetReadBlockValue_IarrayIJHandler ()
			{
				if (cb_readBlockValue_IarrayIJ == null)
					cb_readBlockValue_IarrayIJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILJ_I) n_ReadBlockValue_IarrayIJ);
				return cb_readBlockValue_IarrayIJ;
			}

			/// <summary>
			/// Same round trip as n_ReadBlock, but for an int array; the array is the only way the
			/// override's written values reach the Java caller.
			/// </summary>
			static int n_ReadBlockValue_IarrayIJ (IntPtr jnienv, IntPtr native__this, int blockNo, IntPtr native_valueReference, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				int[]? valueReference = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_valueReference, JniHandleOwnership.DoNotTransfer, typeof (int));
				int __ret = __this.ReadBlockValue (blockNo, valueReference, timeOut);
				if (valueReference != null)
					global::Android.Runtime.JNIEnv.CopyArray (valueReference, native_valueReference);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='readBlockValue' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int[]'] and parameter[3][@type='long']]"
			[Register ("readBlockValue", "(I[IJ)I", "GetReadBlockValue_IarrayIJHandler")]
			public virtual unsafe int ReadBlockValue (int blockNo, int[]? valueReference, long timeOut)
			{
				const string __id = "readBlockValue.(I[IJ)I";
				// Copies valueReference into a new Java int array for the call.
				var native_valueReference = JNIEnv.NewArray (valueReference);
				try {
					var __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (blockNo);
					__args [1] = new JniArgumentValue (native_valueReference);
					__args [2] = new JniArgumentValue (timeOut);
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					if (valueReference != null) {
						// Copy-back is the only route by which values the Java method writes into
						// the int array reach the caller's managed array.
						global::Android.Runtime.JNIEnv.CopyArray (native_valueReference, valueReference);
						// Releases the temporary Java array's local reference once its contents
						// have been copied out.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_valueReference);
					}
					GC.KeepAlive (valueReference);
				}
			}

			static Delegate cb_readUid_J;
#pragma warning disable 0169
			static Delegate GetReadUid_JHandler ()
			{
				if (cb_readUid_J == null)
					cb_readUid_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_ReadUid_J);
				return cb_readUid_J;
			}

			/// <summary>
			/// The override's managed string is turned into a new Java string, and that handle is
			/// returned to the Java caller.
			/// </summary>
			static IntPtr n_ReadUid_J (IntPtr jnienv, IntPtr native__this, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string __ret = __this.ReadUid (timeOut);
				return JNIEnv.NewString (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='readUid' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("readUid", "(J)Ljava/lang/String;", "GetReadUid_JHandler")]
			public virtual unsafe string ReadUid (long timeOut)
			{
				const string __id = "readUid.(J)Ljava/lang/String;";
		
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timeOut);
				// "(J)Ljava/lang/String;" returns an object reference, so the object-returning
				// invoke is used.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString converts the Java string to a managed string and, through
				// TransferLocalRef, takes over and releases the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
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
			/// Wraps the context handle without taking ownership; a zero handle gives null.
			/// </summary>
			static void n_Unbind_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
				__this.Unbind (context);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='unbind' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register ("unbind", "(Landroid/content/Context;)V", "GetUnbind_Landroid_content_Context_Handler")]
			public virtual unsafe void Unbind (global::Android.Content.Context? context)
			{
				const string __id = "unbind.(Landroid/content/Context;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null context is sent as Java null.
					__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the context wrapper alive until unbind returns, as in Bind.
					GC.KeepAlive (context);
				}
			}

			static Delegate cb_writeBlock_IarrayBJ;
#pragma warning disable 0169
			static Delegate GetWriteBlock_IarrayBJHandler ()
			{
				if (cb_writeBlock_IarrayBJ == null)
					cb_writeBlock_IarrayBJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILJ_I) n_WriteBlock_IarrayBJ);
				return cb_writeBlock_IarrayBJ;
			}

			/// <summary>
			/// Although data is input to a write, it is still copied back after the override, so
			/// any change the override makes to the buffer reaches the Java array.
			/// </summary>
			static int n_WriteBlock_IarrayBJ (IntPtr jnienv, IntPtr native__this, int blockNo, IntPtr native_data, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				byte[]? data = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
				int __ret = __this.WriteBlock (blockNo, data, timeOut);
				if (data != null)
					global::Android.Runtime.JNIEnv.CopyArray (data, native_data);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='writeBlock' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='byte[]'] and parameter[3][@type='long']]"
			[Register ("writeBlock", "(I[BJ)I", "GetWriteBlock_IarrayBJHandler")]
			public virtual unsafe int WriteBlock (int blockNo, byte[]? data, long timeOut)
			{
				const string __id = "writeBlock.(I[BJ)I";
				// Java receives a copy of data in a new Java array.
				var native_data = JNIEnv.NewArray (data);
				try {
					var __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (blockNo);
					__args [1] = new JniArgumentValue (native_data);
					__args [2] = new JniArgumentValue (timeOut);
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					if (data != null) {
						// The same copy-back as ReadBlock: if the Java method changes the buffer,
						// data reflects that afterwards.
						global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
						// Releases the temporary array's local reference; it is skipped when data
						// is null.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
					}
					GC.KeepAlive (data);
				}
			}

			static Delegate cb_writeBlockValue_IIJ;
#pragma warning disable 0169
			static Delegate GetWriteBlockValue_IIJHandler ()
			{
				if (cb_writeBlockValue_IIJ == null)
					cb_writeBlockValue_IIJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIJ_I) n_WriteBlockValue_IIJ);
				return cb_writeBlockValue_IIJ;
			}

			/// <summary>
			/// All arguments are primitives, so nothing needs converting; the int result goes
			/// straight back to Java.
			/// </summary>
			static int n_WriteBlockValue_IIJ (IntPtr jnienv, IntPtr native__this, int blockNo, int value, long timeOut)
			{
				global::PL.Telbenex.Smartsdk.M1Management __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.M1Management> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				int __ret = __this.WriteBlockValue (blockNo, value, timeOut);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='M1Management']/method[@name='writeBlockValue' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
			[Register ("writeBlockValue", "(IIJ)I", "GetWriteBlockValue_IIJHandler")]
			public virtual unsafe int WriteBlockValue (int blockNo, int value, long timeOut)
			{
				const string __id = "writeBlockValue.(IIJ)I";
		
				// Three primitive slots in signature order (int, int, long); with no object or
				// array arguments there is no try/finally or copy-back.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (blockNo);
				__args [1] = new JniArgumentValue (value);
				__args [2] = new JniArgumentValue (timeOut);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			}

		}
	}

#pragma warning restore 1591
