/*
 * Wraps the Java enum pl/telbenex/smartsdk/ReceiptPrintMode so managed code can use it as a
 * Java.Lang.Enum. Every member works through the one static _members instance bound to that Java
 * class name. The three static properties read the Java enum constants as static fields, Value
 * calls getValue on an instance, and ValueOf and Values call the Java static methods. Each call
 * gets back a JNI local reference, and GetObject or GetArray takes ownership of it through
 * TransferLocalRef. The class carries an Obsolete attribute for this platform.
 */
using Android.Runtime;
using Java.Interop;
using System;


namespace PL.Telbenex.Smartsdk
{
    [global::System.ObsoleteAttribute("This class is obsoleted in this android platform")]
    [global::Android.Runtime.RegisterAttribute("pl/telbenex/smartsdk/ReceiptPrintMode", DoNotGenerateAcw = true)]
    public sealed class ReceiptPrintMode : global::Java.Lang.Enum
    {
        /// <summary>
        /// Returns the same JNI class handle that ThresholdClass returns, taken from _members.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Ties this managed type to the Java class name, so every field and method lookup below
        /// resolves against that class. A key such as "AUTOMATICALLY.Lpl/...;" is the member name
        /// joined to its JNI signature.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("pl/telbenex/smartsdk/ReceiptPrintMode", typeof(ReceiptPrintMode));

        /// <summary>
        /// Internal, so callers cannot create instances directly. Instances only wrap an existing
        /// Java object, and transfer states who owns javaReference.
        /// </summary>
        internal ReceiptPrintMode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.RegisterAttribute("AUTOMATICALLY")]
        public static ReceiptPrintMode Automatically
        {
            get
            {
                // The static field read returns a local reference. GetObject with TransferLocalRef
                // takes over that reference and releases it once the managed wrapper holds the
                // object.
                return global::Java.Lang.Object.GetObject<ReceiptPrintMode>(_members.StaticFields.GetObjectValue("AUTOMATICALLY.Lpl/telbenex/smartsdk/ReceiptPrintMode;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.RegisterAttribute("NO_CUSTOMER_RECEIPT")]
        public static ReceiptPrintMode NoCustomerReceipt
        {
            get
            {
                // Same lookup as Automatically, with only the constant name and key changed.
                return global::Java.Lang.Object.GetObject<ReceiptPrintMode>(_members.StaticFields.GetObjectValue("NO_CUSTOMER_RECEIPT.Lpl/telbenex/smartsdk/ReceiptPrintMode;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.RegisterAttribute("NO_RECEIPT")]
        public static ReceiptPrintMode NoReceipt
        {
            get
            {
                // Same lookup as Automatically, for the NO_RECEIPT constant.
                return global::Java.Lang.Object.GetObject<ReceiptPrintMode>(_members.StaticFields.GetObjectValue("NO_RECEIPT.Lpl/telbenex/smartsdk/ReceiptPrintMode;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe int Value
        {
            [global::Android.Runtime.RegisterAttribute("getValue", "()I", "")]
            get
            {
                // Calls getValue on the Java instance and returns its int unchanged. The Java side
                // defines the number behind each constant.
                return _members.InstanceMethods.InvokeAbstractInt32Method("getValue.()I", this, null);
            }
        }

        [global::Android.Runtime.RegisterAttribute("valueOf", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/ReceiptPrintMode;", "")]
        public static unsafe global::PL.Telbenex.Smartsdk.ReceiptPrintMode ValueOf(string name)
        {
            // Converts the managed string to a Java string local reference. The finally block
            // deletes it whether the call returns or throws.
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                // A single argument slot on the stack holds the Java string for this call only.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                // A name that matches no constant makes the Java valueOf throw, and the exception
                // reaches the caller.
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lpl/telbenex/smartsdk/ReceiptPrintMode;", __args);
                return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.ReceiptPrintMode>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_name);
            }
        }

        [global::Android.Runtime.RegisterAttribute("values", "()[Lpl/telbenex/smartsdk/ReceiptPrintMode;", "")]
        public static unsafe global::PL.Telbenex.Smartsdk.ReceiptPrintMode[] Values()
        {
            const string __id = "values.()[Lpl/telbenex/smartsdk/ReceiptPrintMode;";
            // values() takes no arguments, so null is passed for them. GetArray then copies the
            // Java array into a managed array of wrappers and takes ownership of the array
            // reference.
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            return (global::PL.Telbenex.Smartsdk.ReceiptPrintMode[])global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::PL.Telbenex.Smartsdk.ReceiptPrintMode));
        }
    }
}
