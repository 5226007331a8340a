/*
 * Wraps the Java class Payment$Builder as the nested type Payment.b, a chaining builder whose
 * setters each pass one value to the matching Java builder method. A Payment.b comes either from
 * Payment.InvokeBuilder or from the public constructor, which creates a new Java builder directly.
 * As in Payment, each virtual setter has a cached delegate and a static n_ callback, so Java calls
 * on a managed subclass reach its override. The two amounts are passed as java.lang.Double objects
 * rather than primitives, so they can be sent as Java null.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
    public partial class Payment
    {
        /// <summary>
        /// Registered to the Java class pl/telbenex/smartsdk/Payment$Builder and derived from
        /// Base.BaseBuilder. Every setter returns the Java builder it received, wrapped again.
        /// </summary>
        [Register("pl/telbenex/smartsdk/Payment$Builder", DoNotGenerateAcw = true)]
        public class b : global::PL.Telbenex.Smartsdk.Base.BaseBuilder
        {
            /// <summary>
            /// This lookup table belongs to Payment$Builder. Inside b it hides Payment's _members
            /// of the same name, so every member below resolves its methods against the builder
            /// class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("pl/telbenex/smartsdk/Payment$Builder", typeof(Payment.b));

            /// <summary>
            /// Returns the builder's class handle, not Payment's, because it reads this class's own
            /// _members.
            /// </summary>
            internal new static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                // Points member lookups for a b instance at the builder's table rather than
                // BaseBuilder's.
                get {  return _members;}
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                // The Java class at this level of the hierarchy, taken from the same _members as
                // class_ref.
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType
            {
                // Stays typeof(Payment.b) even for a subclass instance, pairing with
                // ThresholdClass above.
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used by the runtime to wrap an existing Java builder, such as the one returned from
            /// Payment.InvokeBuilder. transfer states who owns the incoming reference.
            /// </summary>
            protected b(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            /// <summary>
            /// Creates a new Java builder from .NET. The base call passes IntPtr.Zero, so the
            /// wrapper starts without a Java object and the steps below attach one.
            /// </summary>
            [Register(".ctor", "()V", "")]
            public unsafe b() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // If a handle is already set, this wrapper already has its Java object, and the
                // early return keeps a second one from being created.
                if (Handle != IntPtr.Zero)
                    return;

                // Passing GetType() lets a managed subclass of b be created as its own Java type
                // rather than plain Payment$Builder. The result is a local reference.
                var __o = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
                // Binds the new Java object to this wrapper. TransferLocalRef lets the wrapper
                // take over the local reference, leaving it nothing else to release.
                SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
                // Finishes construction with the same "()V" signature. It runs after SetHandle, so
                // the Java object is already tied to this wrapper when it runs.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Caches the callback delegate for the builder's currency method.
            /// </summary>
            static Delegate cb_currency_Lpl_telbenex_smartsdk_Currency_;

            static Delegate GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler()
            {
                if (cb_currency_Lpl_telbenex_smartsdk_Currency_ == null)
                    cb_currency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_Currency_Lpl_telbenex_smartsdk_Currency_));
                return cb_currency_Lpl_telbenex_smartsdk_Currency_;
            }

            /// <summary>
            /// Callback for a managed override of Currency(Currency). The instance and the argument
            /// are wrapped with DoNotTransfer, because Java owns both references.
            /// </summary>
            static IntPtr n_Currency_Lpl_telbenex_smartsdk_Currency_(IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var currency = global::Java.Lang.Object.GetObject<Currency>(native_currency, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Currency(currency));
            }

            /// <summary>
            /// The Java method is named currency, with no "set" prefix, and returns the builder.
            /// The key must use that exact name and return type.
            /// </summary>
            [Register("currency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Payment$Builder;", "GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
            public virtual unsafe Payment.b Currency(Currency currency)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null currency is sent as IntPtr.Zero, which reaches Java as null.
                    // Otherwise the existing wrapper's handle is passed as it is.
                    __args[0] = new JniArgumentValue(currency == null ? IntPtr.Zero : ((global::Java.Lang.Object)currency).Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("currency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                    // The builder Java returns is wrapped again as Payment.b, so the calls can be
                    // chained.
                    return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Keeps the currency wrapper alive until Java has returned, even if the call
                    // throws.
                    GC.KeepAlive(currency);
                }
            }

            /// <summary>
            /// Caches the callback delegate for the builder's eReceiptReceiver method.
            /// </summary>
            static Delegate cb_eReceiptReceiver_Ljava_lang_String_;

            static Delegate GetEReceiptReceiver_Ljava_lang_String_Handler()
            {
                if (cb_eReceiptReceiver_Ljava_lang_String_ == null)
                    cb_eReceiptReceiver_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_EReceiptReceiver_Ljava_lang_String_));
                return cb_eReceiptReceiver_Ljava_lang_String_;
            }

            /// <summary>
            /// Gives the managed override a .NET copy of the Java string argument, leaving the
            /// reference owned by Java.
            /// </summary>
            static IntPtr n_EReceiptReceiver_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_eReceiptReceiver)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var eReceiptReceiver = JNIEnv.GetString(native_eReceiptReceiver, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.EReceiptReceiver(eReceiptReceiver));
            }

            /// <summary>
            /// Builder form of Payment.SetEReceiptReceiver. It takes the same string, but returns
            /// the builder instead of the Payment.
            /// </summary>
            [Register("eReceiptReceiver", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment$Builder;", "GetEReceiptReceiver_Ljava_lang_String_Handler")]
            public virtual unsafe Payment.b EReceiptReceiver(string eReceiptReceiver)
            {
                // Created before the try so the finally always has a defined value to delete. A
                // null string becomes IntPtr.Zero.
                IntPtr native_eReceiptReceiver = JNIEnv.NewString(eReceiptReceiver);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_eReceiptReceiver);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("eReceiptReceiver.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releases this method's local reference to the temporary Java string on every
                    // path.
                    JNIEnv.DeleteLocalRef(native_eReceiptReceiver);
                }
            }

            /// <summary>
            /// Caches the callback delegate for the builder's fixedPinpad method.
            /// </summary>
            static Delegate cb_fixedPinpad_Z;

            static Delegate GetFixedPinpad_ZHandler()
            {
                if (cb_fixedPinpad_Z == null)
                    cb_fixedPinpad_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_FixedPinpad_Z));
                return cb_fixedPinpad_Z;
            }

            /// <summary>
            /// Passes the boolean straight to the managed override and returns its builder to Java
            /// as a new local reference.
            /// </summary>
            static IntPtr n_FixedPinpad_Z(IntPtr jnienv, IntPtr native__this, bool fixedPinpad)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.FixedPinpad(fixedPinpad));
            }

            /// <summary>
            /// Chaining builder setter for the pinpad flag. A bool needs no reference, so there is
            /// no try/finally.
            /// </summary>
            [Register("fixedPinpad", "(Z)Lpl/telbenex/smartsdk/Payment$Builder;", "GetFixedPinpad_ZHandler")]
            public virtual unsafe Payment.b FixedPinpad(bool fixedPinpad)
            {
                // One slot, matching "(Z)". The stack array only needs to live for the call below.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(fixedPinpad);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("fixedPinpad.(Z)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Caches the callback delegate for the builder's giftCardTransaction method.
            /// </summary>
            static Delegate cb_giftCardTransaction_Z;

            static Delegate GetGiftCardTransaction_ZHandler()
            {
                if (cb_giftCardTransaction_Z == null)
                    cb_giftCardTransaction_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_GiftCardTransaction_Z));
                return cb_giftCardTransaction_Z;
            }

            /// <summary>
            /// Callback that lets Java reach a managed override of GiftCardTransaction.
            /// </summary>
            static IntPtr n_GiftCardTransaction_Z(IntPtr jnienv, IntPtr native__this, bool giftCardTransaction)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.GiftCardTransaction(giftCardTransaction));
            }

            /// <summary>
            /// Builder counterpart of Payment.SetGiftCardTransaction. The Java name has no "set"
            /// prefix.
            /// </summary>
            [Register("giftCardTransaction", "(Z)Lpl/telbenex/smartsdk/Payment$Builder;", "GetGiftCardTransaction_ZHandler")]
            public virtual unsafe Payment.b GiftCardTransaction(bool giftCardTransaction)
            {
                // A single boolean argument, with nothing to release afterwards.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(giftCardTransaction);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("giftCardTransaction.(Z)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Caches the callback delegate for the builder's branding setter.
            /// </summary>
            static Delegate cb_mastercardSonicBranding_Z;

            static Delegate GetMastercardSonicBranding_ZHandler()
            {
                if (cb_mastercardSonicBranding_Z == null)
                    cb_mastercardSonicBranding_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_MastercardSonicBranding_Z));
                return cb_mastercardSonicBranding_Z;
            }

            /// <summary>
            /// Callback for a managed override of this branding setter on the builder.
            /// </summary>
            static IntPtr n_MastercardSonicBranding_Z(IntPtr jnienv, IntPtr native__this, bool mastercardSonicBranding)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.MastercardSonicBranding(mastercardSonicBranding));
            }

            /// <summary>
            /// Takes a bool and returns the builder. The Payment class has both a query and a
            /// setter for this flag, while the builder has only this setter.
            /// </summary>
            [Register("mastercardSonicBranding", "(Z)Lpl/telbenex/smartsdk/Payment$Builder;", "GetMastercardSonicBranding_ZHandler")]
            public virtual unsafe Payment.b MastercardSonicBranding(bool mastercardSonicBranding)
            {
                // One boolean slot.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(mastercardSonicBranding);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("mastercardSonicBranding.(Z)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Caches the callback delegate for the builder's motoPassword method.
            /// </summary>
            static Delegate cb_motoPassword_Ljava_lang_String_;

            static Delegate GetMotoPassword_Ljava_lang_String_Handler()
            {
                if (cb_motoPassword_Ljava_lang_String_ == null)
                    cb_motoPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_MotoPassword_Ljava_lang_String_));
                return cb_motoPassword_Ljava_lang_String_;
            }

            /// <summary>
            /// Converts the Java string argument to .NET with DoNotTransfer and calls the managed
            /// override.
            /// </summary>
            static IntPtr n_MotoPassword_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_motoPassword)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var motoPassword = JNIEnv.GetString(native_motoPassword, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.MotoPassword(motoPassword));
            }

            /// <summary>
            /// Builder counterpart of Payment.SetMotoPassword, using the same create, call, delete
            /// pattern for the Java string.
            /// </summary>
            [Register("motoPassword", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment$Builder;", "GetMotoPassword_Ljava_lang_String_Handler")]
            public virtual unsafe Payment.b MotoPassword(string motoPassword)
            {
                // A local reference to a new Java string, or IntPtr.Zero for a null argument.
                IntPtr native_motoPassword = JNIEnv.NewString(motoPassword);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_motoPassword);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("motoPassword.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deleted in finally, so an exception from Java does not leave the reference
                    // behind.
                    JNIEnv.DeleteLocalRef(native_motoPassword);
                }
            }

            /// <summary>
            /// Caches the callback delegate for the builder's motoTransaction method.
            /// </summary>
            static Delegate cb_motoTransaction_Z;

            static Delegate GetMotoTransaction_ZHandler()
            {
                if (cb_motoTransaction_Z == null)
                    cb_motoTransaction_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_MotoTransaction_Z));
                return cb_motoTransaction_Z;
            }

            /// <summary>
            /// Passes the boolean to the managed override and returns the builder it gives back.
            /// </summary>
            static IntPtr n_MotoTransaction_Z(IntPtr jnienv, IntPtr native__this, bool motoTransaction)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.MotoTransaction(motoTransaction));
            }

            /// <summary>
            /// Chaining builder setter for the flag that Payment.IsMotoTransaction reads.
            /// </summary>
            [Register("motoTransaction", "(Z)Lpl/telbenex/smartsdk/Payment$Builder;", "GetMotoTransaction_ZHandler")]
            public virtual unsafe Payment.b MotoTransaction(bool motoTransaction)
            {
                // One boolean slot and no cleanup.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(motoTransaction);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("motoTransaction.(Z)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Caches the callback delegate for the builder's operatorCode method.
            /// </summary>
            static Delegate cb_operatorCode_Ljava_lang_String_;

            static Delegate GetOperatorCode_Ljava_lang_String_Handler()
            {
                if (cb_operatorCode_Ljava_lang_String_ == null)
                    cb_operatorCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_OperatorCode_Ljava_lang_String_));
                return cb_operatorCode_Ljava_lang_String_;
            }

            /// <summary>
            /// Callback for a managed override of OperatorCode(string). The string is copied, and
            /// Java keeps ownership of the reference.
            /// </summary>
            static IntPtr n_OperatorCode_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_operatorCode)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var operatorCode = JNIEnv.GetString(native_operatorCode, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.OperatorCode(operatorCode));
            }

            /// <summary>
            /// Builder counterpart of Payment.SetOperatorCode.
            /// </summary>
            [Register("operatorCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment$Builder;", "GetOperatorCode_Ljava_lang_String_Handler")]
            public virtual unsafe Payment.b OperatorCode(string operatorCode)
            {
                // The temporary Java string for this call. It is deleted in the finally below.
                IntPtr native_operatorCode = JNIEnv.NewString(operatorCode);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_operatorCode);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("operatorCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releases this method's local reference on every path.
                    JNIEnv.DeleteLocalRef(native_operatorCode);
                }
            }

            /// <summary>
            /// Caches the callback delegate for productAmount. Its delegate type takes an object
            /// reference, because the parameter is java.lang.Double, not a primitive.
            /// </summary>
            static Delegate cb_productAmount_Ljava_lang_Double_;

            static Delegate GetProductAmount_Ljava_lang_Double_Handler()
            {
                if (cb_productAmount_Ljava_lang_Double_ == null)
                    cb_productAmount_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_ProductAmount_Ljava_lang_Double_));
                return cb_productAmount_Ljava_lang_Double_;
            }

            /// <summary>
            /// The amount arrives as a reference to a Java Double object. It is handed to the
            /// override as a Java.Lang.Double wrapper.
            /// </summary>
            static IntPtr n_ProductAmount_Ljava_lang_Double_(IntPtr jnienv, IntPtr native__this, IntPtr native_productAmount)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wrapped with DoNotTransfer, because Java owns the reference. A null reference
                // gives a null Double.
                var productAmount = global::Java.Lang.Object.GetObject<global::Java.Lang.Double>(native_productAmount, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.ProductAmount(productAmount));
            }

            /// <summary>
            /// Takes a boxed java.lang.Double, so a caller holding a plain value must wrap it
            /// first, for example new Java.Lang.Double(12.5). Null is allowed here and is sent as
            /// Java null, unlike Payment.SetProductAmount, whose "(D)" parameter is a primitive.
            /// </summary>
            [Register("productAmount", "(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Payment$Builder;", "GetProductAmount_Ljava_lang_Double_Handler")]
            public virtual unsafe Payment.b ProductAmount(global::Java.Lang.Double productAmount)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null amount becomes IntPtr.Zero. Otherwise the Double wrapper's existing
                    // handle is passed, with no new reference.
                    __args[0] = new JniArgumentValue(productAmount == null ? IntPtr.Zero : ((global::Java.Lang.Object)productAmount).Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("productAmount.(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Keeps the Double wrapper reachable until the Java call is done, so its
                    // handle stays valid while Java reads it.
                    GC.KeepAlive(productAmount);
                }
            }

            /// <summary>
            /// Caches the callback delegate for the builder's reference method.
            /// </summary>
            static Delegate cb_reference_Ljava_lang_String_I;

            static Delegate GetReference_Ljava_lang_String_IHandler()
            {
                if (cb_reference_Ljava_lang_String_I == null)
                    cb_reference_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLI_L(n_Reference_Ljava_lang_String_I));
                return cb_reference_Ljava_lang_String_I;
            }

            /// <summary>
            /// Only the string argument is converted; the int reaches the managed override as it
            /// is.
            /// </summary>
            static IntPtr n_Reference_Ljava_lang_String_I(IntPtr jnienv, IntPtr native__this, IntPtr native_referenceNumber, int referenceType)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var referenceNumber = JNIEnv.GetString(native_referenceNumber, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Reference(referenceNumber, referenceType));
            }

            /// <summary>
            /// Builder counterpart of Payment.SetReference, setting the number and its type
            /// together.
            /// </summary>
            [Register("reference", "(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Payment$Builder;", "GetReference_Ljava_lang_String_IHandler")]
            public virtual unsafe Payment.b Reference(string referenceNumber, int referenceType)
            {
                // Only the string needs a Java object, so it is the one value deleted in the
                // finally.
                IntPtr native_referenceNumber = JNIEnv.NewString(referenceNumber);
                try
                {
                    // Slots follow the signature order, String then int. For example,
                    // Reference("R1", 3) fills slot 0 with a Java "R1" and slot 1 with 3.
                    JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                    __args[0] = new JniArgumentValue(native_referenceNumber);
                    __args[1] = new JniArgumentValue(referenceType);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("reference.(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deletes the string's local reference. The int slot holds a plain value and
                    // needs nothing.
                    JNIEnv.DeleteLocalRef(native_referenceNumber);
                }
            }

            /// <summary>
            /// Caches the callback delegate for tipAmount. It takes an object reference because the
            /// parameter is java.lang.Double.
            /// </summary>
            static Delegate cb_tipAmount_Ljava_lang_Double_;

            static Delegate GetTipAmount_Ljava_lang_Double_Handler()
            {
                if (cb_tipAmount_Ljava_lang_Double_ == null)
                    cb_tipAmount_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_TipAmount_Ljava_lang_Double_));
                return cb_tipAmount_Ljava_lang_Double_;
            }

            /// <summary>
            /// Wraps the incoming Double reference without taking ownership and passes it to the
            /// managed override.
            /// </summary>
            static IntPtr n_TipAmount_Ljava_lang_Double_(IntPtr jnienv, IntPtr native__this, IntPtr native_tipAmount)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var tipAmount = global::Java.Lang.Object.GetObject<global::Java.Lang.Double>(native_tipAmount, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.TipAmount(tipAmount));
            }

            /// <summary>
            /// Like ProductAmount, it takes a boxed Double, which may be null. Payment.SetTipAmount
            /// takes a primitive double instead.
            /// </summary>
            [Register("tipAmount", "(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Payment$Builder;", "GetTipAmount_Ljava_lang_Double_Handler")]
            public virtual unsafe Payment.b TipAmount(global::Java.Lang.Double tipAmount)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // Null becomes IntPtr.Zero, which reaches Java as null. Otherwise the
                    // wrapper's handle is passed as it is.
                    __args[0] = new JniArgumentValue(tipAmount == null ? IntPtr.Zero : ((global::Java.Lang.Object)tipAmount).Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("tipAmount.(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Keeps the Double wrapper alive for the whole Java call.
                    GC.KeepAlive(tipAmount);
                }
            }

            /// <summary>
            /// Caches the callback delegate for the builder's tippingModeEnabled method.
            /// </summary>
            static Delegate cb_tippingModeEnabled_Z;

            static Delegate GetTippingModeEnabled_ZHandler()
            {
                if (cb_tippingModeEnabled_Z == null)
                    cb_tippingModeEnabled_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_TippingModeEnabled_Z));
                return cb_tippingModeEnabled_Z;
            }

            /// <summary>
            /// Callback that lets Java reach a managed override of TippingModeEnabled.
            /// </summary>
            static IntPtr n_TippingModeEnabled_Z(IntPtr jnienv, IntPtr native__this, bool tippingModeEnabled)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.TippingModeEnabled(tippingModeEnabled));
            }

            /// <summary>
            /// Chaining builder setter for the flag that Payment.IsTippingModeEnabled reads.
            /// </summary>
            [Register("tippingModeEnabled", "(Z)Lpl/telbenex/smartsdk/Payment$Builder;", "GetTippingModeEnabled_ZHandler")]
            public virtual unsafe Payment.b TippingModeEnabled(bool tippingModeEnabled)
            {
                // One boolean slot, matching "(Z)".
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(tippingModeEnabled);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("tippingModeEnabled.(Z)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Caches the callback delegate for the builder's second branding setter.
            /// </summary>
            static Delegate cb_visaSensoryBranding_Z;

            static Delegate GetVisaSensoryBranding_ZHandler()
            {
                if (cb_visaSensoryBranding_Z == null)
                    cb_visaSensoryBranding_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_L(n_VisaSensoryBranding_Z));
                return cb_visaSensoryBranding_Z;
            }

            /// <summary>
            /// Passes the boolean to the managed override and returns its builder as a new local
            /// reference.
            /// </summary>
            static IntPtr n_VisaSensoryBranding_Z(IntPtr jnienv, IntPtr native__this, bool visaSensoryBranding)
            {
                var __this = global::Java.Lang.Object.GetObject<Payment.b>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.VisaSensoryBranding(visaSensoryBranding));
            }

            /// <summary>
            /// Builder counterpart of Payment.SetVisaSensoryBranding. The Java name has no "set"
            /// prefix.
            /// </summary>
            [Register("visaSensoryBranding", "(Z)Lpl/telbenex/smartsdk/Payment$Builder;", "GetVisaSensoryBranding_ZHandler")]
            public virtual unsafe Payment.b VisaSensoryBranding(bool visaSensoryBranding)
            {
                // A single boolean slot. No reference is created, so nothing is released after the
                // call.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(visaSensoryBranding);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("visaSensoryBranding.(Z)Lpl/telbenex/smartsdk/Payment$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<Payment.b>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
