/*
 * Exposes the Java Preauthorization class to .NET. Read-only properties call its getters, the Set
 * methods call its setters and wrap the object Java returns, and the static InvokeBuilder calls
 * the Java builder() factory to obtain a Builder wrapper. Every call goes through the _members
 * table, which looks up each Java method by the name and JNI signature in its __id key. Primitive
 * values cross as bool, int and double. Strings are converted with JNIEnv.NewString or GetString
 * and their local references released, while object arguments are kept alive for the length of the
 * call. For each virtual member, a lazily built delegate and an n_ callback let Java calls reach a
 * managed override, found through the handler name in the Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']"
    [global::Android.Runtime.Register("pl/telbenex/smartsdk/Preauthorization", DoNotGenerateAcw=true)]
    public partial class Preauthorization : global::PL.Telbenex.Smartsdk.Base
    {
        /// <summary>
        /// Ties this wrapper to the Java class pl/telbenex/smartsdk/Preauthorization. Every member
        /// below finds its Java method through this table, so the class name must match the Java
        /// class exactly, package path included, or no lookup can succeed.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Preauthorization", typeof (Preauthorization));

        /// <summary>
        /// Hides the class_ref inherited from Base with the handle of the Java Preauthorization
        /// class itself.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Lets the base Java object code use this class's member table when it makes calls for an
        /// instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Gives the base class the handle of the Java Preauthorization class, the same value that
        /// class_ref returns.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Is the managed type given to _members, which is Preauthorization itself, even when the
        /// instance is a subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The only constructor: it wraps a Java object that already exists, such as one returned
        /// by a Set method. transfer says whether the reference is taken over or only borrowed. No
        /// constructor here creates a new Java Preauthorization.
        /// </summary>
        protected Preauthorization (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Cached delegate for the getCurrency callback, built on first request by
        /// GetGetCurrencyHandler. The handler name in the Register attribute on Currency's getter
        /// leads here.
        /// </summary>
        static Delegate? cb_getCurrency;
#pragma warning disable 0169
        /// <summary>
        /// Wraps n_GetCurrency in a delegate once and returns the cached delegate after that.
        /// </summary>
        static Delegate GetGetCurrencyHandler ()
        {
            if (cb_getCurrency == null)
                cb_getCurrency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrency);
            return cb_getCurrency;
        }

        /// <summary>
        /// Entry point when Java calls getCurrency on an object whose managed class overrides
        /// Currency. It reads the override and returns the value to Java as a new local reference,
        /// or zero for null.
        /// </summary>
        static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle( __this.Currency);
        }
#pragma warning restore 0169

        public virtual unsafe global::PL.Telbenex.Smartsdk.Currency? Currency
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='getCurrency' and count(parameter)=0]"
            [Register ("getCurrency", "()Lpl/telbenex/smartsdk/Currency;", "GetGetCurrencyHandler")]
            get {
                // The key for the Java getter with no arguments that returns a Currency.
                const string __id = "getCurrency.()Lpl/telbenex/smartsdk/Currency;";

                // A null argument pointer, because the getter takes no parameters.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Takes over the returned local reference and yields the Currency wrapper, or null
                // when Java returns null.
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same lazy delegate cache as for getCurrency, here for getEReceiptReceiver.
        /// </summary>
        static Delegate? cb_getEReceiptReceiver;
#pragma warning disable 0169
        static Delegate GetGetEReceiptReceiverHandler ()
        {
            if (cb_getEReceiptReceiver == null)
                cb_getEReceiptReceiver = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEReceiptReceiver);
            return cb_getEReceiptReceiver;
        }

        static IntPtr n_GetEReceiptReceiver (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A getter result goes back to Java as a string, so the managed value is copied into a
            // new Java string local reference; NewString gives zero for null.
            return JNIEnv.NewString (__this.EReceiptReceiver);
        }
#pragma warning restore 0169

        public virtual unsafe string? EReceiptReceiver
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='getEReceiptReceiver' and count(parameter)=0]"
            [Register ("getEReceiptReceiver", "()Ljava/lang/String;", "GetGetEReceiptReceiverHandler")]
            get {
                const string __id = "getEReceiptReceiver.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // GetString copies the Java string into a managed one and, because of
                // TransferLocalRef, deletes the local reference afterward. A Java null yields
                // null.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getFixedPinpad;
#pragma warning disable 0169
        static Delegate GetGetFixedPinpadHandler ()
        {
            if (cb_getFixedPinpad == null)
                cb_getFixedPinpad = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetFixedPinpad);
            return cb_getFixedPinpad;
        }

        /// <summary>
        /// The boolean travels by value in both directions, so no handle conversion takes place.
        /// </summary>
        static bool n_GetFixedPinpad (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.FixedPinpad;
        }
#pragma warning restore 0169

        public virtual unsafe bool FixedPinpad
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='getFixedPinpad' and count(parameter)=0]"
            [Register ("getFixedPinpad", "()Z", "GetGetFixedPinpadHandler")]
            get {
                const string __id = "getFixedPinpad.()Z";

                // InvokeVirtualBooleanMethod returns the Java boolean directly as a bool; there is
                // no reference to release.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// The Java getter is called isMotoTransaction, not getMotoTransaction. Its __id and
        /// Register names must keep that is prefix, or the lookup finds no method.
        /// </summary>
        static Delegate? cb_isMotoTransaction;
#pragma warning disable 0169
        static Delegate GetIsMotoTransactionHandler ()
        {
            if (cb_isMotoTransaction == null)
                cb_isMotoTransaction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMotoTransaction);
            return cb_isMotoTransaction;
        }

        static bool n_IsMotoTransaction (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsMotoTransaction;
        }
#pragma warning restore 0169

        public virtual unsafe bool IsMotoTransaction
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='isMotoTransaction' and count(parameter)=0]"
            [Register ("isMotoTransaction", "()Z", "GetIsMotoTransactionHandler")]
            get {
                const string __id = "isMotoTransaction.()Z";

                // Returned by value, like FixedPinpad.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        static Delegate? cb_getMotoPassword;
#pragma warning disable 0169
        static Delegate GetGetMotoPasswordHandler ()
        {
            if (cb_getMotoPassword == null)
                cb_getMotoPassword = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMotoPassword);
            return cb_getMotoPassword;
        }

        static IntPtr n_GetMotoPassword (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Same string path back to Java as n_GetEReceiptReceiver: a new local Java string, or
            // zero for null.
            return JNIEnv.NewString (__this.MotoPassword);
        }
#pragma warning restore 0169

        public virtual unsafe string? MotoPassword
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='getMotoPassword' and count(parameter)=0]"
            [Register ("getMotoPassword", "()Ljava/lang/String;", "GetGetMotoPasswordHandler")]
            get {
                const string __id = "getMotoPassword.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Copies the result into a managed string and releases the local reference, as
                // EReceiptReceiver does.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The delegate's return type is double, matching the ()D signature of getProductAmount.
        /// </summary>
        static Delegate? cb_getProductAmount;
#pragma warning disable 0169
        static Delegate GetGetProductAmountHandler ()
        {
            if (cb_getProductAmount == null)
                cb_getProductAmount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetProductAmount);
            return cb_getProductAmount;
        }

        /// <summary>
        /// Returns the override's double by value; no reference is created.
        /// </summary>
        static double n_GetProductAmount (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ProductAmount;
        }
#pragma warning restore 0169

        /// <summary>
        /// The ()D signature returns a primitive, so unlike the boxed Double that
        /// Builder.ProductAmount accepts, this property can never be null.
        /// </summary>
        public virtual unsafe double ProductAmount
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='getProductAmount' and count(parameter)=0]"
            [Register ("getProductAmount", "()D", "GetGetProductAmountHandler")]
            get {
                const string __id = "getProductAmount.()D";

                // InvokeVirtualDoubleMethod returns the Java double directly.
                var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
                return __rm;
            }
        }

        static Delegate? cb_getReferenceNumber;
#pragma warning disable 0169
        static Delegate GetGetReferenceNumberHandler ()
        {
            if (cb_getReferenceNumber == null)
                cb_getReferenceNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReferenceNumber);
            return cb_getReferenceNumber;
        }

        static IntPtr n_GetReferenceNumber (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the override's string into a new Java local reference for the caller, zero
            // for null.
            return JNIEnv.NewString (__this.ReferenceNumber);
        }
#pragma warning restore 0169

        public virtual unsafe string? ReferenceNumber
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='getReferenceNumber' and count(parameter)=0]"
            [Register ("getReferenceNumber", "()Ljava/lang/String;", "GetGetReferenceNumberHandler")]
            get {
                const string __id = "getReferenceNumber.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // A Java null reference number comes back as null; otherwise the local reference
                // is copied and then released.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getReferenceType;
#pragma warning disable 0169
        static Delegate GetGetReferenceTypeHandler ()
        {
            if (cb_getReferenceType == null)
                cb_getReferenceType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetReferenceType);
            return cb_getReferenceType;
        }

        /// <summary>
        /// The int result travels by value.
        /// </summary>
        static int n_GetReferenceType (IntPtr jnienv, IntPtr native__this)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ReferenceType;
        }
#pragma warning restore 0169

        public virtual unsafe int ReferenceType
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='getReferenceType' and count(parameter)=0]"
            [Register ("getReferenceType", "()I", "GetGetReferenceTypeHandler")]
            get {
                const string __id = "getReferenceType.()I";

                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                return __rm;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='builder' and count(parameter)=0]"
        [Register ("builder", "()Lpl/telbenex/smartsdk/Preauthorization$Builder;", "")]
        public static unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? InvokeBuilder ()
        {
            // The key for the static Java factory builder(), which takes nothing and returns a
            // Preauthorization$Builder.
            const string __id = "builder.()Lpl/telbenex/smartsdk/Preauthorization$Builder;";

            // A static call on the Java class itself with no arguments. No instance or managed
            // override is involved, which is why its Register attribute names no handler.
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
            // Takes over the returned local reference and yields the Builder wrapper, or null if
            // Java returns null.
            return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Cached delegate for the setCurrency callback, built once by the handler below.
        /// </summary>
        static Delegate? cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
#pragma warning disable 0169
        static Delegate GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler ()
        {
            if (cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ == null)
                cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCurrency_Lpl_telbenex_smartsdk_Currency_);
            return cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
        }

        /// <summary>
        /// The borrowed receiver and currency handles are wrapped without taking ownership. The
        /// override's Preauthorization result is handed back to Java as a new local reference.
        /// </summary>
        static IntPtr n_SetCurrency_Lpl_telbenex_smartsdk_Currency_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::PL.Telbenex.Smartsdk.Currency? currency = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (native_currency, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetCurrency (currency));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='setCurrency' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Currency']]"
        [Register ("setCurrency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Preauthorization;", "GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
        public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization? SetCurrency (global::PL.Telbenex.Smartsdk.Currency? currency)
        {
            // The signature's return type is Preauthorization itself, so each setter yields a
            // Preauthorization on which further setters can be chained.
            const string __id = "setCurrency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Preauthorization;";
            try {
                 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // Sends a Java null for a null currency. Otherwise it sends the wrapper's handle,
                // which GC.KeepAlive below keeps valid for the whole call.
                __args [0] = new global::Java.Interop.JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
                // Dispatched virtually, unless the instance is a managed subclass; in that case
                // this class's Java method is called directly, so a base call from an override
                // does not recurse.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // If Java returns the same object as this, GetObject hands back the existing
                // wrapper rather than creating a new one.
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps currency alive until the Java call completes.
                GC.KeepAlive (currency);
            }
        }

        static Delegate? cb_setEReceiptReceiver_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetEReceiptReceiver_Ljava_lang_String_Handler ()
        {
            if (cb_setEReceiptReceiver_Ljava_lang_String_ == null)
                cb_setEReceiptReceiver_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEReceiptReceiver_Ljava_lang_String_);
            return cb_setEReceiptReceiver_Ljava_lang_String_;
        }

        static IntPtr n_SetEReceiptReceiver_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eReceiptReceiver)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the borrowed Java string before the override runs; a Java null becomes null.
            string? eReceiptReceiver = JNIEnv.GetString (native_eReceiptReceiver, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetEReceiptReceiver (eReceiptReceiver));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='setEReceiptReceiver' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setEReceiptReceiver", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization;", "GetSetEReceiptReceiver_Ljava_lang_String_Handler")]
        public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization? SetEReceiptReceiver (string? eReceiptReceiver)
        {
            const string __id = "setEReceiptReceiver.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization;";
            // Creates a new local Java string for the argument, zero when eReceiptReceiver is
            // null. The finally block deletes it.
            IntPtr native_eReceiptReceiver = JNIEnv.NewString (eReceiptReceiver);
            try {
                 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_eReceiptReceiver);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Released on every path, including a Java exception, so local references do not
                // pile up across calls.
                JNIEnv.DeleteLocalRef (native_eReceiptReceiver);
            }
        }

        static Delegate? cb_setFixedPinpad_Z;
#pragma warning disable 0169
        static Delegate GetSetFixedPinpad_ZHandler ()
        {
            if (cb_setFixedPinpad_Z == null)
                cb_setFixedPinpad_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetFixedPinpad_Z);
            return cb_setFixedPinpad_Z;
        }

        static IntPtr n_SetFixedPinpad_Z (IntPtr jnienv, IntPtr native__this, bool fixedPinpad)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The boolean arrives by value; only the returned Preauthorization needs a handle.
            return JNIEnv.ToLocalJniHandle (__this.SetFixedPinpad (fixedPinpad));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='setFixedPinpad' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setFixedPinpad", "(Z)Lpl/telbenex/smartsdk/Preauthorization;", "GetSetFixedPinpad_ZHandler")]
        public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization? SetFixedPinpad (bool fixedPinpad)
        {
            const string __id = "setFixedPinpad.(Z)Lpl/telbenex/smartsdk/Preauthorization;";
            try {
                 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // A primitive argument: there is no reference to create or release.
                __args [0] = new global::Java.Interop.JniArgumentValue (fixedPinpad);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
            return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        static Delegate? cb_setMotoPassword_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetMotoPassword_Ljava_lang_String_Handler ()
        {
            if (cb_setMotoPassword_Ljava_lang_String_ == null)
                cb_setMotoPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMotoPassword_Ljava_lang_String_);
            return cb_setMotoPassword_Ljava_lang_String_;
        }

        static IntPtr n_SetMotoPassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_motoPassword)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? motoPassword = JNIEnv.GetString (native_motoPassword, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetMotoPassword (motoPassword));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='setMotoPassword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setMotoPassword", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization;", "GetSetMotoPassword_Ljava_lang_String_Handler")]
        public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization? SetMotoPassword (string? motoPassword)
        {
            const string __id = "setMotoPassword.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization;";
            // Same string conversion as in SetEReceiptReceiver: a local reference, zero for null.
            IntPtr native_motoPassword = JNIEnv.NewString (motoPassword);
            try {
                 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_motoPassword);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deletes the temporary Java string even when the call throws.
                JNIEnv.DeleteLocalRef (native_motoPassword);
            }
        }

        static Delegate? cb_setMotoTransaction_Z;
#pragma warning disable 0169
        static Delegate GetSetMotoTransaction_ZHandler ()
        {
            if (cb_setMotoTransaction_Z == null)
                cb_setMotoTransaction_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetMotoTransaction_Z);
            return cb_setMotoTransaction_Z;
        }

        static IntPtr n_SetMotoTransaction_Z (IntPtr jnienv, IntPtr native__this, bool motoTransaction)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The boolean is passed straight to the override, and its result goes back as a local
            // reference.
            return JNIEnv.ToLocalJniHandle (__this.SetMotoTransaction (motoTransaction));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='setMotoTransaction' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setMotoTransaction", "(Z)Lpl/telbenex/smartsdk/Preauthorization;", "GetSetMotoTransaction_ZHandler")]
        public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization? SetMotoTransaction (bool motoTransaction)
        {
            const string __id = "setMotoTransaction.(Z)Lpl/telbenex/smartsdk/Preauthorization;";
            try {
                 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                __args [0] = new global::Java.Interop.JniArgumentValue (motoTransaction);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
            return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// The _D suffix matches the primitive double parameter. Unlike Builder.ProductAmount, this
        /// setter cannot receive a Java null.
        /// </summary>
        static Delegate? cb_setProductAmount_D;
#pragma warning disable 0169
        static Delegate GetSetProductAmount_DHandler ()
        {
            if (cb_setProductAmount_D == null)
                cb_setProductAmount_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetProductAmount_D);
            return cb_setProductAmount_D;
        }

        /// <summary>
        /// Java passes the double by value, so it reaches the override unchanged.
        /// </summary>
        static IntPtr n_SetProductAmount_D (IntPtr jnienv, IntPtr native__this, double productAmount)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.SetProductAmount (productAmount));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='setProductAmount' and count(parameter)=1 and parameter[1][@type='double']]"
        [Register ("setProductAmount", "(D)Lpl/telbenex/smartsdk/Preauthorization;", "GetSetProductAmount_DHandler")]
        public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization? SetProductAmount (double productAmount)
        {
            const string __id = "setProductAmount.(D)Lpl/telbenex/smartsdk/Preauthorization;";
            try {
                 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // The double goes directly into the JNI argument slot; nothing is boxed into a
                // java.lang.Double.
                __args [0] = new global::Java.Interop.JniArgumentValue (productAmount);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
            return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// The suffix reflects the String and int parameters of setReference, in that order.
        /// </summary>
        static Delegate? cb_setReference_Ljava_lang_String_I;
#pragma warning disable 0169
        static Delegate GetSetReference_Ljava_lang_String_IHandler ()
        {
            if (cb_setReference_Ljava_lang_String_I == null)
                cb_setReference_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_SetReference_Ljava_lang_String_I);
            return cb_setReference_Ljava_lang_String_I;
        }

        /// <summary>
        /// Only the string needs converting; referenceType arrives as an int.
        /// </summary>
        static IntPtr n_SetReference_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_referenceNumber, int referenceType)
        {
            global::PL.Telbenex.Smartsdk.Preauthorization __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? referenceNumber = JNIEnv.GetString (native_referenceNumber, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetReference (referenceNumber, referenceType));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization']/method[@name='setReference' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("setReference", "(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Preauthorization;", "GetSetReference_Ljava_lang_String_IHandler")]
        public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization? SetReference (string? referenceNumber, int referenceType)
        {
            const string __id = "setReference.(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Preauthorization;";
            // Creates a local Java string for the reference number, zero for null, deleted in the
            // finally block.
            IntPtr native_referenceNumber = JNIEnv.NewString (referenceNumber);
            try {
                 // Two slots in signature order: the string first, then the int.
                 global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_referenceNumber);
                __args [1] = new global::Java.Interop.JniArgumentValue (referenceType);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Only the string was created here, so only it is deleted; the int needs no
                // cleanup.
                JNIEnv.DeleteLocalRef (native_referenceNumber);
            }
        }

    }
}
