/*
 * Wraps a Java sale-response object so that managed code can create it, read its amount and
 * receipt, and convert it into or out of a TLV container. The constructors make the Java peer
 * through JNI and bind its handle before the Java constructor completes. Amount, Receipt and
 * Encode forward to Java methods using IDs cached in the shared static _members table. The static
 * Decode builds a new peer from a container. Cached delegates and n_ callbacks carry Java calls
 * into managed overrides when a subclass replaces these members.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using Java.Lang;

namespace Com.Ellevia.Psconnector.Messages.Response
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleRsp']"
    [global::Android.Runtime.Register("com/ellevia/psconnector/messages/response/SaleRsp", DoNotGenerateAcw = true)]
    public class SaleRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage
    {
        /// <summary>
        /// Hides the base class_ref, so code in this assembly gets the JNI class handle for this
        /// Java class.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java object. The transfer value says whether
        /// this instance owns the passed reference.
        /// </summary>
        protected SaleRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Created once per type. It ties the JNI class name to this managed type and caches method
        /// IDs for the "name.signature" strings below.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/SaleRsp", typeof (global::Com.Ellevia.Psconnector.Messages.Response.SaleRsp));

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleRsp']/constructor[@name='SaleRsp' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe SaleRsp (long amount, long crn, string rspCode, string message, bool result, string receipt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A peer that is already attached means the Java object exists, and making another
            // would rebind this instance to a different object.
            if (Handle != IntPtr.Zero)
                return;

            // Three JNI local references for the string arguments. The finally block frees them
            // even if construction throws.
            IntPtr native_rspCode = JNIEnv.NewString (rspCode);
            IntPtr native_message = JNIEnv.NewString (message);
            IntPtr native_receipt = JNIEnv.NewString (receipt);
            try {
                // The order follows
                // "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V": amount and crn
                // as longs, then rspCode and message as strings, result as boolean and receipt as
                // string. Two adjacent longs and two adjacent strings mean a swap would compile
                // and go unnoticed.
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (crn);
                __args [2] = new JniArgumentValue (native_rspCode);
                __args [3] = new JniArgumentValue (native_message);
                __args [4] = new JniArgumentValue (result);
                __args [5] = new JniArgumentValue (native_receipt);
                // Passing GetType() lets a managed subclass get a Java object of its own Java
                // type.
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this.GetType (), __args);
                // The handle is set before FinishCreateInstance, so any callback from the Java
                // constructor finds this instance. TransferLocalRef hands ownership of the
                // reference to this object.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
            } finally {
                // Local references are limited per JNI frame, so each argument reference is
                // released here.
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleRsp']/constructor[@name='SaleRsp' and count(parameter)=7 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='byte[]']]"
        [global::Android.Runtime.Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe SaleRsp (long amount, long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the other constructor: an attached peer is kept and no second Java
            // object is made.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_rspCode = JNIEnv.NewString (rspCode);
            IntPtr native_message = JNIEnv.NewString (message);
            IntPtr native_receipt = JNIEnv.NewString (receipt);
            // Copies customTlv into a new Java byte[]. The Java constructor works on that copy.
            IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
            try {
                // Same order as the shorter constructor, plus a trailing [B, a byte array that
                // here carries customTlv.
                JniArgumentValue* __args = stackalloc JniArgumentValue [7];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (crn);
                __args [2] = new JniArgumentValue (native_rspCode);
                __args [3] = new JniArgumentValue (native_message);
                __args [4] = new JniArgumentValue (result);
                __args [5] = new JniArgumentValue (native_receipt);
                __args [6] = new JniArgumentValue (native_customTlv);
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this.GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
                // Only a non-null customTlv is copied back and released. CopyArray writes any
                // bytes Java changed back into the caller's array.
                if (customTlv != null) {
                    JNIEnv.CopyArray (native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef (native_customTlv);
                }
                // Keeps customTlv alive until the copy-back has finished.
                GC.KeepAlive (customTlv);
            }
        }

        /// <summary>
        /// Holds the getAmount delegate. GetGetAmountHandler builds it once.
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
        /// Called from Java when a managed override of Amount exists. It returns the long directly,
        /// with no reference to free.
        /// </summary>
        static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Amount;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleRsp']/method[@name='getAmount' and count(parameter)=0]"
        public virtual unsafe long Amount {
            [Register ("getAmount", "()J", "GetGetAmountHandler")]
            get {
                const string __id = "getAmount.()J";

                // The long comes back as a primitive with no handle to release. Subclasses are
                // invoked non-virtually, so base.Amount inside an override reaches Java and not
                // itself.
                var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Holds the getReceipt delegate, built once and reused.
        /// </summary>
        static Delegate cb_getReceipt;
#pragma warning disable 0169
        static Delegate GetGetReceiptHandler ()
        {
            if (cb_getReceipt == null)
                cb_getReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReceipt);
            return cb_getReceipt;
        }

        /// <summary>
        /// The caller's this reference is borrowed, hence DoNotTransfer. The managed receipt
        /// returns to Java as a new string reference.
        /// </summary>
        static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Receipt);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleRsp']/method[@name='getReceipt' and count(parameter)=0]"
        public virtual unsafe string Receipt {
            [Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get {
                const string __id = "getReceipt.()Ljava/lang/String;";

                // Invokes getReceipt on the peer, with virtual or non-virtual dispatch depending
                // on whether this is a managed subclass.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the Java string and releases its local reference.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
        [Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/SaleRsp;", "")]
        public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.SaleRsp Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null container becomes a Java null. Otherwise only its handle is sent.
                __args [0] = new JniArgumentValue ((object) container == null ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/SaleRsp;", __args);
                // Wraps the returned Java object as a SaleRsp and takes over its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps container alive while Java uses its raw handle.
                GC.KeepAlive (container);
            }
        }

        /// <summary>
        /// Holds the encode delegate, created on the first GetEncodeHandler call.
        /// </summary>
        static Delegate cb_encode;
#pragma warning disable 0169
        static Delegate GetEncodeHandler ()
        {
            if (cb_encode == null)
                cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
            return cb_encode;
        }

        /// <summary>
        /// Routes a Java encode call to a managed Encode override and returns a local reference to
        /// its result.
        /// </summary>
        static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Encode ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleRsp']/method[@name='encode' and count(parameter)=0]"
        [Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
        {
            const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";

            // Calls Java encode with the same dispatch rule as the getters. The result is wrapped
            // as a TLVContainer that takes over the local reference.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
