/*
 * Lets C# code call a Java AIDL card-service interface, and lets the Java side call back into C#,
 * through JNI. The interface declares seven operations. UltralightAidlInterfaceDefault wraps a
 * Java object and forwards each call by its Java name and signature string.
 * UltralightAidlInterfaceStub is an abstract Binder whose managed subclasses supply the
 * operations; its static members reach the Java static methods. In both classes, a Java-to-managed
 * call enters through a static n_ method, reached by a delegate that is built on first use and
 * cached in a cb_ field, and byte arrays are copied across in both directions so in-place changes
 * made by the callee reach the caller.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Appmanagment
{
    /// <summary>
    /// The AIDL interface of the Mifare Ultralight card service; $Default and $Stub below implement it.
    /// </summary>
    [global::Android.Runtime.Register("pl/telbenex/appmanagment/IUltralightAidlInterface", DoNotGenerateAcw = true)]
    public interface IUltralightAidlInterface : global::Android.OS.IInterface
    {
        /// <summary>
        /// Both classes below copy the key array back after the call, so any in-place change the
        /// callee makes to key is seen by the caller.
        /// </summary>
        int Authority(byte[] key);

        void Close();

        /// <summary>
        /// The timeout crosses JNI as a Java long (signature letter J), so the full 64-bit range is
        /// passed unchanged.
        /// </summary>
        bool Detect(long timeoutMillis);

        /// <summary>
        /// The command array is copied back after the call in both directions, as with Authority;
        /// the returned array is a separate new array.
        /// </summary>
        byte[] ExchangeCmd(byte[] command);

        void Open();

        /// <summary>
        /// The block number is sbyte because a Java byte is signed; a block index above 127 has to
        /// be passed as its negative equivalent, e.g. 0x80 as -128.
        /// </summary>
        byte[] ReadBlock(sbyte block);

        /// <summary>
        /// The block is passed as a signed byte as in ReadBlock; data is copied back after the
        /// call, so callee changes to it reach the caller.
        /// </summary>
        int WriteBlock(sbyte block, byte[] data);
    }

    /// <summary>
    /// Wraps a Java $Default object: each virtual method calls the Java method of the same
    /// signature, and a managed subclass that overrides one is reached from Java through the
    /// matching n_ handler.
    /// </summary>
    [global::Android.Runtime.Register("pl/telbenex/appmanagment/IUltralightAidlInterface$Default", DoNotGenerateAcw = true)]
    public class UltralightAidlInterfaceDefault : global::Java.Lang.Object, global::PL.Telbenex.Appmanagment.IUltralightAidlInterface
    {
        /// <summary>
        /// Caches JNI class and method lookups for this Java class; every call below resolves
        /// through it, so the class name string must match the Java class exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("pl/telbenex/appmanagment/IUltralightAidlInterface$Default", typeof(UltralightAidlInterfaceDefault));

        /// <summary>
        /// Raw JNI handle of the Java class, taken from the cached peer members.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            // Reports this class's own peer so the runtime can tell calls on this exact type apart
            // from calls on a managed subclass when it picks virtual or non-virtual dispatch.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            // Managed type paired with ThresholdClass for the same dispatch check.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer says whether this wrapper takes ownership of
        /// that reference or leaves it with the caller.
        /// </summary>
        protected UltralightAidlInterfaceDefault(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe UltralightAidlInterfaceDefault() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set means the Java peer exists, so creating a second Java object is
            // skipped.
            if (Handle != IntPtr.Zero)
                return;
            // Creates the Java object for the runtime type, which may be a managed subclass,
            // before its Java constructor has run.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Takes ownership of the new local reference; this must happen before
            // FinishCreateInstance, which calls the constructor on this wrapper's handle.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Delegate for Java-to-managed asBinder calls, built once by GetAsBinderHandler and reused
        /// on later calls.
        /// </summary>
        static Delegate cb_asBinder;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on AsBinder names this method; the runtime calls it to get the
        /// native callback.
        /// </summary>
        static Delegate GetAsBinderHandler()
        {
            if (cb_asBinder == null)
                cb_asBinder = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_AsBinder));
            return cb_asBinder;
        }

        /// <summary>
        /// Finds the managed wrapper for the Java object without taking ownership of the reference,
        /// then returns the binder as a new local reference for Java to own.
        /// </summary>
        static IntPtr n_AsBinder(IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.AsBinder());
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
        public virtual unsafe global::Android.OS.IBinder AsBinder()
        {
            // Calls the Java asBinder virtually, so a Java override is honoured.
            JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("asBinder.()Landroid/os/IBinder;", this, null);
            // The wrapper takes ownership of the returned local reference; a zero handle yields
            // null.
            return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Cached delegate for the authority callback, set on first request.
        /// </summary>
        static Delegate cb_authority_arrayB;
#pragma warning disable 0169
        static Delegate GetAuthority_arrayBHandler()
        {
            if (cb_authority_arrayB == null)
                cb_authority_arrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_I(n_Authority_arrayB));
            return cb_authority_arrayB;
        }

        /// <summary>
        /// Copies the Java key into a new managed array, runs the managed Authority, and writes the
        /// managed array back so Java sees any change.
        /// </summary>
        static Int32 n_Authority_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_key)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] key = (byte[])JNIEnv.GetArray(native_key, JniHandleOwnership.DoNotTransfer, typeof(byte));
            int __ret = __this.Authority(key);
            // A null Java array maps to a null managed array, and there is nothing to copy back.
            if (key != null)
                JNIEnv.CopyArray(key, native_key);
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("authority", "([B)I", "GetAuthority_arrayBHandler")]
        public virtual unsafe int Authority(byte[] key)
        {
            // Copies the managed key into a new Java array that lives only for this call.
            IntPtr native_key = JNIEnv.NewArray(key);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_key);
                return _members.InstanceMethods.InvokeVirtualInt32Method("authority.([B)I", this, args);
            }
            finally
            {
                // The Java array contents are copied back into the caller's key before its local
                // reference is deleted; reversing these two steps would read a deleted reference.
                if (key != null)
                {
                    JNIEnv.CopyArray(native_key, key);
                    JNIEnv.DeleteLocalRef(native_key);
                }
                // Keeps the managed key reachable until the JNI call and copy-back have finished.
                global::System.GC.KeepAlive(key);
            }
        }

        static Delegate cb_close;
#pragma warning disable 0169
        static Delegate GetCloseHandler()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Close));
            return cb_close;
        }

        /// <summary>
        /// Resolves the managed wrapper without taking ownership and runs the managed Close.
        /// </summary>
        static void n_Close(IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Close();
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("close", "()V", "GetCloseHandler")]
        public virtual unsafe void Close()
        {
            // No arguments, so null is passed for the argument array.
            _members.InstanceMethods.InvokeVirtualVoidMethod("close.()V", this, null);
        }

        static Delegate cb_detect_J;
#pragma warning disable 0169
        static Delegate GetDetect_JHandler()
        {
            if (cb_detect_J == null)
                cb_detect_J = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPJ_Z(n_Detect_J));
            return cb_detect_J;
        }

        /// <summary>
        /// The Java long and the boolean result pass through unchanged.
        /// </summary>
        static bool n_Detect_J(IntPtr jnienv, IntPtr native__this, long timeoutMillis)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.Detect(timeoutMillis);
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("detect", "(J)Z", "GetDetect_JHandler")]
        public virtual unsafe bool Detect(long timeoutMillis)
        {
            // One stack-allocated argument holds the 64-bit timeout; it is released when the
            // method returns.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(timeoutMillis);
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("detect.(J)Z", this, args);
        }

        static Delegate cb_exchangeCmd_arrayB;
#pragma warning disable 0169
        static Delegate GetExchangeCmd_arrayBHandler()
        {
            if (cb_exchangeCmd_arrayB == null)
                cb_exchangeCmd_arrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_ExchangeCmd_arrayB));
            return cb_exchangeCmd_arrayB;
        }

        /// <summary>
        /// Copies the Java command in, runs the managed ExchangeCmd, and turns its result into a
        /// new Java array before the command is written back.
        /// </summary>
        static IntPtr n_ExchangeCmd_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_command)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] command = (byte[])JNIEnv.GetArray(native_command, JniHandleOwnership.DoNotTransfer, typeof(byte));
            // The reply is a fresh Java array returned as a local reference for Java to own.
            IntPtr __ret = JNIEnv.NewArray(__this.ExchangeCmd(command));
            if (command != null)
                JNIEnv.CopyArray(command, native_command);
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("exchangeCmd", "([B)[B", "GetExchangeCmd_arrayBHandler")]
        public virtual unsafe byte[] ExchangeCmd(byte[] command)
        {
            // The command is copied into a temporary Java array for the call, then copied back and
            // freed in the finally block.
            IntPtr native_command = JNIEnv.NewArray(command);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_command);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("exchangeCmd.([B)[B", this, args);
                // The result is converted to a managed byte[], and the local reference passes to
                // that conversion.
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                if (command != null)
                {
                    // Write the Java array's contents into the caller's command before its local
                    // reference is deleted.
                    JNIEnv.CopyArray(native_command, command);
                    JNIEnv.DeleteLocalRef(native_command);
                }
                global::System.GC.KeepAlive(command);
            }
        }

        static Delegate cb_open;
#pragma warning disable 0169
        static Delegate GetOpenHandler()
        {
            if (cb_open == null)
                cb_open = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Open));
            return cb_open;
        }

        /// <summary>
        /// Resolves the managed wrapper without taking ownership and runs the managed Open.
        /// </summary>
        static void n_Open(IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Open();
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("open", "()V", "GetOpenHandler")]
        public virtual unsafe void Open()
        {
            // No arguments, so null is passed for the argument array.
            _members.InstanceMethods.InvokeVirtualVoidMethod("open.()V", this, null);
        }

        static Delegate cb_readBlock_B;
#pragma warning disable 0169
        static Delegate GetReadBlock_BHandler()
        {
            if (cb_readBlock_B == null)
                cb_readBlock_B = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPB_L(n_ReadBlock_B));
            return cb_readBlock_B;
        }

        /// <summary>
        /// The block arrives as a signed byte; the managed result is copied into a new Java array
        /// for the return value.
        /// </summary>
        static IntPtr n_ReadBlock_B(IntPtr jnienv, IntPtr native__this, SByte block)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewArray(__this.ReadBlock(block));
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("readBlock", "(B)[B", "GetReadBlock_BHandler")]
        public virtual unsafe byte[] ReadBlock(sbyte block)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // Passed as a Java byte, matching the B in the signature "(B)[B".
            args[0] = new JniArgumentValue(block);
            JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("readBlock.(B)[B", this, args);
            // The returned Java array is copied into a managed byte[], and its local reference is
            // owned by the conversion.
            return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
        }

        static Delegate cb_writeBlock_BarrayB;
#pragma warning disable 0169
        static Delegate GetWriteBlock_BarrayBHandler()
        {
            if (cb_writeBlock_BarrayB == null)
                cb_writeBlock_BarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPBL_I(n_WriteBlock_BarrayB));
            return cb_writeBlock_BarrayB;
        }

        /// <summary>
        /// Copies the Java data in, runs the managed WriteBlock, and writes the data back so Java
        /// sees any change.
        /// </summary>
        static Int32 n_WriteBlock_BarrayB(IntPtr jnienv, IntPtr native__this, SByte block, IntPtr native_data)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceDefault>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] data = (byte[])JNIEnv.GetArray(native_data, JniHandleOwnership.DoNotTransfer, typeof(byte));
            int __ret = __this.WriteBlock(block, data);
            if (data != null)
                JNIEnv.CopyArray(data, native_data);
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("writeBlock", "(B[B)I", "GetWriteBlock_BarrayBHandler")]
        public virtual unsafe int WriteBlock(sbyte block, byte[] data)
        {
            // The data is copied into a temporary Java array; it is copied back and deleted in the
            // finally block.
            IntPtr native_data = JNIEnv.NewArray(data);
            try
            {
                // Arguments must stay in Java parameter order, block then data, to match "(B[B)I".
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(block);
                args[1] = new JniArgumentValue(native_data);
                return _members.InstanceMethods.InvokeVirtualInt32Method("writeBlock.(B[B)I", this, args);
            }
            finally
            {
                if (data != null)
                {
                    JNIEnv.CopyArray(native_data, data);
                    JNIEnv.DeleteLocalRef(native_data);
                }
                global::System.GC.KeepAlive(data);
            }
        }
    }

    /// <summary>
    /// Abstract Binder base for the service side: a managed subclass implements the seven
    /// operations, and Java calls reach them through the n_ handlers below.
    /// </summary>
    [global::Android.Runtime.Register("pl/telbenex/appmanagment/IUltralightAidlInterface$Stub", DoNotGenerateAcw = true)]
    public abstract class UltralightAidlInterfaceStub : global::Android.OS.Binder, global::PL.Telbenex.Appmanagment.IUltralightAidlInterface
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("pl/telbenex/appmanagment/IUltralightAidlInterface$Stub", typeof(UltralightAidlInterfaceStub));

        /// <summary>
        /// The Register attributes on these abstract members name the handler getters below, which
        /// is how a subclass override gets bound to the Java method.
        /// </summary>
        [global::Android.Runtime.Register("authority", "([B)I", "GetAuthority_arrayBHandler")]
        public abstract int Authority(byte[] key);

        [global::Android.Runtime.Register("close", "()V", "GetCloseHandler")]
        public abstract void Close();

        [global::Android.Runtime.Register("detect", "(J)Z", "GetDetect_JHandler")]
        public abstract bool Detect(long timeoutMillis);

        [global::Android.Runtime.Register("exchangeCmd", "([B)[B", "GetExchangeCmd_arrayBHandler")]
        public abstract byte[] ExchangeCmd(byte[] command);

        [global::Android.Runtime.Register("open", "()V", "GetOpenHandler")]
        public abstract void Open();

        [global::Android.Runtime.Register("readBlock", "(B)[B", "GetReadBlock_BHandler")]
        public abstract byte[] ReadBlock(sbyte block);

        [global::Android.Runtime.Register("writeBlock", "(B[B)I", "GetWriteBlock_BarrayBHandler")]
        public abstract int WriteBlock(sbyte block, byte[] data);

        /// <summary>
        /// Raw JNI handle of the Java $Stub class.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            // Reports this class's own peer for the same virtual versus non-virtual dispatch check
            // as in the $Default wrapper.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference with the given ownership transfer.
        /// </summary>
        protected UltralightAidlInterfaceStub(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe UltralightAidlInterfaceStub() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set means the Java object exists, so no second one is created.
            if (Handle != IntPtr.Zero)
                return;
            // Creates the Java object for the runtime subclass type, then takes ownership of its
            // reference before the Java constructor runs in FinishCreateInstance.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Reads the Java static getDefaultImpl and wraps the result; a zero handle gives null.
        /// </summary>
        public static unsafe global::PL.Telbenex.Appmanagment.IUltralightAidlInterface DefaultImpl
        {
            [global::Android.Runtime.Register("getDefaultImpl", "()Lpl/telbenex/appmanagment/IUltralightAidlInterface;", "")]
            get
            {
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("getDefaultImpl.()Lpl/telbenex/appmanagment/IUltralightAidlInterface;", null);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.IUltralightAidlInterface>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached delegate for the asBinder callback on $Stub instances.
        /// </summary>
        static Delegate cb_asBinder;
#pragma warning disable 0169
        static Delegate GetAsBinderHandler()
        {
            if (cb_asBinder == null)
                cb_asBinder = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_AsBinder));
            return cb_asBinder;
        }

        /// <summary>
        /// Resolves the managed wrapper without taking ownership and returns its binder as a new
        /// local reference for Java.
        /// </summary>
        static IntPtr n_AsBinder(IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.AsBinder());
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
        public virtual unsafe global::Android.OS.IBinder AsBinder()
        {
            // Calls the Java asBinder virtually on this instance.
            JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("asBinder.()Landroid/os/IBinder;", this, null);
            return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Calls the Java static asInterface with the binder's handle and wraps the returned
        /// interface object.
        /// </summary>
        [global::Android.Runtime.Register("asInterface", "(Landroid/os/IBinder;)Lpl/telbenex/appmanagment/IUltralightAidlInterface;", "")]
        public static unsafe global::PL.Telbenex.Appmanagment.IUltralightAidlInterface AsInterface(global::Android.OS.IBinder obj)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null binder is sent as a zero handle rather than dereferenced.
                args[0] = new JniArgumentValue(obj == null ? IntPtr.Zero : ((global::Java.Lang.Object)obj).Handle);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("asInterface.(Landroid/os/IBinder;)Lpl/telbenex/appmanagment/IUltralightAidlInterface;", args);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.IUltralightAidlInterface>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the binder wrapper reachable until the static call returns.
                global::System.GC.KeepAlive(obj);
            }
        }

        /// <summary>
        /// Cached delegate for Java onTransact calls that reach this class.
        /// </summary>
        static Delegate cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
        static Delegate GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler()
        {
            if (cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I == null)
                cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILLI_Z(n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I));
            return cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
        }

        /// <summary>
        /// Both parcels are wrapped without taking ownership, since Java still owns them; the
        /// boolean from the managed OnTransact goes back to Java.
        /// </summary>
        static bool n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, int code, IntPtr native_data, IntPtr native_reply, int flags)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Parcel data = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel>(native_data, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Parcel reply = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel>(native_reply, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnTransact(code, data, reply, flags);
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z", "GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler")]
        public virtual unsafe bool OnTransact(int code, global::Android.OS.Parcel data, global::Android.OS.Parcel reply, int flags)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                args[0] = new JniArgumentValue(code);
                args[1] = new JniArgumentValue(data == null ? IntPtr.Zero : ((global::Java.Lang.Object)data).Handle);
                args[2] = new JniArgumentValue(reply == null ? IntPtr.Zero : ((global::Java.Lang.Object)reply).Handle);
                args[3] = new JniArgumentValue(flags);
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("onTransact.(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z", this, args);
            }
            finally
            {
                // Keeps both parcel wrappers reachable until the Java call has finished with their
                // handles.
                global::System.GC.KeepAlive(data);
                global::System.GC.KeepAlive(reply);
            }
        }

        /// <summary>
        /// Passes impl to the Java static setDefaultImpl; a non-null impl must derive from
        /// Java.Lang.Object, or the cast throws InvalidCastException.
        /// </summary>
        [global::Android.Runtime.Register("setDefaultImpl", "(Lpl/telbenex/appmanagment/IUltralightAidlInterface;)Z", "")]
        public static unsafe bool SetDefaultImpl(global::PL.Telbenex.Appmanagment.IUltralightAidlInterface impl)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Null is sent as a zero handle.
                args[0] = new JniArgumentValue(impl == null ? IntPtr.Zero : ((global::Java.Lang.Object)impl).Handle);
                return _members.StaticMethods.InvokeBooleanMethod("setDefaultImpl.(Lpl/telbenex/appmanagment/IUltralightAidlInterface;)Z", args);
            }
            finally
            {
                // Keeps impl reachable until the static call returns.
                global::System.GC.KeepAlive(impl);
            }
        }

        /// <summary>
        /// Cached delegate for the authority callback on $Stub instances.
        /// </summary>
        static Delegate cb_authority_arrayB;
#pragma warning disable 0169
        static Delegate GetAuthority_arrayBHandler()
        {
            if (cb_authority_arrayB == null)
                cb_authority_arrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_I(n_Authority_arrayB));
            return cb_authority_arrayB;
        }

        /// <summary>
        /// Copies the key in, runs the subclass's Authority, and copies the key back so the Java
        /// caller sees any change.
        /// </summary>
        static Int32 n_Authority_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_key)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] key = (byte[])JNIEnv.GetArray(native_key, JniHandleOwnership.DoNotTransfer, typeof(byte));
            int __ret = __this.Authority(key);
            // No copy-back when the Java array was null.
            if (key != null)
                JNIEnv.CopyArray(key, native_key);
            return __ret;
        }
#pragma warning restore 0169

        static Delegate cb_close;
#pragma warning disable 0169
        static Delegate GetCloseHandler()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Close));
            return cb_close;
        }

        /// <summary>
        /// Resolves the managed wrapper without taking ownership and runs the subclass's Close.
        /// </summary>
        static void n_Close(IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Close();
        }
#pragma warning restore 0169

        static Delegate cb_detect_J;
#pragma warning disable 0169
        static Delegate GetDetect_JHandler()
        {
            if (cb_detect_J == null)
                cb_detect_J = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPJ_Z(n_Detect_J));
            return cb_detect_J;
        }

        /// <summary>
        /// Passes the Java long timeout to the subclass's Detect and returns its boolean unchanged.
        /// </summary>
        static bool n_Detect_J(IntPtr jnienv, IntPtr native__this, long timeoutMillis)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.Detect(timeoutMillis);
            return __ret;
        }
#pragma warning restore 0169

        static Delegate cb_exchangeCmd_arrayB;
#pragma warning disable 0169
        static Delegate GetExchangeCmd_arrayBHandler()
        {
            if (cb_exchangeCmd_arrayB == null)
                cb_exchangeCmd_arrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_ExchangeCmd_arrayB));
            return cb_exchangeCmd_arrayB;
        }

        /// <summary>
        /// Runs the subclass's ExchangeCmd, wraps its result in a new Java array, then copies the
        /// command back into the Java array.
        /// </summary>
        static IntPtr n_ExchangeCmd_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_command)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] command = (byte[])JNIEnv.GetArray(native_command, JniHandleOwnership.DoNotTransfer, typeof(byte));
            IntPtr __ret = JNIEnv.NewArray(__this.ExchangeCmd(command));
            if (command != null)
                JNIEnv.CopyArray(command, native_command);
            return __ret;
        }
#pragma warning restore 0169

        static Delegate cb_open;
#pragma warning disable 0169
        static Delegate GetOpenHandler()
        {
            if (cb_open == null)
                cb_open = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Open));
            return cb_open;
        }

        /// <summary>
        /// Resolves the managed wrapper without taking ownership and runs the subclass's Open.
        /// </summary>
        static void n_Open(IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Open();
        }
#pragma warning restore 0169

        static Delegate cb_readBlock_B;
#pragma warning disable 0169
        static Delegate GetReadBlock_BHandler()
        {
            if (cb_readBlock_B == null)
                cb_readBlock_B = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPB_L(n_ReadBlock_B));
            return cb_readBlock_B;
        }

        /// <summary>
        /// Passes the signed block number to the subclass's ReadBlock and returns its bytes as a
        /// new Java array.
        /// </summary>
        static IntPtr n_ReadBlock_B(IntPtr jnienv, IntPtr native__this, SByte block)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewArray(__this.ReadBlock(block));
            return __ret;
        }
#pragma warning restore 0169

        static Delegate cb_writeBlock_BarrayB;
#pragma warning disable 0169
        static Delegate GetWriteBlock_BarrayBHandler()
        {
            if (cb_writeBlock_BarrayB == null)
                cb_writeBlock_BarrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPBL_I(n_WriteBlock_BarrayB));
            return cb_writeBlock_BarrayB;
        }

        /// <summary>
        /// Copies the Java data in, runs the subclass's WriteBlock, then copies the data back
        /// before returning its int result.
        /// </summary>
        static Int32 n_WriteBlock_BarrayB(IntPtr jnienv, IntPtr native__this, SByte block, IntPtr native_data)
        {
            global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Appmanagment.UltralightAidlInterfaceStub>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] data = (byte[])JNIEnv.GetArray(native_data, JniHandleOwnership.DoNotTransfer, typeof(byte));
            int __ret = __this.WriteBlock(block, data);
            // No copy-back when the Java array was null.
            if (data != null)
                JNIEnv.CopyArray(data, native_data);
            return __ret;
        }
#pragma warning restore 0169
    }
}
