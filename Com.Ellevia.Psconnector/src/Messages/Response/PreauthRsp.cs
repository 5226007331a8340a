/*
 * Wraps the Java class com/ellevia/psconnector/messages/response/PreauthRsp so .NET code can build
 * one, turn it into a TLV container with Encode, rebuild one from a container with Decode, and
 * read its amount and receipt. Every call goes through the static _members table, keyed by JNI
 * name-plus-signature strings that must match the Java methods exactly. Constructors marshal .NET
 * values into JNI arguments, create the Java object, attach it to this peer and release the
 * temporary references. The static n_ methods and their cached delegates work in the other
 * direction, letting Java call getAmount, getReceipt and encode on a managed subclass that
 * overrides them.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using Java.Lang;

namespace Com.Ellevia.Psconnector.Messages.Response {
    [Register("com/ellevia/psconnector/messages/response/PreauthRsp", DoNotGenerateAcw = true)]
    public class PreauthRsp : Com.Ellevia.Psconnector.Messages.Response.BaseResponse, Com.Ellevia.Psconnector.Messages.IMessage {
        /// <summary>
        /// Raw JNI handle of the wrapped Java class, read from _members rather than looked up
        /// again.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base Java.Lang.Object this class's member table, so inherited calls resolve
        /// methods on PreauthRsp's Java class rather than on a base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// The threshold class and type mark where this binding sits in the hierarchy; the runtime
        /// compares an instance against them to tell a plain PreauthRsp from a managed subclass.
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
        /// Lets the runtime wrap an existing Java object, as GetObject does in Decode; transfer
        /// says whether this peer takes over the passed reference or only borrows it.
        /// </summary>
        protected PreauthRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthRsp']/constructor[@name='PreauthRsp' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String']]"
        [Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe PreauthRsp (long amount, long crn, string rspCode, string message, bool result, string receipt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call leaves Handle zero, so a nonzero value means the Java object already
            // exists because construction started on the Java side; creating another would bind
            // this peer to a second, unrelated object.
            if (Handle != IntPtr.Zero)
                return;

            // Each string becomes a JNI local reference, and local references are limited per
            // native frame, so the finally block below must free all three.
            var native_rspCode = JNIEnv.NewString (rspCode);
            var native_message = JNIEnv.NewString (message);
            var native_receipt = JNIEnv.NewString (receipt);
            try {
                // Slot order must follow the signature: (JJ String String Z String)V reads long
                // amount, long crn, String rspCode, String message, boolean result, String
                // receipt, returning void; swapping two slots would feed values to the wrong Java
                // parameters.
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (crn);
                __args [2] = new JniArgumentValue (native_rspCode);
                __args [3] = new JniArgumentValue (native_message);
                __args [4] = new JniArgumentValue (result);
                __args [5] = new JniArgumentValue (native_receipt);
                // Passing GetType() means a managed subclass gets an instance of its own Java
                // class rather than plain PreauthRsp.
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", GetType (), __args);
                // The peer takes over the returned local reference; this has to happen before
                // FinishCreateInstance so the object is already bound to this peer when its
                // constructor completes.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
            } finally {
                // Runs on success and on exception alike; the Java object keeps whatever strings
                // it stored, so the temporary local references are no longer needed.
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
            }
        }

        /// <summary>
        /// Created on first request by GetGetAmountHandler, which the Register attribute on Amount
        /// names, and reused for every later request.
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
        /// Runs when Java calls getAmount on a managed subclass: it finds the managed peer without
        /// taking over the borrowed reference, then reads Amount, which resolves to the subclass
        /// override.
        /// </summary>
        static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString hands the Java caller a fresh local reference holding the receipt text.
            return JNIEnv.NewString (__this.Receipt);
        }
#pragma warning restore 0169

        public virtual unsafe long Amount {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthRsp']/method[@name='getAmount' and count(parameter)=0]"
            [Register ("getAmount", "()J", "GetGetAmountHandler")]
            get {
                try {
                    // "getAmount.()J" names a method with no parameters returning a Java long,
                    // which is why the argument pointer is null.
                    return _members.InstanceMethods.InvokeVirtualInt64Method ("getAmount.()J", this, null);
                } finally {
                }
            }
        }

        public virtual unsafe string Receipt {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthRsp']/method[@name='getReceipt' and count(parameter)=0]"
            [Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get {
                try {
                    // GetString with TransferLocalRef turns the returned java.lang.String into a
                    // .NET string and releases the local reference, so repeated reads do not
                    // accumulate references.
                    return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getReceipt.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
        [Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/PreauthRsp;", "")]
        public static unsafe Com.Ellevia.Psconnector.Messages.Response.PreauthRsp Decode (Com.Ellevia.Psecr.Tlv.TLVContainer container)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null container is passed to Java as a null reference (IntPtr.Zero); how decode
                // handles that is up to the Java method.
                __args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/PreauthRsp;", __args);
                // GetObject returns the managed peer already bound to the result if one exists,
                // otherwise builds one through the protected (IntPtr, JniHandleOwnership)
                // constructor, taking over the local reference.
                return global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps container reachable until the Java call returns, so its handle in __args
                // cannot be released by collection mid-call.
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
            var __this = global::Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.PreauthRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed Encode result goes back to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.Encode ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthRsp']/method[@name='encode' and count(parameter)=0]"
        [Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
        {
            try {
                // Wraps the TLVContainer returned by Java's encode in its managed peer, which
                // takes over the local reference.
                return global::Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='PreauthRsp']/constructor[@name='PreauthRsp' and count(parameter)=7 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='byte[]']]"
        [Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe PreauthRsp (long amount, long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            var native_rspCode = JNIEnv.NewString (rspCode);
            var native_message = JNIEnv.NewString (message);
            var native_receipt = JNIEnv.NewString (receipt);
            // Copies customTlv into a new Java byte[]; unlike the strings, this array is copied
            // back after the call.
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
                // Copy-back and release apply only to a caller-supplied array: CopyArray writes
                // the Java array's contents into customTlv, so any change the Java constructor
                // made to the bytes appears in the caller's array.
                if (customTlv != null) {
                    JNIEnv.CopyArray (native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef (native_customTlv);
                }
                // Keeps customTlv reachable until the copy-back above has finished.
                GC.KeepAlive (customTlv);
            }
        }

        /// <summary>
        /// Shared by every member above: binds the JNI class name to PreauthRsp and resolves, then
        /// caches, method IDs from the name-and-signature strings handed to InstanceMethods and
        /// StaticMethods.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/PreauthRsp", typeof (PreauthRsp));
    }
}
