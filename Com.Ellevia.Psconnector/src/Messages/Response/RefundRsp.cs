/*
 * Binds the Java class com/ellevia/psconnector/messages/response/RefundRsp for .NET use: objects
 * are created from amount, crn, response code, message, result, receipt and optionally raw custom
 * TLV bytes, converted to a TLV container by Encode, and recreated from one by the static Decode.
 * Amount and Receipt read values straight from the Java object on every access; nothing is cached
 * on the managed side. All Java calls route through the shared static _members table using
 * name-plus-signature keys. Static n_ callbacks, exposed through lazily built delegates, let Java
 * invoke managed overrides of getAmount, getReceipt and encode.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using Java.Lang;

namespace Com.Ellevia.Psconnector.Messages.Response {
    [Register ("com/ellevia/psconnector/messages/response/RefundRsp", DoNotGenerateAcw=true)]
    public class RefundRsp : Com.Ellevia.Psconnector.Messages.Response.BaseResponse, Com.Ellevia.Psconnector.Messages.IMessage {
        /// <summary>
        /// Handle of the RefundRsp Java class, returned from _members without a fresh lookup.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the base Java.Lang.Object the RefundRsp member table, so inherited members resolve
        /// against this Java class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Marks this binding's Java class and managed type, which the runtime compares against an
        /// instance's actual type to recognise a managed subclass.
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
        /// Wraps an existing Java object instead of creating one; Decode reaches it through
        /// GetObject, and transfer controls whether the reference is adopted.
        /// </summary>
        protected RefundRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='RefundRsp']/constructor[@name='RefundRsp' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String']]"
        [Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe RefundRsp (long amount, long crn, string rspCode, string message, bool result, string receipt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Nonzero only if the Java object was created first and this peer is being attached to
            // it; returning here keeps one Java object per peer.
            if (Handle != IntPtr.Zero)
                return;

            // Three local string references, all released in the finally block even if
            // construction throws.
            var native_rspCode = JNIEnv.NewString (rspCode);
            var native_message = JNIEnv.NewString (message);
            var native_receipt = JNIEnv.NewString (receipt);
            try {
                // Slot order mirrors the descriptor: J amount, J crn, String rspCode, String
                // message, Z result, String receipt; a mismatch would silently pass values to the
                // wrong Java parameters.
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (crn);
                __args [2] = new JniArgumentValue (native_rspCode);
                __args [3] = new JniArgumentValue (native_message);
                __args [4] = new JniArgumentValue (result);
                __args [5] = new JniArgumentValue (native_receipt);
                // Creating against GetType() gives a managed subclass its own Java class instead
                // of plain RefundRsp.
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", GetType (), __args);
                // Adopts the new object's local reference and binds it to this peer, which must
                // happen before FinishCreateInstance runs the constructor on it.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
            } finally {
                // The temporary strings are no longer needed once the Java constructor has run or
                // failed.
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
            }
        }

        /// <summary>
        /// Delegate for Java calls to getAmount, created once by GetGetAmountHandler and then
        /// reused.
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
        /// Called from Java: resolves the managed peer without adopting the borrowed reference and
        /// returns Amount, so a managed override decides the value.
        /// </summary>
        static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.RefundRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.RefundRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Passes the receipt back to Java as a newly created local string reference.
            return JNIEnv.NewString (__this.Receipt);
        }
#pragma warning restore 0169

        public virtual unsafe long Amount {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='RefundRsp']/method[@name='getAmount' and count(parameter)=0]"
            [Register ("getAmount", "()J", "GetGetAmountHandler")]
            get {
                try {
                    // No parameters and a long result ("()J"), so the argument pointer is null.
                    return _members.InstanceMethods.InvokeVirtualInt64Method ("getAmount.()J", this, null);
                } finally {
                }
            }
        }

        public virtual unsafe string Receipt {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='RefundRsp']/method[@name='getReceipt' and count(parameter)=0]"
            [Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get {
                try {
                    // The returned Java string is converted and its local reference released, so
                    // each read leaves no reference behind.
                    return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getReceipt.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='RefundRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
        [Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/RefundRsp;", "")]
        public static unsafe Com.Ellevia.Psconnector.Messages.Response.RefundRsp Decode (Com.Ellevia.Psecr.Tlv.TLVContainer container)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null container goes to Java as a null reference; otherwise its handle is
                // passed.
                __args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/RefundRsp;", __args);
                // Adopts the returned local reference, reusing a managed peer already bound to
                // that object or creating one through the protected wrapping constructor.
                return global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.RefundRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Prevents container from being collected while Java still uses its handle.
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
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.RefundRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Hands Java a new local reference to the managed Encode result.
            return JNIEnv.ToLocalJniHandle (__this.Encode ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='RefundRsp']/method[@name='encode' and count(parameter)=0]"
        [Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
        {
            try {
                // Wraps the TLVContainer Java returns, adopting its local reference.
                return global::Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='RefundRsp']/constructor[@name='RefundRsp' and count(parameter)=7 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='byte[]']]"
        [Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe RefundRsp (long amount, long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            var native_rspCode = JNIEnv.NewString (rspCode);
            var native_message = JNIEnv.NewString (message);
            var native_receipt = JNIEnv.NewString (receipt);
            // customTlv is copied into a Java byte[] for the call and copied back afterwards.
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
                // For a caller-supplied array only: copies the Java array's bytes back into
                // customTlv so Java-side changes reach the caller, then frees the local reference.
                if (customTlv != null) {
                    JNIEnv.CopyArray (native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef (native_customTlv);
                }
                // Keeps customTlv alive until the copy-back has completed.
                GC.KeepAlive (customTlv);
            }
        }

        /// <summary>
        /// Member table shared by all of RefundRsp's wrappers: maps the JNI class name to this type
        /// and caches method IDs resolved from the signature strings above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/RefundRsp", typeof (RefundRsp));
    }
}
