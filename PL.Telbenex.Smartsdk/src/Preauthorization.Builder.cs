/*
 * Gives .NET code access to the Java Preauthorization$Builder class, so preauthorization fields
 * can be set through chained calls that each run on the Java builder object. Each setter packs its
 * arguments into JNI argument slots and calls the Java method named by its __id key through the
 * shared _members table. It then wraps the Java builder that comes back. String arguments become
 * Java strings that are deleted in a finally block, and object arguments are kept alive until the
 * call returns. Each setter also has a lazily cached delegate and a static n_ callback, which Java
 * reaches through the handler name in the Register attribute when a managed subclass overrides
 * that setter.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
    public partial class Preauthorization
    {
        /// <summary>
        /// <para> A builder for the <c> Preauthorization </c> object.</para>
        /// </summary>
        /// <java-name>
        /// pl/telbenex/smartsdk/Preauthorization$Builder
        /// </java-name>
        [global::Android.Runtime.Register ("pl/telbenex/smartsdk/Preauthorization$Builder", DoNotGenerateAcw=true)]
        public class Builder : global::PL.Telbenex.Smartsdk.Base.BaseBuilder
        {
            /// <summary>
            /// Holds the method lookups for this builder, keyed by the Java class name given here.
            /// Every setter's __id is resolved against this table, so a class name that differs
            /// from the Java one makes every call fail.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Preauthorization$Builder", typeof (Builder));

            /// <summary>
            /// Hides the base builder's class_ref with the handle of this nested Java class, so
            /// asking this type for its class gives Preauthorization$Builder rather than the parent
            /// builder class.
            /// </summary>
            internal new static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Lets the base Java object code find this type's member table when it makes calls for
            /// an instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

            /// <summary>
            /// Reports the Java class handle for this wrapper to the base class; it is the same
            /// value that class_ref returns.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Is the managed type that was passed to _members, which is Builder itself, even when
            /// the instance is a managed subclass.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps a Java builder that already exists; transfer says whether this wrapper takes
            /// over the given reference or only borrows it. GetObject uses this path when it meets
            /// a Java builder that has no managed wrapper yet.
            /// </summary>
            protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            // Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/constructor[@name='Preauthorization.Builder' and count(parameter)=0]"
            [Register (".ctor", "()V", "")]
            public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A non-zero handle here means the Java object already exists and this managed
                // peer is being attached to it, so creating a second Java object is skipped.
                if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                    return;

                const string __id = "()V";
                // Starts the call to the no-argument Java constructor. Passing the runtime type
                // lets a managed subclass be created as its own Java peer rather than as the plain
                // builder.
                var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
                // Binds the new Java object to this wrapper and takes over the local reference
                // from the previous step. It has to come before FinishCreateInstance, which acts
                // on this wrapper's handle.
                SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            }

            /// <summary>
            /// Cached delegate for the Java-to-managed currency callback. It stays null until the
            /// runtime first asks for the handler named in Currency's Register attribute.
            /// </summary>
            static Delegate? cb_currency_Lpl_telbenex_smartsdk_Currency_;
#pragma warning disable 0169
            /// <summary>
            /// Builds the delegate once and returns the same instance on later calls.
            /// JNINativeWrapper.CreateDelegate wraps n_Currency so that an exception thrown by
            /// managed code is handled at the JNI boundary instead of running loose into Java.
            /// </summary>
            static Delegate GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler ()
            {
                if (cb_currency_Lpl_telbenex_smartsdk_Currency_ == null)
                    cb_currency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Currency_Lpl_telbenex_smartsdk_Currency_);
                return cb_currency_Lpl_telbenex_smartsdk_Currency_;
            }

            /// <summary>
            /// Runs when Java calls currency on an object whose managed class overrides Currency.
            /// Both handles are wrapped with DoNotTransfer because JNI lends them only for this
            /// call. The override's result is then returned to Java as a new local reference, which
            /// is zero when the result is null.
            /// </summary>
            static IntPtr n_Currency_Lpl_telbenex_smartsdk_Currency_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
            {
                global::PL.Telbenex.Smartsdk.Preauthorization.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // A Java null currency arrives as a zero handle and becomes a null argument to the
                // override.
                global::PL.Telbenex.Smartsdk.Currency? currency = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (native_currency, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.Currency (currency));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/method[@name='currency' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Currency']]"
            [Register ("currency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Preauthorization$Builder;", "GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
            public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? Currency (global::PL.Telbenex.Smartsdk.Currency? currency)
            {
                // The Java method name and its JNI signature, joined by a dot. _members resolves
                // and caches the Java method from this key, so it must match the Java declaration
                // exactly.
                const string __id = "currency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Preauthorization$Builder;";
                try {
                     global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    // A null currency is sent as a JNI null. Otherwise the wrapper's handle is
                    // passed, and that handle stays valid only while the wrapper is alive.
                    __args [0] = new global::Java.Interop.JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
                    // Calls the Java currency method on this builder. If the instance is a managed
                    // subclass, the call goes non-virtually to this class's Java method, so an
                    // override that calls base does not loop back into itself.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    // Takes over the returned local reference and gives back the managed wrapper
                    // for that Java builder, or null if Java returned null. An existing wrapper
                    // for the same Java object is reused rather than duplicated.
                    return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the currency wrapper, and with it the handle passed above, from being
                    // collected until the Java call has finished.
                    GC.KeepAlive (currency);
                }
            }

            /// <summary>
            /// Same lazy cache as for currency, here for the eReceiptReceiver callback.
            /// </summary>
            static Delegate? cb_eReceiptReceiver_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetEReceiptReceiver_Ljava_lang_String_Handler ()
            {
                if (cb_eReceiptReceiver_Ljava_lang_String_ == null)
                    cb_eReceiptReceiver_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EReceiptReceiver_Ljava_lang_String_);
                return cb_eReceiptReceiver_Ljava_lang_String_;
            }

            /// <summary>
            /// Java hands over the string as a borrowed reference. GetString copies it into a
            /// managed string, null for a Java null, before the override runs.
            /// </summary>
            static IntPtr n_EReceiptReceiver_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eReceiptCredential)
            {
                global::PL.Telbenex.Smartsdk.Preauthorization.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? eReceiptCredential = JNIEnv.GetString (native_eReceiptCredential, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.EReceiptReceiver (eReceiptCredential));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/method[@name='eReceiptReceiver' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("eReceiptReceiver", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization$Builder;", "GetEReceiptReceiver_Ljava_lang_String_Handler")]
            public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? EReceiptReceiver (string? eReceiptCredential)
            {
                const string __id = "eReceiptReceiver.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization$Builder;";
                // Creates a Java string from the managed one as a new local reference, or
                // IntPtr.Zero when eReceiptCredential is null. The finally block deletes it.
                IntPtr native_eReceiptCredential = JNIEnv.NewString (eReceiptCredential);
                try {
                     global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_eReceiptCredential);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Frees the Java string on every path, including when Java throws, so repeated
                    // calls do not fill the JNI local reference table.
                    JNIEnv.DeleteLocalRef (native_eReceiptCredential);
                }
            }

            /// <summary>
            /// The _Z suffix follows the JNI code for the boolean parameter, as in the (Z)
            /// signature below.
            /// </summary>
            static Delegate? cb_fixedPinpad_Z;
#pragma warning disable 0169
            static Delegate GetFixedPinpad_ZHandler ()
            {
                if (cb_fixedPinpad_Z == null)
                    cb_fixedPinpad_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_FixedPinpad_Z);
                return cb_fixedPinpad_Z;
            }

            /// <summary>
            /// The boolean arrives by value, so the override can be called without any conversion
            /// or reference handling.
            /// </summary>
            static IntPtr n_FixedPinpad_Z (IntPtr jnienv, IntPtr native__this, bool fixedPinpad)
            {
                global::PL.Telbenex.Smartsdk.Preauthorization.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                return JNIEnv.ToLocalJniHandle (__this.FixedPinpad (fixedPinpad));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/method[@name='fixedPinpad' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("fixedPinpad", "(Z)Lpl/telbenex/smartsdk/Preauthorization$Builder;", "GetFixedPinpad_ZHandler")]
            public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? FixedPinpad (bool fixedPinpad)
            {
                const string __id = "fixedPinpad.(Z)Lpl/telbenex/smartsdk/Preauthorization$Builder;";
                try {
                     global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    // The bool goes straight into the JNI argument slot. No Java reference is
                    // created, so nothing needs releasing afterward.
                    __args [0] = new global::Java.Interop.JniArgumentValue (fixedPinpad);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            static Delegate? cb_motoPassword_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetMotoPassword_Ljava_lang_String_Handler ()
            {
                if (cb_motoPassword_Ljava_lang_String_ == null)
                    cb_motoPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_MotoPassword_Ljava_lang_String_);
                return cb_motoPassword_Ljava_lang_String_;
            }

            static IntPtr n_MotoPassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_motoPassword)
            {
                global::PL.Telbenex.Smartsdk.Preauthorization.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // Copies the borrowed Java string into a managed one; a Java null becomes null.
                string? motoPassword = JNIEnv.GetString (native_motoPassword, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.MotoPassword (motoPassword));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/method[@name='motoPassword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("motoPassword", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization$Builder;", "GetMotoPassword_Ljava_lang_String_Handler")]
            public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? MotoPassword (string? motoPassword)
            {
                const string __id = "motoPassword.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Preauthorization$Builder;";
                // Same conversion as in EReceiptReceiver: a local Java string, zero for null,
                // deleted in the finally block.
                IntPtr native_motoPassword = JNIEnv.NewString (motoPassword);
                try {
                     global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_motoPassword);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Deletes the temporary Java string even if the Java call throws.
                    JNIEnv.DeleteLocalRef (native_motoPassword);
                }
            }

            static Delegate? cb_motoTransaction_Z;
#pragma warning disable 0169
            static Delegate GetMotoTransaction_ZHandler ()
            {
                if (cb_motoTransaction_Z == null)
                    cb_motoTransaction_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_MotoTransaction_Z);
                return cb_motoTransaction_Z;
            }

            static IntPtr n_MotoTransaction_Z (IntPtr jnienv, IntPtr native__this, bool motoTransaction)
            {
                global::PL.Telbenex.Smartsdk.Preauthorization.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                return JNIEnv.ToLocalJniHandle (__this.MotoTransaction (motoTransaction));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/method[@name='motoTransaction' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("motoTransaction", "(Z)Lpl/telbenex/smartsdk/Preauthorization$Builder;", "GetMotoTransaction_ZHandler")]
            public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? MotoTransaction (bool motoTransaction)
            {
                const string __id = "motoTransaction.(Z)Lpl/telbenex/smartsdk/Preauthorization$Builder;";
                try {
                     global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    // A primitive boolean argument, passed by value like fixedPinpad.
                    __args [0] = new global::Java.Interop.JniArgumentValue (motoTransaction);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            /// <summary>
            /// Unlike the primitive setters, this JNI signature takes a boxed java.lang.Double, so
            /// the parameter is a wrapper object and can be null.
            /// </summary>
            static Delegate? cb_productAmount_Ljava_lang_Double_;
#pragma warning disable 0169
            static Delegate GetProductAmount_Ljava_lang_Double_Handler ()
            {
                if (cb_productAmount_Ljava_lang_Double_ == null)
                    cb_productAmount_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProductAmount_Ljava_lang_Double_);
                return cb_productAmount_Ljava_lang_Double_;
            }

            static IntPtr n_ProductAmount_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_productAmount)
            {
                global::PL.Telbenex.Smartsdk.Preauthorization.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // Wraps the borrowed Double handle without taking ownership; a Java null gives a
                // null productAmount.
                global::Java.Lang.Double? productAmount = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_productAmount, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.ProductAmount (productAmount));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/method[@name='productAmount' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
            [Register ("productAmount", "(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Preauthorization$Builder;", "GetProductAmount_Ljava_lang_Double_Handler")]
            public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? ProductAmount (global::Java.Lang.Double? productAmount)
            {
                const string __id = "productAmount.(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Preauthorization$Builder;";
                try {
                     global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                    // A null productAmount is passed as a Java null. The primitive double setter
                    // on Preauthorization has no way to express that.
                    __args [0] = new global::Java.Interop.JniArgumentValue ((productAmount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productAmount).Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps the Double wrapper alive until the call returns, as is done for
                    // currency.
                    GC.KeepAlive (productAmount);
                }
            }

            /// <summary>
            /// The _Ljava_lang_String_I suffix mirrors the two parameters, a String followed by an
            /// int.
            /// </summary>
            static Delegate? cb_reference_Ljava_lang_String_I;
#pragma warning disable 0169
            static Delegate GetReference_Ljava_lang_String_IHandler ()
            {
                if (cb_reference_Ljava_lang_String_I == null)
                    cb_reference_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_Reference_Ljava_lang_String_I);
                return cb_reference_Ljava_lang_String_I;
            }

            /// <summary>
            /// The string arrives as a borrowed handle and the int arrives by value, so only the
            /// string is converted.
            /// </summary>
            static IntPtr n_Reference_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_referenceNumber, int referenceType)
            {
                global::PL.Telbenex.Smartsdk.Preauthorization.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? referenceNumber = JNIEnv.GetString (native_referenceNumber, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.Reference (referenceNumber, referenceType));
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Preauthorization.Builder']/method[@name='reference' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
            [Register ("reference", "(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Preauthorization$Builder;", "GetReference_Ljava_lang_String_IHandler")]
            public virtual unsafe global::PL.Telbenex.Smartsdk.Preauthorization.Builder? Reference (string? referenceNumber, int referenceType)
            {
                const string __id = "reference.(Ljava/lang/String;I)Lpl/telbenex/smartsdk/Preauthorization$Builder;";
                IntPtr native_referenceNumber = JNIEnv.NewString (referenceNumber);
                try {
                     // Two argument slots, filled in the order of the (Ljava/lang/String;I)
                     // signature: string first, int second. Swapping them would hand Java values
                     // of the wrong types.
                     global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                    __args [0] = new JniArgumentValue (native_referenceNumber);
                    __args [1] = new global::Java.Interop.JniArgumentValue (referenceType);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Preauthorization.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Only the string was created here, so only it is deleted; referenceType is a
                    // plain int.
                    JNIEnv.DeleteLocalRef (native_referenceNumber);
                }
            }

        }
    }
}
