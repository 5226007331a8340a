/*
 * Exposes the Java class com/ellevia/psconnector/messages/response/PreauthVoidRsp to .NET: callers
 * construct it from amount, crn, response code, message, result flag, receipt and optional custom
 * TLV bytes, serialise it with Encode, restore it with Decode, and read Amount and Receipt back.
 * The static _members table is the single path to the Java side; each call looks up a method by a
 * name-plus-signature string. Constructors turn .NET values into JNI argument slots, create and
 * attach the Java object, then free temporary references in finally blocks. Cached callback
 * delegates let Java reach managed overrides of getAmount, getReceipt and encode.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using Java.Lang;

namespace Com.Ellevia.Psconnector.Messages.Response {
    [Register ("com/ellevia/psconnector/messages/response/PreauthVoidRsp", DoNotGenerateAcw=true)]
    public class PreauthVoidRsp : Com.Ellevia.Psconnector.Messages.Response.BaseResponse, Com.Ellevia.Psconnector.Messages.IMessage {
        /// <summary>
        /// JNI handle of the PreauthVoidRsp Java class, as held by _members.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Supplies this class's member table to the base Java.Lang.Object so its inherited calls
        /// are resolved against the PreauthVoidRsp Java class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Together with ThresholdType, identifies this binding's own Java class and managed type,
        /// which the runtime checks an instance against to detect a managed subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wrapping constructor used when a Java object already exists, such as the result of
        /// Decode; transfer decides whether the reference is adopted or merely borrowed.
        /// </summary>
        protected PreauthVoidRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthVoidRsp']/constructor[@name='PreauthVoidRsp' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String']]"
        [Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe PreauthVoidRsp (long amount, long crn, string rspCode, string message, bool result, string receipt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already present only when the Java object was created first and this
            // peer is being attached to it; continuing would create a second Java object for the
            // same peer.
            if (Handle != IntPtr.Zero)
                return;

            // Local references for the three strings; each is deleted in the finally block whether
            // construction succeeds or throws.
            var native_rspCode = JNIEnv.NewString (rspCode);
            var native_message = JNIEnv.NewString (message);
            var native_receipt = JNIEnv.NewString (receipt);
            try {
                // Six slots in signature order: two longs (amount, crn), two Strings (rspCode,
                // message), one boolean (result), then the receipt String; the JNI descriptor
                // "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V" spells out that
                // exact sequence.
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (crn);
                __args [2] = new JniArgumentValue (native_rspCode);
                __args [3] = new JniArgumentValue (native_message);
                __args [4] = new JniArgumentValue (result);
                __args [5] = new JniArgumentValue (native_receipt);
                // Instance creation is keyed on GetType(), so a managed subclass is backed by its
                // own Java class.
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", GetType (), __args);
                // Binds the new Java object to this peer and adopts its local reference; this must
                // precede FinishCreateInstance, which completes construction on that bound object.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
            } finally {
                // The Java object holds its own references to anything it kept, so these
                // temporaries can be dropped here.
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
            }
        }

        /// <summary>
        /// Callback delegate for getAmount, built lazily by GetGetAmountHandler and reused
        /// afterwards.
        /// </summary>
        static Delegate cb_getAmount;
#pragma warning disable 0169
        static Delegate GetGetAmountHandler ()
        {
            if (cb_getAmount == null)
                cb_getAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAmount);
            return cb_getAmount;
        }

        /// <summary>
        /// Java-to-managed path for getAmount: looks up the existing managed peer without adopting
        /// the reference, then reads Amount so a managed override supplies the value.
        /// </summary>
        static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthVoidRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Amount;
        }
#pragma warning restore 0169

        static Delegate cb_getReceipt;
#pragma warning disable 0169
        static Delegate GetGetReceiptHandler ()
        {
            if (cb_getReceipt == null)
                cb_getReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReceipt);
            return cb_getReceipt;
        }

        static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthVoidRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the receipt to Java as a new local string reference.
            return JNIEnv.NewString (__this.Receipt);
        }
#pragma warning restore 0169

        public virtual unsafe long Amount {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthVoidRsp']/method[@name='getAmount' and count(parameter)=0]"
            [Register ("getAmount", "()J", "GetGetAmountHandler")]
            get {
                try {
                    // The "()J" signature means no arguments and a Java long result, so no
                    // argument block is passed.
                    return _members.InstanceMethods.InvokeVirtualInt64Method ("getAmount.()J", this, null);
                } finally {
                }
            }
        }

        public virtual unsafe string Receipt {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthVoidRsp']/method[@name='getReceipt' and count(parameter)=0]"
            [Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get {
                try {
                    // Converts the Java string to a .NET string; TransferLocalRef frees the local
                    // reference once converted.
                    return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getReceipt.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthVoidRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
        [Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/PreauthVoidRsp;", "")]
        public static unsafe Com.Ellevia.Psconnector.Messages.Response.PreauthVoidRsp Decode (Com.Ellevia.Psecr.Tlv.TLVContainer container)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Null maps to a null JNI reference; any other container passes its current Java
                // handle.
                __args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/PreauthVoidRsp;", __args);
                // Reuses the managed peer already bound to the returned object where one exists,
                // otherwise creates one via the protected wrapping constructor.
                return global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthVoidRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Holds container alive across the native call so the handle in __args stays
                // valid.
                GC.KeepAlive (container);
            }
        }

        static Delegate cb_encode;
#pragma warning disable 0169
        static Delegate GetEncodeHandler ()
        {
            if (cb_encode == null)
                cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
            return cb_encode;
        }

        static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthVoidRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Gives Java a local reference to the container produced by the managed Encode.
            return JNIEnv.ToLocalJniHandle (__this.Encode ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthVoidRsp']/method[@name='encode' and count(parameter)=0]"
        [Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
        {
            try {
                // Java's encode result is wrapped as a TLVContainer peer that adopts the local
                // reference.
                return global::Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthVoidRsp']/constructor[@name='PreauthVoidRsp' and count(parameter)=7 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='byte[]']]"
        [Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe PreauthVoidRsp (long amount, long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            var native_rspCode = JNIEnv.NewString (rspCode);
            var native_message = JNIEnv.NewString (message);
            var native_receipt = JNIEnv.NewString (receipt);
            // The byte array is copied into a new Java byte[] here and copied back in the finally
            // block.
            var native_customTlv = JNIEnv.NewArray (customTlv);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [7];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (crn);
                __args [2] = new JniArgumentValue (native_rspCode);
                __args [3] = new JniArgumentValue (native_message);
                __args [4] = new JniArgumentValue (result);
                __args [5] = new JniArgumentValue (native_receipt);
                __args [6] = new JniArgumentValue (native_customTlv);
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
                // Only when the caller passed an array: CopyArray brings the Java array's current
                // bytes back into customTlv, so edits made on the Java side become visible to the
                // caller, then the local reference is freed.
                if (customTlv != null) {
                    JNIEnv.CopyArray (native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef (native_customTlv);
                }
                // Keeps customTlv reachable through the copy-back.
                GC.KeepAlive (customTlv);
            }
        }

        /// <summary>
        /// Single member table for this class: ties the JNI class name to PreauthVoidRsp and caches
        /// method IDs looked up from the signature strings used above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/PreauthVoidRsp", typeof (PreauthVoidRsp));
    }
}
