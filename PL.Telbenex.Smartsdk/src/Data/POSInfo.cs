/*
 * Wraps a Java POSInfo object so managed code can read and set its currency code, currency name,
 * merchant data and TID. It can also turn the object into an Android Bundle, and fill it from a
 * Bundle or a database Cursor. Each managed property or method forwards to the Java method with
 * the matching JNI signature through the shared _members table, converting strings and object
 * handles on the way in and out. Calls in the other direction go through the static n_* callbacks:
 * when Java invokes one of these methods on an object backed by a managed subclass, the callback
 * finds the managed peer and calls its virtual member. That is how managed overrides take effect.
 * The cb_* fields cache those callback delegates, and each Get*Handler builds its delegate on
 * first request.
 */
using System;
using Android.Database;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk.Data {
    /// <summary>
    /// DoNotGenerateAcw stops the build from emitting a Java wrapper class for this type, because
    /// it binds the Java class named here rather than defining a new one.
    /// </summary>
    [Register("pl/telbenex/smartsdk/data/POSInfo", DoNotGenerateAcw = true)]
    public class POSInfo : global::Java.Lang.Object, global::Java.IO.ISerializable {
        /// <summary>
        /// Holds the JNI class reference and caches the method IDs looked up by the __id strings
        /// below, so each Java method is resolved once per signature instead of on every call;
        /// every member of this class shares it.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("pl/telbenex/smartsdk/data/POSInfo", typeof(POSInfo));

        /// <summary>
        /// Cached callback delegates, one per overridable Java method; each stays null until its
        /// Get*Handler runs and is reused after that, which is why every handler tests for null
        /// before creating one.
        /// </summary>
        private static Delegate cb_getCurrencyCode;

        private static Delegate cb_setCurrencyCode_Ljava_lang_String_;

        private static Delegate cb_getCurrencyName;

        private static Delegate cb_setCurrencyName_Ljava_lang_String_;

        private static Delegate cb_getMerchantData;

        private static Delegate cb_setMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_;

        private static Delegate cb_getTID;

        private static Delegate cb_setTID_Ljava_lang_String_;

        private static Delegate cb_asBundle;

        private static Delegate cb_parseFromBundle_Landroid_os_Bundle_;

        private static Delegate cb_parseFromCursor_Landroid_database_Cursor_;

        /// <summary>
        /// Raw handle of the Java class, taken from the same _members table so it names the same
        /// class the method calls use.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Both threshold overrides answer from _members, so the class handle and managed type the
        /// runtime sees for this binding match those used by the Invoke* calls.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says whether
        /// this wrapper takes over the passed reference or leaves it with the caller.
        /// </summary>
        protected POSInfo(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/constructor[@name='POSInfo' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public unsafe POSInfo()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            // Handle is already set when the Java side created the object first and is now
            // building its managed peer; returning here avoids making a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // GetType() is passed so that, for a managed subclass, the Java instance is allocated
            // from that subclass's Java class rather than plain POSInfo.
            global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // TransferLocalRef hands the new local reference to the wrapper, which keeps its own
            // reference and releases the local one.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java no-argument constructor on the instance allocated above, completing
            // the two-step create.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Named by the third argument of the Register attribute on the CurrencyCode getter; the
        /// runtime asks for it when wiring Java calls to a managed subclass that overrides the
        /// getter.
        /// </summary>
        private static Delegate GetGetCurrencyCodeHandler() {
            if (cb_getCurrencyCode == null)
                cb_getCurrencyCode = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetCurrencyCode);
            return cb_getCurrencyCode;
        }

        static IntPtr n_GetCurrencyCode(IntPtr jnienv, IntPtr native__this) {
            // Java passes a local reference it still owns, so DoNotTransfer leaves it untouched;
            // GetObject returns the managed peer of that Java object.
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Calls the managed getter, which may be overridden, and returns a new Java string as
            // a local reference for the Java caller.
            return global::Android.Runtime.JNIEnv.NewString(__this.CurrencyCode);
        }

        private static Delegate GetSetCurrencyCode_Ljava_lang_String_Handler() {
            if (cb_setCurrencyCode_Ljava_lang_String_ == null)
                cb_setCurrencyCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetCurrencyCode_Ljava_lang_String_);
            return cb_setCurrencyCode_Ljava_lang_String_;
        }

        static void n_SetCurrencyCode_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_currencyCode) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The ! only silences nullability warnings; a null string from Java arrives as null
            // and is passed on to the setter unchanged.
            string? currencyCode = global::Android.Runtime.JNIEnv.GetString(native_currencyCode, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.CurrencyCode = currencyCode!;
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/field[@name='currencyCode']"
        public unsafe virtual string? CurrencyCode {
            [Register("getCurrencyCode", "()Ljava/lang/String;", "GetGetCurrencyCodeHandler")]
            get {
                // For an instance whose type is a managed subclass, _members dispatches the Java
                // call non-virtually, so an override that calls base runs the Java getter instead
                // of recursing into itself.
                const string __id = "getCurrencyCode.()Ljava/lang/String;";
                // The Java result is a local reference; TransferLocalRef lets GetString convert it
                // to a managed string and free the reference.
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setCurrencyCode", "(Ljava/lang/String;)V", "GetSetCurrencyCode_Ljava_lang_String_Handler")]
            set {
                const string __id = "setCurrencyCode.(Ljava/lang/String;)V";
                // A new Java string is made for the argument, and the finally deletes that local
                // reference even if the Java call throws, so repeated sets do not fill the JNI
                // local reference table.
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString(value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                } finally {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Same lazy delegate cache as the CurrencyCode handlers, here for a managed override of
        /// getCurrencyName.
        /// </summary>
        private static Delegate GetGetCurrencyNameHandler() {
            if (cb_getCurrencyName == null)
                cb_getCurrencyName = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetCurrencyName);
            return cb_getCurrencyName;
        }

        static IntPtr n_GetCurrencyName(IntPtr jnienv, IntPtr native__this) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.NewString(__this.CurrencyName);
        }

        private static Delegate GetSetCurrencyName_Ljava_lang_String_Handler() {
            if (cb_setCurrencyName_Ljava_lang_String_ == null)
                cb_setCurrencyName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetCurrencyName_Ljava_lang_String_);
            return cb_setCurrencyName_Ljava_lang_String_;
        }

        static void n_SetCurrencyName_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_currencyName) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string? currencyName = global::Android.Runtime.JNIEnv.GetString(native_currencyName, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.CurrencyName = currencyName!;
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/field[@name='currencyName']"
        public unsafe virtual string? CurrencyName {
            // Marshalled exactly like CurrencyCode: a transferred local reference on get, and a
            // temporary Java string freed in finally on set.
            [Register("getCurrencyName", "()Ljava/lang/String;", "GetGetCurrencyNameHandler")]
            get {
                const string __id = "getCurrencyName.()Ljava/lang/String;";
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setCurrencyName", "(Ljava/lang/String;)V", "GetSetCurrencyName_Ljava_lang_String_Handler")]
            set {
                const string __id = "setCurrencyName.(Ljava/lang/String;)V";
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString(value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                } finally {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Created only when a managed subclass overrides MerchantData and Java needs to call into
        /// it.
        /// </summary>
        private static Delegate GetGetMerchantDataHandler() {
            if (cb_getMerchantData == null)
                cb_getMerchantData = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetMerchantData);
            return cb_getMerchantData;
        }

        static IntPtr n_GetMerchantData(IntPtr jnienv, IntPtr native__this) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives the Java caller a new local reference to the object behind
            // the managed value, or a zero handle when the property is null.
            return JNIEnv.ToLocalJniHandle(__this.MerchantData);
        }

        private static Delegate GetSetMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_Handler() {
            if (cb_setMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_ == null)
                cb_setMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_);
            return cb_setMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_;
        }

        static void n_SetMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_(IntPtr jnienv, IntPtr native__this, IntPtr native_merchantData) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Maps the incoming Java MerchantData to its managed wrapper; a null reference from
            // Java yields null despite the !.
            PL.Telbenex.Smartsdk.Data.MerchantData? merchantData = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.MerchantData>(native_merchantData, JniHandleOwnership.DoNotTransfer);
            __this.MerchantData = merchantData!;
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/field[@name='merchantData']"
        public unsafe virtual PL.Telbenex.Smartsdk.Data.MerchantData? MerchantData {
            [Register("getMerchantData", "()Lpl/telbenex/smartsdk/data/MerchantData;", "GetGetMerchantDataHandler")]
            get {
                const string __id = "getMerchantData.()Lpl/telbenex/smartsdk/data/MerchantData;";
                // The Java result is a local reference; TransferLocalRef lets GetObject take it
                // over, reusing an existing managed wrapper for that object or creating one.
                return global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.MerchantData>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setMerchantData", "(Lpl/telbenex/smartsdk/data/MerchantData;)V", "GetSetMerchantData_Lpl_telbenex_smartsdk_data_MerchantData_Handler")]
            set {
                const string __id = "setMerchantData.(Lpl/telbenex/smartsdk/data/MerchantData;)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // An object argument passes the handle the wrapper already holds, so no new
                    // reference is made and none needs deleting; null is sent as a zero handle.
                    __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                } finally {
                    // KeepAlive keeps the managed wrapper reachable until the JNI call returns;
                    // without it the wrapper could be collected mid-call and release the Java
                    // reference whose handle is still in use.
                    global::System.GC.KeepAlive(value);
                }
            }
        }

        /// <summary>
        /// Caches the delegate that lets Java reach a managed override of getTID.
        /// </summary>
        private static Delegate GetGetTIDHandler() {
            if (cb_getTID == null)
                cb_getTID = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetTID);
            return cb_getTID;
        }

        static IntPtr n_GetTID(IntPtr jnienv, IntPtr native__this) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.NewString(__this.TID);
        }

        private static Delegate GetSetTID_Ljava_lang_String_Handler() {
            if (cb_setTID_Ljava_lang_String_ == null)
                cb_setTID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetTID_Ljava_lang_String_);
            return cb_setTID_Ljava_lang_String_;
        }

        static void n_SetTID_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_TID) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string? tID = global::Android.Runtime.JNIEnv.GetString(native_TID, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.TID = tID!;
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/field[@name='TID']"
        public unsafe virtual string? TID {
            [Register("getTID", "()Ljava/lang/String;", "GetGetTIDHandler")]
            get {
                const string __id = "getTID.()Ljava/lang/String;";
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setTID", "(Ljava/lang/String;)V", "GetSetTID_Ljava_lang_String_Handler")]
            set {
                const string __id = "setTID.(Ljava/lang/String;)V";
                // TID follows the same string path as CurrencyCode: the temporary Java string is
                // deleted in finally whether or not setTID throws.
                IntPtr native_value = global::Android.Runtime.JNIEnv.NewString(value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                } finally {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Caches the delegate used when a managed subclass overrides AsBundle.
        /// </summary>
        private static Delegate GetAsBundleHandler() {
            if (cb_asBundle == null)
                cb_asBundle = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_AsBundle);
            return cb_asBundle;
        }

        static IntPtr n_AsBundle(IntPtr jnienv, IntPtr native__this) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The managed AsBundle, which may be overridden, builds the result; Java receives a
            // new local reference to it, or zero for null.
            return JNIEnv.ToLocalJniHandle(__this.AsBundle());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/method[@name='asBundle' and count(parameter)=0]"
        [Register("asBundle", "()Landroid/os/Bundle;", "GetAsBundleHandler")]
        public unsafe virtual global::Android.OS.Bundle? AsBundle() {
            const string __id = "asBundle.()Landroid/os/Bundle;";
            // Nothing is read from the Bundle here; the managed side only wraps the reference
            // returned by the Java asBundle, taking ownership of that local reference.
            return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Caches the delegate for a managed override of ParseFromBundle.
        /// </summary>
        private static Delegate GetParseFromBundle_Landroid_os_Bundle_Handler() {
            if (cb_parseFromBundle_Landroid_os_Bundle_ == null)
                cb_parseFromBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_ParseFromBundle_Landroid_os_Bundle_);
            return cb_parseFromBundle_Landroid_os_Bundle_;
        }

        static void n_ParseFromBundle_Landroid_os_Bundle_(IntPtr jnienv, IntPtr native__this, IntPtr native_ret) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Bundle? ret = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(native_ret, JniHandleOwnership.DoNotTransfer);
            // Hands the caller's Bundle to the managed virtual, so an override sees the same Java
            // bundle; it may be null even though the parameter is not nullable.
            __this.ParseFromBundle(ret!);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/method[@name='parseFromBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
        [Register("parseFromBundle", "(Landroid/os/Bundle;)V", "GetParseFromBundle_Landroid_os_Bundle_Handler")]
        public unsafe virtual void ParseFromBundle(global::Android.OS.Bundle ret) {
            const string __id = "parseFromBundle.(Landroid/os/Bundle;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // The argument slot is filled before the try because nothing is allocated that would
            // need releasing; a null Bundle is passed to Java as a zero handle.
            __args[0] = new JniArgumentValue(ret == null ? IntPtr.Zero : ((global::Java.Lang.Object)ret).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            } finally {
                // Keeps the Bundle wrapper reachable until parseFromBundle returns, so its Java
                // reference stays valid during the call.
                global::System.GC.KeepAlive(ret);
            }
        }

        /// <summary>
        /// Caches the delegate for a managed override of ParseFromCursor.
        /// </summary>
        private static Delegate GetParseFromCursor_Landroid_database_Cursor_Handler() {
            if (cb_parseFromCursor_Landroid_database_Cursor_ == null)
                cb_parseFromCursor_Landroid_database_Cursor_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_ParseFromCursor_Landroid_database_Cursor_);
            return cb_parseFromCursor_Landroid_database_Cursor_;
        }

        static void n_ParseFromCursor_Landroid_database_Cursor_(IntPtr jnienv, IntPtr native__this, IntPtr native_cursor) {
            PL.Telbenex.Smartsdk.Data.POSInfo __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Data.POSInfo>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // ICursor is an interface, so GetObject returns a managed object implementing ICursor
            // around the Java cursor rather than a concrete class.
            global::Android.Database.ICursor? cursor = global::Java.Lang.Object.GetObject<global::Android.Database.ICursor>(native_cursor, JniHandleOwnership.DoNotTransfer);
            __this.ParseFromCursor(cursor!);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='POSInfo']/method[@name='parseFromCursor' and count(parameter)=1 and parameter[1][@type='android.database.Cursor']]"
        [Register("parseFromCursor", "(Landroid/database/Cursor;)V", "GetParseFromCursor_Landroid_database_Cursor_Handler")]
        public unsafe virtual void ParseFromCursor(global::Android.Database.ICursor cursor) {
            const string __id = "parseFromCursor.(Landroid/database/Cursor;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // The cursor must be a Java.Lang.Object, since the cast used to reach its Handle
            // throws for any other ICursor implementation; null becomes a zero handle.
            __args[0] = new JniArgumentValue(cursor == null ? IntPtr.Zero : ((global::Java.Lang.Object)cursor).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            } finally {
                // Keeps the cursor wrapper alive until parseFromCursor returns; this method
                // neither closes the cursor nor moves its position.
                global::System.GC.KeepAlive(cursor);
            }
        }
    }
}
