/*
 * Exposes a Java payment object to .NET. Each property or method forwards to the matching Java
 * getter, setter or flag query through the shared _members lookup, which is keyed by
 * "name.signature" strings, and wraps the Java result as a managed object, string or primitive.
 * Every virtual member also has a cached callback delegate and a static n_ method, so that when
 * Java calls that method on an object backed by a managed subclass, the call is routed back into
 * the managed override. Setters return the Payment that Java hands back, so calls can be chained.
 * InvokeBuilder obtains a Payment.b from Java's static builder method.
 */
using Android.Runtime;
using System;
using Java.Interop;
using Java.Lang;

namespace PL.Telbenex.Smartsdk
{
    [Register("pl/telbenex/smartsdk/Payment", DoNotGenerateAcw = true)]
    public partial class Payment : global::PL.Telbenex.Smartsdk.Base
    {
        /// <summary>
        /// Holds every method and field lookup for the Java class pl/telbenex/smartsdk/Payment. The
        /// class name must match the Register attribute above; resolved IDs are reused on later
        /// calls.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("pl/telbenex/smartsdk/Payment", typeof(Payment));

        /// <summary>
        /// Gives code in this assembly the raw JNI class handle held by _members. It is the same
        /// handle that ThresholdClass returns, so both always agree on which Java class this
        /// wrapper stands for.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            // Overrides the base so that lookups made for a Payment instance go through this
            // class's table rather than Base's. Members declared here resolve their method IDs
            // against the Payment class.
            get {  return _members;}
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            // Reports the Java class at this level of the wrapper hierarchy to the
            // Java.Lang.Object base. It is taken from _members, so it cannot drift from the
            // registered class name.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            // The managed type that pairs with ThresholdClass. It also comes from _members, so it
            // stays typeof(Payment) even when the instance is a subclass.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime when it wraps an existing Java object. With TransferLocalRef the
        /// wrapper takes over the given local reference and releases it; with DoNotTransfer the
        /// caller keeps ownership. No public constructor is declared in this class.
        /// </summary>
        protected Payment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Caches the callback delegate for getCurrency. It stays null until GetGetCurrencyHandler
        /// first runs and is reused for every later request.
        /// </summary>
        static Delegate cb_getCurrency;

        /// <summary>
        /// The Register attribute on the Currency getter names this method. The runtime calls it by
        /// that name to obtain the native entry point when a managed subclass overrides Currency.
        /// The null check creates the delegate only once.
        /// </summary>
        static Delegate GetGetCurrencyHandler()
        {
            if (cb_getCurrency == null)
                cb_getCurrency = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetCurrency));
            return cb_getCurrency;
        }

        /// <summary>
        /// Java reaches this when getCurrency is invoked on a Java object whose peer is a managed
        /// subclass. It looks up the managed peer with DoNotTransfer, because the reference belongs
        /// to Java's JNI frame, then reads the possibly overridden Currency property.
        /// </summary>
        static IntPtr n_GetCurrency(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a local reference of its own to the returned Currency,
            // so the result does not depend on the managed wrapper staying alive.
            return JNIEnv.ToLocalJniHandle(__this.Currency);
        }

        /// <summary>
        /// The signature "()Lpl/telbenex/smartsdk/Currency;" means no arguments and a Currency
        /// object as the result. It must match the Java method exactly, or the lookup fails when
        /// the getter is first read.
        /// </summary>
        public virtual unsafe Currency Currency
        {
            [Register("getCurrency", "()Lpl/telbenex/smartsdk/Currency;", "GetGetCurrencyHandler")]
            get
            {
                // The key is the Java method name, a dot, then the JNI signature. _members
                // resolves the method ID once and reuses it on later reads. A null argument
                // pointer means the call takes no arguments.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getCurrency.()Lpl/telbenex/smartsdk/Currency;", this, null);
                // TransferLocalRef lets the new wrapper take over the local reference returned by
                // the call, so nothing is left to delete here. A null Java result gives a null
                // Currency.
                return global::Java.Lang.Object.GetObject<Currency>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for getEReceiptReceiver. It is created on first request by
        /// the handler below.
        /// </summary>
        static Delegate cb_getEReceiptReceiver;

        /// <summary>
        /// Named by the Register attribute on EReceiptReceiver. It lazily creates the delegate that
        /// lets Java reach a managed override of this getter.
        /// </summary>
        static Delegate GetGetEReceiptReceiverHandler()
        {
            if (cb_getEReceiptReceiver == null)
                cb_getEReceiptReceiver = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetEReceiptReceiver));
            return cb_getEReceiptReceiver;
        }

        /// <summary>
        /// Routes the call the same way as n_GetCurrency. The override returns a .NET string, which
        /// must become a Java string before it can cross JNI.
        /// </summary>
        static IntPtr n_GetEReceiptReceiver(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString builds a new Java string as a local reference that Java receives as the
            // return value. A null managed string becomes IntPtr.Zero, which Java sees as null.
            return JNIEnv.NewString(__this.EReceiptReceiver);
        }

        public virtual unsafe string EReceiptReceiver
        {
            [Register("getEReceiptReceiver", "()Ljava/lang/String;", "GetGetEReceiptReceiverHandler")]
            get
            {
                // The Java method returns java.lang.String, so the object-returning invoke is used
                // and the result arrives as a reference, not as text.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getEReceiptReceiver.()Ljava/lang/String;", this, null);
                // GetString copies the Java characters into a .NET string. Because of
                // TransferLocalRef it then deletes the local reference, so the getter leaves no
                // reference behind.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for getFixedPinpad.
        /// </summary>
        static Delegate cb_getFixedPinpad;

        /// <summary>
        /// Named by the Register attribute on FixedPinpad. It creates the boolean-returning
        /// delegate on first use and hands back the cached one afterwards.
        /// </summary>
        static Delegate GetGetFixedPinpadHandler()
        {
            if (cb_getFixedPinpad == null)
                cb_getFixedPinpad = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_GetFixedPinpad));
            return cb_getFixedPinpad;
        }

        /// <summary>
        /// A bool result needs no reference handling. The override's value is returned directly as
        /// a JNI boolean.
        /// </summary>
        static bool n_GetFixedPinpad(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FixedPinpad;
        }

        /// <summary>
        /// "()Z" means no arguments and a boolean result. InvokeVirtualBooleanMethod returns the
        /// primitive itself, so unlike the object getters there is nothing to wrap or release.
        /// </summary>
        public virtual unsafe bool FixedPinpad
        {
            [Register("getFixedPinpad", "()Z", "GetGetFixedPinpadHandler")]
            get { return _members.InstanceMethods.InvokeVirtualBooleanMethod("getFixedPinpad.()Z", this, null); }
        }

        /// <summary>
        /// Caches the callback delegate for isGiftCardTransaction.
        /// </summary>
        static Delegate cb_isGiftCardTransaction;

        static Delegate GetIsGiftCardTransactionHandler()
        {
            if (cb_isGiftCardTransaction == null)
                cb_isGiftCardTransaction = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsGiftCardTransaction));
            return cb_isGiftCardTransaction;
        }

        /// <summary>
        /// Java reaches this entry point when isGiftCardTransaction is called on an object backed
        /// by a managed subclass. It returns the override's bool unchanged.
        /// </summary>
        static bool n_IsGiftCardTransaction(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsGiftCardTransaction;
        }

        /// <summary>
        /// The Java method name begins with "is", not "get". The Register name and the lookup key
        /// must both use the Java name exactly as it is.
        /// </summary>
        public virtual unsafe bool IsGiftCardTransaction
        {
            [Register("isGiftCardTransaction", "()Z", "GetIsGiftCardTransactionHandler")]
            get { return _members.InstanceMethods.InvokeVirtualBooleanMethod("isGiftCardTransaction.()Z", this, null); }
        }

        /// <summary>
        /// Caches the callback delegate for isMotoTransaction.
        /// </summary>
        static Delegate cb_isMotoTransaction;

        static Delegate GetIsMotoTransactionHandler()
        {
            if (cb_isMotoTransaction == null)
                cb_isMotoTransaction = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsMotoTransaction));
            return cb_isMotoTransaction;
        }

        /// <summary>
        /// Finds the managed peer for the calling Java object, without taking ownership of the
        /// reference, and returns its IsMotoTransaction value as a JNI boolean.
        /// </summary>
        static bool n_IsMotoTransaction(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsMotoTransaction;
        }

        /// <summary>
        /// A read-only view of the Java flag. It is set through SetMotoTransaction or the builder's
        /// MotoTransaction; nothing in this class stores the value on the managed side.
        /// </summary>
        public virtual unsafe bool IsMotoTransaction
        {
            [Register("isMotoTransaction", "()Z", "GetIsMotoTransactionHandler")]
            get { return _members.InstanceMethods.InvokeVirtualBooleanMethod("isMotoTransaction.()Z", this, null); }
        }

        /// <summary>
        /// Caches the callback delegate for isTippingModeEnabled.
        /// </summary>
        static Delegate cb_isTippingModeEnabled;

        static Delegate GetIsTippingModeEnabledHandler()
        {
            if (cb_isTippingModeEnabled == null)
                cb_isTippingModeEnabled = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsTippingModeEnabled));
            return cb_isTippingModeEnabled;
        }

        /// <summary>
        /// Callback for a managed override of IsTippingModeEnabled. The peer lookup uses
        /// DoNotTransfer because native__this is only borrowed for the length of the call.
        /// </summary>
        static bool n_IsTippingModeEnabled(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsTippingModeEnabled;
        }

        /// <summary>
        /// Each read makes a fresh JNI call, so the value always reflects the Java object's current
        /// state.
        /// </summary>
        public virtual unsafe bool IsTippingModeEnabled
        {
            [Register("isTippingModeEnabled", "()Z", "GetIsTippingModeEnabledHandler")]
            get { return _members.InstanceMethods.InvokeVirtualBooleanMethod("isTippingModeEnabled.()Z", this, null); }
        }

        /// <summary>
        /// Caches the callback delegate for getMotoPassword.
        /// </summary>
        static Delegate cb_getMotoPassword;

        static Delegate GetGetMotoPasswordHandler()
        {
            if (cb_getMotoPassword == null)
                cb_getMotoPassword = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetMotoPassword));
            return cb_getMotoPassword;
        }

        /// <summary>
        /// Same shape as n_GetEReceiptReceiver: the string from the managed override is turned into
        /// a new Java string for the caller.
        /// </summary>
        static IntPtr n_GetMotoPassword(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.MotoPassword);
        }

        /// <summary>
        /// Each read copies the Java string into a new .NET string. Changing the returned value
        /// does not change the Java object; use SetMotoPassword for that.
        /// </summary>
        public virtual unsafe string MotoPassword
        {
            [Register("getMotoPassword", "()Ljava/lang/String;", "GetGetMotoPasswordHandler")]
            get
            {
                // The result is an object reference because java.lang.String is an object type in
                // JNI.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getMotoPassword.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for getOperatorCode.
        /// </summary>
        static Delegate cb_getOperatorCode;

        static Delegate GetGetOperatorCodeHandler()
        {
            if (cb_getOperatorCode == null)
                cb_getOperatorCode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetOperatorCode));
            return cb_getOperatorCode;
        }

        /// <summary>
        /// Converts the override's string with NewString, so Java receives a string it owns as a
        /// local reference.
        /// </summary>
        static IntPtr n_GetOperatorCode(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.OperatorCode);
        }

        /// <summary>
        /// Reads the Java operator code as text. It is converted and its local reference released
        /// in one step through GetString with TransferLocalRef.
        /// </summary>
        public virtual unsafe string OperatorCode
        {
            [Register("getOperatorCode", "()Ljava/lang/String;", "GetGetOperatorCodeHandler")]
            get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getOperatorCode.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for getProductAmount. Its delegate type returns a double,
        /// matching the "()D" signature.
        /// </summary>
        static Delegate cb_getProductAmount;

        static Delegate GetGetProductAmountHandler()
        {
            if (cb_getProductAmount == null)
                cb_getProductAmount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_D(n_GetProductAmount));
            return cb_getProductAmount;
        }

        /// <summary>
        /// Returns the override's double straight to Java. Primitive values cross JNI by value, so
        /// no reference is involved.
        /// </summary>
        static double n_GetProductAmount(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ProductAmount;
        }

        /// <summary>
        /// "()D" means no arguments and a double result, returned as a primitive. The builder's
        /// ProductAmount instead takes a boxed java.lang.Double, which can be null. This getter
        /// always yields a number.
        /// </summary>
        public virtual unsafe double ProductAmount
        {
            [Register("getProductAmount", "()D", "GetGetProductAmountHandler")]
            get { return _members.InstanceMethods.InvokeVirtualDoubleMethod("getProductAmount.()D", this, null); }
        }

        /// <summary>
        /// Caches the callback delegate for getReferenceNumber.
        /// </summary>
        static Delegate cb_getReferenceNumber;

        static Delegate GetGetReferenceNumberHandler()
        {
            if (cb_getReferenceNumber == null)
                cb_getReferenceNumber = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetReferenceNumber));
            return cb_getReferenceNumber;
        }

        /// <summary>
        /// Callback for a managed override of ReferenceNumber. The string result is copied into a
        /// new Java string.
        /// </summary>
        static IntPtr n_GetReferenceNumber(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.ReferenceNumber);
        }

        /// <summary>
        /// Reads only the number part of the reference. The number and its type are separate
        /// getters, but they are set together through SetReference.
        /// </summary>
        public virtual unsafe string ReferenceNumber
        {
            [Register("getReferenceNumber", "()Ljava/lang/String;", "GetGetReferenceNumberHandler")]
            get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getReferenceNumber.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Caches the callback delegate for getReferenceType. Its delegate type returns an int,
        /// matching "()I".
        /// </summary>
        static Delegate cb_getReferenceType;

        static Delegate GetGetReferenceTypeHandler()
        {
            if (cb_getReferenceType == null)
                cb_getReferenceType = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetReferenceType));
            return cb_getReferenceType;
        }

        /// <summary>
        /// Returns the override's int to Java by value.
        /// </summary>
        static int n_GetReferenceType(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ReferenceType;
        }

        /// <summary>
        /// "()I" means no arguments and a 32-bit int result. The value is whatever Java holds, and
        /// no range check is done on this side.
        /// </summary>
        public virtual unsafe int ReferenceType
        {
            [Register("getReferenceType", "()I", "GetGetReferenceTypeHandler")]
            get { return _members.InstanceMethods.InvokeVirtualInt32Method("getReferenceType.()I", this, null); }
        }

        /// <summary>
        /// Caches the callback delegate for getTipAmount.
        /// </summary>
        static Delegate cb_getTipAmount;

        static Delegate GetGetTipAmountHandler()
        {
            if (cb_getTipAmount == null)
                cb_getTipAmount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_D(n_GetTipAmount));
            return cb_getTipAmount;
        }

        /// <summary>
        /// Returns the override's double to Java by value, like n_GetProductAmount.
        /// </summary>
        static double n_GetTipAmount(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TipAmount;
        }

        /// <summary>
        /// Read as a primitive double through "()D". SetTipAmount takes a primitive, while the
        /// builder's TipAmount takes a java.lang.Double.
        /// </summary>
        public virtual unsafe double TipAmount
        {
            [Register("getTipAmount", "()D", "GetGetTipAmountHandler")]
            get { return _members.InstanceMethods.InvokeVirtualDoubleMethod("getTipAmount.()D", this, null); }
        }

        /// <summary>
        /// Static and not virtual, so the third Register argument is empty: there is no callback
        /// connector, because a managed subclass cannot override a static Java method.
        /// </summary>
        [Register("builder", "()Lpl/telbenex/smartsdk/Payment$Builder;", "")]
        public static unsafe Payment.b InvokeBuilder()
        {
            // StaticMethods resolves the method against the Payment class itself, so no instance
            // is passed. The null argument pointer matches the empty parameter list in "()".
            var __rm = _members.StaticMethods.InvokeObjectMethod("builder.()Lpl/telbenex/smartsdk/Payment$Builder;", null);
            // The Java result is a Payment$Builder, so it is wrapped as Payment.b.
            // TransferLocalRef hands the returned local reference to that wrapper.
            return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for this branding query.
        /// </summary>
        static Delegate cb_mastercardSonicBranding;

        static Delegate GetMastercardSonicBrandingHandler()
        {
            if (cb_mastercardSonicBranding == null)
                cb_mastercardSonicBranding = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_MastercardSonicBranding));
            return cb_mastercardSonicBranding;
        }

        /// <summary>
        /// Callback that lets Java reach a managed override of this branding query. It returns the
        /// override's bool directly.
        /// </summary>
        static bool n_MastercardSonicBranding(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MastercardSonicBranding();
        }

        /// <summary>
        /// Exposed as a method rather than a property, unlike the other flags. Its value is set
        /// through SetMastercardSonicBranding, or the builder method of the same name.
        /// </summary>
        [Register("mastercardSonicBranding", "()Z", "GetMastercardSonicBrandingHandler")]
        public virtual unsafe bool MastercardSonicBranding()
        {
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("mastercardSonicBranding.()Z", this, null);
        }

        /// <summary>
        /// Caches the callback delegate for setCurrency. Its delegate type takes one object
        /// reference and returns one.
        /// </summary>
        static Delegate cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;

        static Delegate GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler()
        {
            if (cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ == null)
                cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetCurrency_Lpl_telbenex_smartsdk_Currency_));
            return cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
        }

        /// <summary>
        /// Callback for a managed override of SetCurrency. The instance and the argument are both
        /// wrapped with DoNotTransfer, because Java still owns those references. The Payment
        /// returned by the override goes back to Java as a new local reference.
        /// </summary>
        static IntPtr n_SetCurrency_Lpl_telbenex_smartsdk_Currency_(IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var currency = global::Java.Lang.Object.GetObject<Currency>(native_currency, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetCurrency(currency));
        }

        /// <summary>
        /// Chaining setter: it passes currency to Java's setCurrency and wraps whatever Payment
        /// Java returns. The caller should use that return value rather than assume it is this.
        /// </summary>
        [Register("setCurrency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Payment;", "GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
        public virtual unsafe Payment SetCurrency(Currency currency)
        {
            try
            {
                // stackalloc puts the one-slot argument array on the stack. It only needs to live
                // for the JNI call below, which reads it before returning.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null currency is sent as IntPtr.Zero, which Java receives as null. Otherwise
                // the wrapper's existing handle is passed and no new reference is created.
                __args[0] = new JniArgumentValue(currency == null ? IntPtr.Zero : ((global::Java.Lang.Object)currency).Handle);
                // The signature takes one Currency and returns a Payment, so the object-returning
                // invoke is used.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setCurrency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Payment;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the currency wrapper reachable until the Java call has returned, so a
                // garbage collection during the call cannot release the handle Java is reading.
                // Being in finally, it runs on both normal return and exception.
                GC.KeepAlive(currency);
            }
        }

        /// <summary>
        /// Caches the callback delegate for setEReceiptReceiver.
        /// </summary>
        static Delegate cb_setEReceiptReceiver_Ljava_lang_String_;

        static Delegate GetSetEReceiptReceiver_Ljava_lang_String_Handler()
        {
            if (cb_setEReceiptReceiver_Ljava_lang_String_ == null)
                cb_setEReceiptReceiver_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetEReceiptReceiver_Ljava_lang_String_));
            return cb_setEReceiptReceiver_Ljava_lang_String_;
        }

        /// <summary>
        /// Turns the Java string argument into a .NET string with DoNotTransfer, leaving the
        /// reference to Java, before calling the managed override.
        /// </summary>
        static IntPtr n_SetEReceiptReceiver_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_eReceiptReceiver)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var eReceiptReceiver = JNIEnv.GetString(native_eReceiptReceiver, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetEReceiptReceiver(eReceiptReceiver));
        }

        /// <summary>
        /// Chaining setter for the e-receipt receiver. The .NET string must first become a Java
        /// string, which is why this setter has a try/finally with a delete.
        /// </summary>
        [Register("setEReceiptReceiver", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment;", "GetSetEReceiptReceiver_Ljava_lang_String_Handler")]
        public virtual unsafe Payment SetEReceiptReceiver(string eReceiptReceiver)
        {
            // Created before the try so that the finally always has a defined value to delete. A
            // null argument gives IntPtr.Zero, which Java receives as null.
            IntPtr native_eReceiptReceiver = JNIEnv.NewString(eReceiptReceiver);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_eReceiptReceiver);
                // The Java string is passed as the only argument. If the call throws, the finally
                // below still runs.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setEReceiptReceiver.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deleting the local reference only drops this code's handle. If Java stored the
                // string in a field, the stored object stays reachable, so the value set here is
                // not lost.
                JNIEnv.DeleteLocalRef(native_eReceiptReceiver);
            }
        }

        /// <summary>
        /// Caches the callback delegate for setFixedPinpad. Its delegate type takes a bool and
        /// returns an object reference.
        /// </summary>
        static Delegate cb_setFixedPinpad_Z;

        static Delegate GetSetFixedPinpad_ZHandler()
        {
            if (cb_setFixedPinpad_Z == null)
                cb_setFixedPinpad_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetFixedPinpad_Z));
            return cb_setFixedPinpad_Z;
        }

        /// <summary>
        /// Passes the JNI boolean straight to the managed override. A primitive argument needs no
        /// wrapping or ownership choice.
        /// </summary>
        static IntPtr n_SetFixedPinpad_Z(IntPtr jnienv, IntPtr native__this, bool fixedPinpad)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetFixedPinpad(fixedPinpad));
        }

        /// <summary>
        /// Chaining setter for the pinpad flag. It pairs with the FixedPinpad getter, which reads
        /// the value back from Java.
        /// </summary>
        [Register("setFixedPinpad", "(Z)Lpl/telbenex/smartsdk/Payment;", "GetSetFixedPinpad_ZHandler")]
        public virtual unsafe Payment SetFixedPinpad(bool fixedPinpad)
        {
            // A single slot holds the flag. Because a bool creates no reference, there is no
            // try/finally here, unlike the string and object setters.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // The bool is stored in the argument slot as a JNI boolean.
            __args[0] = new JniArgumentValue(fixedPinpad);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setFixedPinpad.(Z)Lpl/telbenex/smartsdk/Payment;", this, __args);
            // Wraps the Payment returned by Java's setFixedPinpad, taking over its local
            // reference.
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for setGiftCardTransaction.
        /// </summary>
        static Delegate cb_setGiftCardTransaction_Z;

        static Delegate GetSetGiftCardTransaction_ZHandler()
        {
            if (cb_setGiftCardTransaction_Z == null)
                cb_setGiftCardTransaction_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetGiftCardTransaction_Z));
            return cb_setGiftCardTransaction_Z;
        }

        /// <summary>
        /// Callback for a managed override of SetGiftCardTransaction. It returns the override's
        /// Payment as a new local reference.
        /// </summary>
        static IntPtr n_SetGiftCardTransaction_Z(IntPtr jnienv, IntPtr native__this, bool giftCardTransaction)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetGiftCardTransaction(giftCardTransaction));
        }

        /// <summary>
        /// Sets the flag that IsGiftCardTransaction reads. The key uses "set" plus the Java name,
        /// while the getter uses the "is" form.
        /// </summary>
        [Register("setGiftCardTransaction", "(Z)Lpl/telbenex/smartsdk/Payment;", "GetSetGiftCardTransaction_ZHandler")]
        public virtual unsafe Payment SetGiftCardTransaction(bool giftCardTransaction)
        {
            // One slot holds the boolean argument. Nothing needs releasing afterwards.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(giftCardTransaction);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setGiftCardTransaction.(Z)Lpl/telbenex/smartsdk/Payment;", this, __args);
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for the setter that pairs with the branding query above.
        /// </summary>
        static Delegate cb_setMastercardSonicBranding_Z;

        static Delegate GetSetMastercardSonicBranding_ZHandler()
        {
            if (cb_setMastercardSonicBranding_Z == null)
                cb_setMastercardSonicBranding_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetMastercardSonicBranding_Z));
            return cb_setMastercardSonicBranding_Z;
        }

        /// <summary>
        /// Callback for a managed override of this branding setter. It follows the same pattern as
        /// the other boolean setters.
        /// </summary>
        static IntPtr n_SetMastercardSonicBranding_Z(IntPtr jnienv, IntPtr native__this, bool mastercardSonicBranding)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetMastercardSonicBranding(mastercardSonicBranding));
        }

        /// <summary>
        /// Chaining setter for the branding flag. The value can be read back through the
        /// parameterless method MastercardSonicBranding().
        /// </summary>
        [Register("setMastercardSonicBranding", "(Z)Lpl/telbenex/smartsdk/Payment;", "GetSetMastercardSonicBranding_ZHandler")]
        public virtual unsafe Payment SetMastercardSonicBranding(bool mastercardSonicBranding)
        {
            // A single boolean argument slot. The "(Z)" in the signature matches it.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(mastercardSonicBranding);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setMastercardSonicBranding.(Z)Lpl/telbenex/smartsdk/Payment;", this, __args);
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for setMotoPassword.
        /// </summary>
        static Delegate cb_setMotoPassword_Ljava_lang_String_;

        static Delegate GetSetMotoPassword_Ljava_lang_String_Handler()
        {
            if (cb_setMotoPassword_Ljava_lang_String_ == null)
                cb_setMotoPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetMotoPassword_Ljava_lang_String_));
            return cb_setMotoPassword_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the incoming Java string with GetString and DoNotTransfer, then passes it to
        /// the managed override.
        /// </summary>
        static IntPtr n_SetMotoPassword_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_motoPassword)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var motoPassword = JNIEnv.GetString(native_motoPassword, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetMotoPassword(motoPassword));
        }

        /// <summary>
        /// Chaining setter for the password string. It follows the same create, call, delete
        /// pattern as SetEReceiptReceiver.
        /// </summary>
        [Register("setMotoPassword", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment;", "GetSetMotoPassword_Ljava_lang_String_Handler")]
        public virtual unsafe Payment SetMotoPassword(string motoPassword)
        {
            // A new Java string local reference is created before the try, so the finally can
            // always delete it. A null argument becomes IntPtr.Zero, which reaches Java as null.
            IntPtr native_motoPassword = JNIEnv.NewString(motoPassword);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_motoPassword);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setMotoPassword.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Releases this method's local reference whether the Java call succeeded or threw.
                JNIEnv.DeleteLocalRef(native_motoPassword);
            }
        }

        /// <summary>
        /// Caches the callback delegate for setMotoTransaction.
        /// </summary>
        static Delegate cb_setMotoTransaction_Z;

        static Delegate GetSetMotoTransaction_ZHandler()
        {
            if (cb_setMotoTransaction_Z == null)
                cb_setMotoTransaction_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetMotoTransaction_Z));
            return cb_setMotoTransaction_Z;
        }

        /// <summary>
        /// Callback that lets Java reach a managed override of SetMotoTransaction.
        /// </summary>
        static IntPtr n_SetMotoTransaction_Z(IntPtr jnienv, IntPtr native__this, bool motoTransaction)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetMotoTransaction(motoTransaction));
        }

        /// <summary>
        /// Sets the flag that IsMotoTransaction reads back. It is separate from SetMotoPassword,
        /// and this code does not tie the two together.
        /// </summary>
        [Register("setMotoTransaction", "(Z)Lpl/telbenex/smartsdk/Payment;", "GetSetMotoTransaction_ZHandler")]
        public virtual unsafe Payment SetMotoTransaction(bool motoTransaction)
        {
            // The boolean needs one argument slot and no cleanup.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(motoTransaction);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setMotoTransaction.(Z)Lpl/telbenex/smartsdk/Payment;", this, __args);
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for setOperatorCode.
        /// </summary>
        static Delegate cb_setOperatorCode_Ljava_lang_String_;

        static Delegate GetSetOperatorCode_Ljava_lang_String_Handler()
        {
            if (cb_setOperatorCode_Ljava_lang_String_ == null)
                cb_setOperatorCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_SetOperatorCode_Ljava_lang_String_));
            return cb_setOperatorCode_Ljava_lang_String_;
        }

        /// <summary>
        /// Gives the managed override a .NET copy of the Java string argument, leaving the
        /// reference owned by Java.
        /// </summary>
        static IntPtr n_SetOperatorCode_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_operatorCode)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var operatorCode = JNIEnv.GetString(native_operatorCode, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetOperatorCode(operatorCode));
        }

        /// <summary>
        /// Chaining setter for the operator code. The value can be read back through the
        /// OperatorCode property.
        /// </summary>
        [Register("setOperatorCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment;", "GetSetOperatorCode_Ljava_lang_String_Handler")]
        public virtual unsafe Payment SetOperatorCode(string operatorCode)
        {
            // The Java string exists only for this call. It is released in the finally below.
            IntPtr native_operatorCode = JNIEnv.NewString(operatorCode);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_operatorCode);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setOperatorCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs on every path, so repeated calls do not pile up local references in the
                // current JNI frame.
                JNIEnv.DeleteLocalRef(native_operatorCode);
            }
        }

        /// <summary>
        /// Caches the callback delegate for setProductAmount. Its delegate type takes a double.
        /// </summary>
        static Delegate cb_setProductAmount_D;

        static Delegate GetSetProductAmount_DHandler()
        {
            if (cb_setProductAmount_D == null)
                cb_setProductAmount_D = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPD_L(n_SetProductAmount_D));
            return cb_setProductAmount_D;
        }

        /// <summary>
        /// Passes the JNI double straight to the managed override; primitives need no conversion.
        /// </summary>
        static IntPtr n_SetProductAmount_D(IntPtr jnienv, IntPtr native__this, double productAmount)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetProductAmount(productAmount));
        }

        /// <summary>
        /// Takes a primitive double, matching "(D)", so there is no null case here. The builder's
        /// productAmount, by contrast, takes a java.lang.Double object.
        /// </summary>
        [Register("setProductAmount", "(D)Lpl/telbenex/smartsdk/Payment;", "GetSetProductAmount_DHandler")]
        public virtual unsafe Payment SetProductAmount(double productAmount)
        {
            // For example, SetProductAmount(12.5) puts 12.5 into the single slot and calls
            // setProductAmount(D) with it. No reference is created, so nothing is released
            // afterwards.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(productAmount);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setProductAmount.(D)Lpl/telbenex/smartsdk/Payment;", this, __args);
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for setReference. Its delegate type takes an object
        /// reference and an int.
        /// </summary>
        static Delegate cb_setReference_Ljava_lang_String_I;

        static Delegate GetSetReference_Ljava_lang_String_IHandler()
        {
            if (cb_setReference_Ljava_lang_String_I == null)
                cb_setReference_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLI_L(n_SetReference_Ljava_lang_String_I));
            return cb_setReference_Ljava_lang_String_I;
        }

        /// <summary>
        /// Java passes the string reference and the int as separate arguments. Only the string
        /// needs converting, with GetString and DoNotTransfer; the int is handed to the override as
        /// it is.
        /// </summary>
        static IntPtr n_SetReference_Ljava_lang_String_I(IntPtr jnienv, IntPtr native__this, IntPtr native_referenceNumber, int referenceType)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var referenceNumber = JNIEnv.GetString(native_referenceNumber, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetReference(referenceNumber, referenceType));
        }

        /// <summary>
        /// Sets the reference number and its type in one call. They can only be read back
        /// separately, through ReferenceNumber and ReferenceType.
        /// </summary>
        [Register("setReference", "(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Payment;", "GetSetReference_Ljava_lang_String_IHandler")]
        public virtual unsafe Payment SetReference(string referenceNumber, int referenceType)
        {
            // Only the string argument needs a Java object, so it is the one value deleted in the
            // finally.
            IntPtr native_referenceNumber = JNIEnv.NewString(referenceNumber);
            try
            {
                // Two slots, filled in the order of the Java signature, String then int. For
                // example, SetReference("R1", 3) fills slot 0 with a local reference to a Java
                // "R1" and slot 1 with 3.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_referenceNumber);
                __args[1] = new JniArgumentValue(referenceType);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setReference.(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Payment;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deletes the string's local reference. The int slot holds a plain value, so there
                // is nothing to release for it.
                JNIEnv.DeleteLocalRef(native_referenceNumber);
            }
        }

        /// <summary>
        /// Caches the callback delegate for setTipAmount.
        /// </summary>
        static Delegate cb_setTipAmount_D;

        static Delegate GetSetTipAmount_DHandler()
        {
            if (cb_setTipAmount_D == null)
                cb_setTipAmount_D = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPD_L(n_SetTipAmount_D));
            return cb_setTipAmount_D;
        }

        /// <summary>
        /// Returns the managed override's Payment to Java as a new local reference.
        /// </summary>
        static IntPtr n_SetTipAmount_D(IntPtr jnienv, IntPtr native__this, double tipAmount)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetTipAmount(tipAmount));
        }

        /// <summary>
        /// Takes a primitive double through "(D)". The value is read back through the TipAmount
        /// property.
        /// </summary>
        [Register("setTipAmount", "(D)Lpl/telbenex/smartsdk/Payment;", "GetSetTipAmount_DHandler")]
        public virtual unsafe Payment SetTipAmount(double tipAmount)
        {
            // One slot holds the double. There is no try/finally, because no reference is created.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(tipAmount);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setTipAmount.(D)Lpl/telbenex/smartsdk/Payment;", this, __args);
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for setTippingModeEnabled.
        /// </summary>
        static Delegate cb_setTippingModeEnabled_Z;

        static Delegate GetSetTippingModeEnabled_ZHandler()
        {
            if (cb_setTippingModeEnabled_Z == null)
                cb_setTippingModeEnabled_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetTippingModeEnabled_Z));
            return cb_setTippingModeEnabled_Z;
        }

        /// <summary>
        /// Callback that lets Java reach a managed override of SetTippingModeEnabled.
        /// </summary>
        static IntPtr n_SetTippingModeEnabled_Z(IntPtr jnienv, IntPtr native__this, bool tippingModeEnabled)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetTippingModeEnabled(tippingModeEnabled));
        }

        /// <summary>
        /// Sets the flag that IsTippingModeEnabled reports, and returns the Payment Java hands
        /// back.
        /// </summary>
        [Register("setTippingModeEnabled", "(Z)Lpl/telbenex/smartsdk/Payment;", "GetSetTippingModeEnabled_ZHandler")]
        public virtual unsafe Payment SetTippingModeEnabled(bool tippingModeEnabled)
        {
            // A single boolean slot, matching "(Z)".
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(tippingModeEnabled);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setTippingModeEnabled.(Z)Lpl/telbenex/smartsdk/Payment;", this, __args);
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for the second branding setter.
        /// </summary>
        static Delegate cb_setVisaSensoryBranding_Z;

        static Delegate GetSetVisaSensoryBranding_ZHandler()
        {
            if (cb_setVisaSensoryBranding_Z == null)
                cb_setVisaSensoryBranding_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_SetVisaSensoryBranding_Z));
            return cb_setVisaSensoryBranding_Z;
        }

        /// <summary>
        /// Callback for a managed override of this branding setter. It returns the override's
        /// result to Java.
        /// </summary>
        static IntPtr n_SetVisaSensoryBranding_Z(IntPtr jnienv, IntPtr native__this, bool visaSensoryBranding)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetVisaSensoryBranding(visaSensoryBranding));
        }

        /// <summary>
        /// Chaining setter for the second branding flag. It is read back through the parameterless
        /// VisaSensoryBranding().
        /// </summary>
        [Register("setVisaSensoryBranding", "(Z)Lpl/telbenex/smartsdk/Payment;", "GetSetVisaSensoryBranding_ZHandler")]
        public virtual unsafe Payment SetVisaSensoryBranding(bool visaSensoryBranding)
        {
            // One boolean slot and no cleanup, like the other flag setters.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(visaSensoryBranding);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("setVisaSensoryBranding.(Z)Lpl/telbenex/smartsdk/Payment;", this, __args);
            return global::Java.Lang.Object.GetObject<Payment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the callback delegate for the second branding query.
        /// </summary>
        static Delegate cb_visaSensoryBranding;

        static Delegate GetVisaSensoryBrandingHandler()
        {
            if (cb_visaSensoryBranding == null)
                cb_visaSensoryBranding = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_VisaSensoryBranding));
            return cb_visaSensoryBranding;
        }

        /// <summary>
        /// Returns the override's bool to Java directly.
        /// </summary>
        static bool n_VisaSensoryBranding(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Payment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.VisaSensoryBranding();
        }

        /// <summary>
        /// Reads the flag that SetVisaSensoryBranding sets. It is exposed as a method, like its
        /// counterpart MastercardSonicBranding().
        /// </summary>
        [Register("visaSensoryBranding", "()Z", "GetVisaSensoryBrandingHandler")]
        public virtual unsafe bool VisaSensoryBranding()
        {
            // "()Z": no arguments and a boolean result, returned as a primitive.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("visaSensoryBranding.()Z", this, null);
        }
    }
}
