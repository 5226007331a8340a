/*
 * Wraps the Java class pl/telbenex/smartsdk/ReferenceType, which holds five int reference-type
 * codes and two static checks on an int. The codes are C# constants. isEnabled and isInBound pass
 * their int through JNI to the Java statics of the same names and return the Java result. _members
 * binds every call to the Java class, and the public constructor creates a new Java instance
 * unless a handle already exists.
 */
using Android.Runtime;
using Java.Interop;
using System;


namespace PL.Telbenex.Smartsdk
{
    [global::Android.Runtime.RegisterAttribute("pl/telbenex/smartsdk/ReferenceType", DoNotGenerateAcw = true)]
    public class ReferenceType : global::Java.Lang.Object
    {
        /// <summary>
        /// These values, 0 through 4, are fixed here and copied into calling code at compile time,
        /// so they are never read from the Java class at run time.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("INVOICE_ID")]
        public const int InvoiceId = 2;

        [global::Android.Runtime.RegisterAttribute("OFF")]
        public const int Off = 0;

        [global::Android.Runtime.RegisterAttribute("PRODUCT_ID")]
        public const int ProductId = 3;

        [global::Android.Runtime.RegisterAttribute("REFERENCE_NUMBER")]
        public const int ReferenceNumber = 1;

        [global::Android.Runtime.RegisterAttribute("RESERVATION_NUMBER")]
        public const int ReservationNumber = 4;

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

        private static readonly JniPeerMembers _members = new XAPeerMembers("pl/telbenex/smartsdk/ReferenceType", typeof(ReferenceType));

        /// <summary>
        /// Wraps an existing Java reference without creating a new object. It is protected, so only
        /// subclasses and the runtime reach it.
        /// </summary>
        protected ReferenceType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
        public unsafe ReferenceType() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is non-zero by this point means a Java peer already exists, and
            // creating a second one would orphan it.
            if (Handle != IntPtr.Zero)
                return;

            // GetType() is passed so that a subclass is registered as the managed type. The handle
            // must be set before FinishCreateInstance, which runs the Java ()V constructor on this
            // object.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [global::Android.Runtime.RegisterAttribute("isEnabled", "(I)Z", "")]
        public static unsafe bool IsEnabled(int i)
        {
            // Passes i to the Java static isEnabled. Which codes count as enabled is decided
            // entirely in Java.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(i);
            // The key "isEnabled.(I)Z" selects the Java method taking one int and returning a
            // boolean.
            var __rm = _members.StaticMethods.InvokeBooleanMethod("isEnabled.(I)Z", __args);
            return __rm;
        }

        [global::Android.Runtime.RegisterAttribute("isInBound", "(I)Z", "")]
        public static unsafe bool IsInBound(int i)
        {
            // Passes i to the Java static isInBound. The allowed range comes from the Java method,
            // not from the constants above.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(i);
            // The Java boolean is returned as is, with no local reference to release.
            var __rm = _members.StaticMethods.InvokeBooleanMethod("isInBound.(I)Z", __args);
            return __rm;
        }
    }
}
