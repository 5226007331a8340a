/*
 * Connects a Java AIDL stub class with managed code in both directions. Java calls into managed
 * code this way: for each registered Java method, the runtime asks the handler named in its
 * Register attribute for a delegate. That delegate wraps a static n_ method, which finds the
 * managed peer from the JNI handle, converts the arguments and calls the abstract override.
 * Managed calls into Java go through M1AidlInterfaceStubInvoker, whose overrides pack arguments
 * into JniArgumentValue buffers and invoke the Java method by its name and JNI signature. Both
 * directions share the static _members lookups and the lazily cached delegates, and array
 * arguments are copied back after each call so changes made by the callee reach the caller.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Appmanagment
{
	/// <summary>
	/// Binds this type to an existing Java class; DoNotGenerateAcw stops a Java callable wrapper
	/// being produced for it, so the Java side must already exist at run time.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute("pl/telbenex/appmanagment/IM1AidlInterface$Stub", DoNotGenerateAcw = true)]
	public abstract class M1AidlInterfaceStub : global::Android.OS.Binder, global::PL.Telbenex.Appmanagment.IM1AidlInterface {
		/// <summary>
		/// Cached callback delegates, one for each Java method that Java can route into managed
		/// code; each is null until its Get...Handler first builds it, and is reused after that.
		/// </summary>
		static Delegate cb_asBinder;
		static Delegate cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		static Delegate cb_authority_Lpl_telbenex_appmanagment_AuthEntity_;
		static Delegate cb_close;
		static Delegate cb_detect_J;
		static Delegate cb_open;
		static Delegate cb_readBlock_IarrayB;
		static Delegate cb_readBlockValue_IarrayI;
		static Delegate cb_readUid;
		static Delegate cb_writeBlock_IarrayB;
		static Delegate cb_writeBlockValue_II;

		/// <summary>
		/// JNI class handle of the bound Java class, taken from the shared _members lookup; the new
		/// modifier hides the base class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Interoperability", "CA1416:Validate platform compatibility", Justification = "Members are not referenced outside the containing class.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Interoperability", "CA1416:Validate platform compatibility", Justification = "Members are not referenced outside the containing class.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Interoperability", "CA1416:Validate platform compatibility", Justification = "Members are not referenced outside the containing class.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given JNI reference or leaves it with the caller.
		/// </summary>
		protected M1AidlInterfaceStub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe M1AidlInterfaceStub () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the runtime is already building this peer around an existing Java object, a
			// handle is present, and creating a second Java instance would orphan it.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The runtime type is passed, not typeof(M1AidlInterfaceStub), so a managed subclass
			// gets a Java peer of its own type; the handle must be bound by SetHandle before
			// FinishCreateInstance runs the no-argument Java constructor.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// The Register attribute on AsBinder names this method, and the runtime calls it when it
		/// registers natives; the delegate is created once and cached in cb_asBinder.
		/// </summary>
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// Entry point for Java's asBinder: it resolves the managed peer without taking ownership,
		/// because the incoming reference belongs to the JNI call, and returns the result as a new
		/// local handle for Java.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}

		[global::Android.Runtime.Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
		public virtual unsafe global::Android.OS.IBinder? AsBinder ()
		{
			const string __id = "asBinder.()Landroid/os/IBinder;";
			try {
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("asInterface", "(Landroid/os/IBinder;)Lpl/telbenex/appmanagment/IM1AidlInterface;", "")]
		public static unsafe global::PL.Telbenex.Appmanagment.IM1AidlInterface? AsInterface (global::Android.OS.IBinder? obj)
		{
			const string __id = "asInterface.(Landroid/os/IBinder;)Lpl/telbenex/appmanagment/IM1AidlInterface;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.IM1AidlInterface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed binder wrapper reachable until the JNI call returns, so its
				// handle is not released while Java is still using it.
				GC.KeepAlive (obj);
			}
		}

		/// <summary>
		/// Supplies the callback for Java's onTransact, which is how incoming binder transactions
		/// reach managed code.
		/// </summary>
		static Delegate GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I == null)
				cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILLI_Z) n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I);
			return cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Wraps both Parcels without taking ownership, passes code and flags through unchanged,
		/// and returns the override's boolean straight to Java.
		/// </summary>
		static bool n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, int code, IntPtr native_data, IntPtr native_reply, int flags)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Parcel? data = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_data, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel? reply = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_reply, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnTransact (code, data, reply, flags);
			return __ret;
		}

		[global::Android.Runtime.Register ("onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z", "GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe bool OnTransact (int code, global::Android.OS.Parcel? data, global::Android.OS.Parcel? reply, int flags)
		{
			const string __id = "onTransact.(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (code);
				__args [1] = new global::Java.Interop.JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue ((reply == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reply).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue (flags);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (data);
				GC.KeepAlive (reply);
			}
		}

		[global::Android.Runtime.Register ("setDefaultImpl", "(Lpl/telbenex/appmanagment/IM1AidlInterface;)Z", "")]
		public static unsafe bool SetDefaultImpl (global::PL.Telbenex.Appmanagment.IM1AidlInterface? impl)
		{
			const string __id = "setDefaultImpl.(Lpl/telbenex/appmanagment/IM1AidlInterface;)Z";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (impl == null ? IntPtr.Zero : ((global::Java.Lang.Object) impl).Handle);
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				GC.KeepAlive (impl);
			}
		}

		/// <summary>
		/// Reads the Java-side default implementation through the static getter and wraps the
		/// returned reference, taking over the local ref.
		/// </summary>
		public static unsafe global::PL.Telbenex.Appmanagment.IM1AidlInterface? DefaultImpl {
			[global::Android.Runtime.Register ("getDefaultImpl", "()Lpl/telbenex/appmanagment/IM1AidlInterface;", "")]
			get {
				const string __id = "getDefaultImpl.()Lpl/telbenex/appmanagment/IM1AidlInterface;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.IM1AidlInterface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Each Get...Handler below follows the same pattern: build the delegate to its n_ method
		/// on first use, cache it in the matching cb_ field, and return the cached one afterwards.
		/// </summary>
		static Delegate GetAuthority_Lpl_telbenex_appmanagment_AuthEntity_Handler ()
		{
			if (cb_authority_Lpl_telbenex_appmanagment_AuthEntity_ == null)
				cb_authority_Lpl_telbenex_appmanagment_AuthEntity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_Authority_Lpl_telbenex_appmanagment_AuthEntity_);
			return cb_authority_Lpl_telbenex_appmanagment_AuthEntity_;
		}

		/// <summary>
		/// Java passes the argument object as a raw handle, which is wrapped without ownership as
		/// an AuthEntity; the int from the override goes straight back to Java.
		/// </summary>
		static int n_Authority_Lpl_telbenex_appmanagment_AuthEntity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::PL.Telbenex.Appmanagment.AuthEntity? p0 = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.AuthEntity> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.Authority (p0);
			return __ret;
		}

		[global::Android.Runtime.Register ("authority", "(Lpl/telbenex/appmanagment/AuthEntity;)I", "GetAuthority_Lpl_telbenex_appmanagment_AuthEntity_Handler")]
		public abstract int Authority (global::PL.Telbenex.Appmanagment.AuthEntity? p0);

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// A void callback: it resolves the peer and calls Close, and nothing is returned to Java.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}

		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public abstract void Close ();

		static Delegate GetDetect_JHandler ()
		{
			if (cb_detect_J == null)
				cb_detect_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_Z) n_Detect_J);
			return cb_detect_J;
		}

		/// <summary>
		/// The Java long arrives as a C# long and is passed through; the override's bool is
		/// returned unchanged.
		/// </summary>
		static bool n_Detect_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Detect (p0);
			return __ret;
		}

		[global::Android.Runtime.Register ("detect", "(J)Z", "GetDetect_JHandler")]
		public abstract bool Detect (long p0);

		static Delegate GetOpenHandler ()
		{
			if (cb_open == null)
				cb_open = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Open);
			return cb_open;
		}

		/// <summary>
		/// Same shape as n_Close, forwarding to the managed Open override.
		/// </summary>
		static void n_Open (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Open ();
		}

		[global::Android.Runtime.Register ("open", "()V", "GetOpenHandler")]
		public abstract void Open ();

		static Delegate GetReadBlock_IarrayBHandler ()
		{
			if (cb_readBlock_IarrayB == null)
				cb_readBlock_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n_ReadBlock_IarrayB);
			return cb_readBlock_IarrayB;
		}

		/// <summary>
		/// The Java byte array is read into a managed array before the call, and the managed
		/// contents are copied back into the same Java array afterwards, so bytes the override
		/// writes reach the Java caller. If Java passed null, p1 is null and nothing is copied
		/// back.
		/// </summary>
		static int n_ReadBlock_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.ReadBlock (p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		[global::Android.Runtime.Register ("readBlock", "(I[B)I", "GetReadBlock_IarrayBHandler")]
		public abstract int ReadBlock (int p0, byte[]? p1);

		static Delegate GetReadBlockValue_IarrayIHandler ()
		{
			if (cb_readBlockValue_IarrayI == null)
				cb_readBlockValue_IarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n_ReadBlockValue_IarrayI);
			return cb_readBlockValue_IarrayI;
		}

		/// <summary>
		/// Same in-and-out handling as n_ReadBlock, but for an int array; for example, if the
		/// override sets p1[0] = 5, the Java caller's array holds 5 at index 0 after the call.
		/// </summary>
		static int n_ReadBlockValue_IarrayI (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? p1 = (int[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
			int __ret = __this.ReadBlockValue (p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		[global::Android.Runtime.Register ("readBlockValue", "(I[I)I", "GetReadBlockValue_IarrayIHandler")]
		public abstract int ReadBlockValue (int p0, int[]? p1);

		static Delegate GetReadUidHandler ()
		{
			if (cb_readUid == null)
				cb_readUid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ReadUid);
			return cb_readUid;
		}

		/// <summary>
		/// The managed string is turned into a new Java string, and that reference is returned to
		/// the Java caller.
		/// </summary>
		static IntPtr n_ReadUid (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? __ret = __this.ReadUid ();
			return JNIEnv.NewString (__ret);
		}

		[global::Android.Runtime.Register ("readUid", "()Ljava/lang/String;", "GetReadUidHandler")]
		public abstract string? ReadUid ();

		static Delegate GetWriteBlock_IarrayBHandler ()
		{
			if (cb_writeBlock_IarrayB == null)
				cb_writeBlock_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n_WriteBlock_IarrayB);
			return cb_writeBlock_IarrayB;
		}

		/// <summary>
		/// The byte array gets the same copy-back as in n_ReadBlock, so any change the override
		/// makes to p1 also shows up in the Java caller's array.
		/// </summary>
		static int n_WriteBlock_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.WriteBlock (p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		[global::Android.Runtime.Register ("writeBlock", "(I[B)I", "GetWriteBlock_IarrayBHandler")]
		public abstract int WriteBlock (int p0, byte[]? p1);

		static Delegate GetWriteBlockValue_IIHandler ()
		{
			if (cb_writeBlockValue_II == null)
				cb_writeBlockValue_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_WriteBlockValue_II);
			return cb_writeBlockValue_II;
		}

		/// <summary>
		/// Both ints are passed by value, so there is no marshalling and no cleanup.
		/// </summary>
		static int n_WriteBlockValue_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.M1AidlInterfaceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.WriteBlockValue (p0, p1);
			return __ret;
		}

		[global::Android.Runtime.Register ("writeBlockValue", "(II)I", "GetWriteBlockValue_IIHandler")]
		public abstract int WriteBlockValue (int p0, int p1);

		/// <summary>
		/// A single lookup for the stub's Java class, keyed by the "name.signature" strings used as
		/// __id throughout; class_ref, JniPeerMembers and every Java call in this class depend on
		/// it.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/appmanagment/IM1AidlInterface$Stub", typeof (M1AidlInterfaceStub));
	} // M1AidlInterfaceStub

	/// <summary>
	/// A concrete wrapper used when a Java object of the stub type reaches managed code without a
	/// managed subclass; each override forwards the call to the Java implementation.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("pl/telbenex/appmanagment/IM1AidlInterface$Stub", DoNotGenerateAcw=true)]
	internal class M1AidlInterfaceStubInvoker : M1AidlInterfaceStub {

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Interoperability", "CA1416:Validate platform compatibility", Justification = "Members are not referenced outside the containing class.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the invoker's own lookup, whose managed peer type is the invoker and not the
			// abstract base class.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Interoperability", "CA1416:Validate platform compatibility", Justification = "Members are not referenced outside the containing class.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java handle; ownership follows transfer, as in the base constructor.
		/// </summary>
		public M1AidlInterfaceStubInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::Android.Runtime.Register ("authority", "(Lpl/telbenex/appmanagment/AuthEntity;)I", "GetAuthority_Lpl_telbenex_appmanagment_AuthEntity_Handler")]
		public override unsafe int Authority (global::PL.Telbenex.Appmanagment.AuthEntity? p0)
		{
			const string __id = "authority.(Lpl/telbenex/appmanagment/AuthEntity;)I";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			const string __id = "close.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("detect", "(J)Z", "GetDetect_JHandler")]
		public override unsafe bool Detect (long p0)
		{
			// The long goes into the JNI argument buffer by value, so no try/finally is needed.
			const string __id = "detect.(J)Z";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
		}

		[global::Android.Runtime.Register ("open", "()V", "GetOpenHandler")]
		public override unsafe void Open ()
		{
			const string __id = "open.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("readBlock", "(I[B)I", "GetReadBlock_IarrayBHandler")]
		public override unsafe int ReadBlock (int p0, byte[]? p1)
		{
			const string __id = "readBlock.(I[B)I";
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("readBlockValue", "(I[I)I", "GetReadBlockValue_IarrayIHandler")]
		public override unsafe int ReadBlockValue (int p0, int[]? p1)
		{
			const string __id = "readBlockValue.(I[I)I";
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("readUid", "()Ljava/lang/String;", "GetReadUidHandler")]
		public override unsafe string? ReadUid ()
		{
			const string __id = "readUid.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("writeBlock", "(I[B)I", "GetWriteBlock_IarrayBHandler")]
		public override unsafe int WriteBlock (int p0, byte[]? p1)
		{
			const string __id = "writeBlock.(I[B)I";
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("writeBlockValue", "(II)I", "GetWriteBlockValue_IIHandler")]
		public override unsafe int WriteBlockValue (int p0, int p1)
		{
			const string __id = "writeBlockValue.(II)I";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			__args [1] = new global::Java.Interop.JniArgumentValue (p1);
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
		}

		/// <summary>
		/// A separate lookup for the same Java class, with the invoker as its managed type, so the
		/// invoker's calls resolve independently of the base class's _members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/appmanagment/IM1AidlInterface$Stub", typeof (M1AidlInterfaceStubInvoker));
	} // M1AidlInterfaceStubInvoker

}
