/*
 * Wraps a Java sale-with-cashback response object so that managed code can create it, read its
 * amount, cashback and receipt, and convert it into or out of a TLV container. The constructors
 * build the Java peer with JNI calls and bind its handle before the Java constructor finishes.
 * Each getter and Encode forwards to the matching Java method through the static _members table,
 * which every instance shares. Decode is static and asks Java to build a fresh peer from a
 * container. For each overridable Java method, a cached delegate and an n_ callback let Java reach
 * managed overrides in subclasses.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using Java.Lang;

namespace Com.Ellevia.Psconnector.Messages.Response
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']"
    [global::Android.Runtime.Register("com/ellevia/psconnector/messages/response/SaleCashbackRsp", DoNotGenerateAcw = true)]
    public class SaleCashbackRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage
    {
        /// <summary>
        /// Shadows the parent's class_ref, so code in this assembly gets the JNI class handle of
        /// this Java class.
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
        /// The runtime uses this to wrap a Java object that already exists. The transfer value
        /// decides whether this instance owns the passed reference or only borrows it.
        /// </summary>
        protected SaleCashbackRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Created once per type. It links the JNI class name to this managed type and caches the
        /// method IDs looked up by the "name.signature" strings in this class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/SaleCashbackRsp", typeof (global::Com.Ellevia.Psconnector.Messages.Response.SaleCashbackRsp));

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']/constructor[@name='SaleCashbackRsp' and count(parameter)=7 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='boolean'] and parameter[7][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(JJJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe SaleCashbackRsp (long amount, long cashback, long crn, string rspCode, string message, bool result, string receipt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An already attached peer means the Java object exists. Creating another would bind
            // this instance to a second, unrelated object.
            if (Handle != IntPtr.Zero)
                return;

            // Each NewString makes a JNI local reference. All three are freed in the finally
            // block, even when the Java constructor throws.
            IntPtr native_rspCode = JNIEnv.NewString (rspCode);
            IntPtr native_message = JNIEnv.NewString (message);
            IntPtr native_receipt = JNIEnv.NewString (receipt);
            try {
                // The order must match
                // "(JJJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V": three longs
                // (amount, cashback, crn), two strings (rspCode, message), a boolean (result) and
                // a string (receipt). Swapping amount and cashback would still match the signature
                // and would silently reach Java with the values exchanged.
                JniArgumentValue* __args = stackalloc JniArgumentValue [7];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (cashback);
                __args [2] = new JniArgumentValue (crn);
                __args [3] = new JniArgumentValue (native_rspCode);
                __args [4] = new JniArgumentValue (native_message);
                __args [5] = new JniArgumentValue (result);
                __args [6] = new JniArgumentValue (native_receipt);
                // Passing GetType() lets a managed subclass receive a Java object of its own Java
                // type.
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this.GetType (), __args);
                // The handle is bound before FinishCreateInstance, so callbacks from the Java
                // constructor resolve to this instance. TransferLocalRef makes this object the
                // owner of the reference.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
            } finally {
                // JNI local references are limited per frame, so each argument reference is
                // released once the constructor has run.
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']/constructor[@name='SaleCashbackRsp' and count(parameter)=8 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='boolean'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='byte[]']]"
        [global::Android.Runtime.Register (".ctor", "(JJJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe SaleCashbackRsp (long amount, long cashback, long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same early return as the shorter constructor: a peer that is already attached must
            // not be replaced.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_rspCode = JNIEnv.NewString (rspCode);
            IntPtr native_message = JNIEnv.NewString (message);
            IntPtr native_receipt = JNIEnv.NewString (receipt);
            // Copies customTlv into a new Java byte[]. Java sees that copy, not the managed array.
            IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
            try {
                // The order matches the seven-argument form with a trailing [B, a byte array that
                // here carries customTlv.
                JniArgumentValue* __args = stackalloc JniArgumentValue [8];
                __args [0] = new JniArgumentValue (amount);
                __args [1] = new JniArgumentValue (cashback);
                __args [2] = new JniArgumentValue (crn);
                __args [3] = new JniArgumentValue (native_rspCode);
                __args [4] = new JniArgumentValue (native_message);
                __args [5] = new JniArgumentValue (result);
                __args [6] = new JniArgumentValue (native_receipt);
                __args [7] = new JniArgumentValue (native_customTlv);
                var __r = _members.InstanceMethods.StartCreateInstance ("(JJJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this.GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JJJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_rspCode);
                JNIEnv.DeleteLocalRef (native_message);
                JNIEnv.DeleteLocalRef (native_receipt);
                // Only a non-null customTlv is copied back and released. CopyArray brings any
                // bytes the Java constructor changed back into the caller's array.
                if (customTlv != null) {
                    JNIEnv.CopyArray (native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef (native_customTlv);
                }
                // Keeps customTlv reachable until the copy-back has run.
                GC.KeepAlive (customTlv);
            }
        }

        /// <summary>
        /// Holds the delegate for Java calls to getAmount. GetGetAmountHandler builds it on first
        /// use and reuses it afterwards.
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
        /// Runs when Java calls getAmount on an object whose managed type overrides Amount. The
        /// long is returned directly, so no reference needs converting or freeing.
        /// </summary>
        static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleCashbackRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Amount;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']/method[@name='getAmount' and count(parameter)=0]"
        public virtual unsafe long Amount {
            [Register ("getAmount", "()J", "GetGetAmountHandler")]
            get {
                const string __id = "getAmount.()J";

                // Java's long maps directly to a C# long, so there is no handle to release. The
                // invoker calls Java non-virtually for managed subclasses, so base.Amount in an
                // override reaches Java and does not recurse.
                var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Holds the cashback delegate, filled lazily like cb_getAmount.
        /// </summary>
        static Delegate cb_getCashback;
#pragma warning disable 0169
        static Delegate GetGetCashbackHandler ()
        {
            if (cb_getCashback == null)
                cb_getCashback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetCashback);
            return cb_getCashback;
        }

        /// <summary>
        /// Java-to-managed path for getCashback. It reads a managed override of Cashback and
        /// returns the raw long.
        /// </summary>
        static long n_GetCashback (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleCashbackRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Cashback;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']/method[@name='getCashback' and count(parameter)=0]"
        public virtual unsafe long Cashback {
            [Register ("getCashback", "()J", "GetGetCashbackHandler")]
            get {
                const string __id = "getCashback.()J";

                // Same dispatch rule as Amount: virtual for this exact type, non-virtual for
                // subclasses.
                var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Holds the receipt delegate, built once by GetGetReceiptHandler.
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
        /// The this reference belongs to the Java caller, so it is wrapped with DoNotTransfer. The
        /// managed receipt returns to Java as a new string reference.
        /// </summary>
        static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleCashbackRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Receipt);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']/method[@name='getReceipt' and count(parameter)=0]"
        public virtual unsafe string Receipt {
            [Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get {
                const string __id = "getReceipt.()Ljava/lang/String;";

                // Invokes getReceipt on the peer, with the same virtual or non-virtual choice as
                // the other getters.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Turns the Java string into a C# string and releases its local reference.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
        [Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/SaleCashbackRsp;", "")]
        public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.SaleCashbackRsp Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null container reaches Java as a null reference. Otherwise only its raw handle
                // is passed.
                __args [0] = new JniArgumentValue ((object) container == null ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/SaleCashbackRsp;", __args);
                // Wraps the returned Java object and takes over its local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleCashbackRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // The container must outlive the call, because Java holds only its raw handle
                // until it returns.
                GC.KeepAlive (container);
            }
        }

        /// <summary>
        /// Holds the encode delegate, filled on the first GetEncodeHandler call.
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
        /// Lets Java reach a managed Encode override and returns a local reference to the container
        /// it produced.
        /// </summary>
        static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.SaleCashbackRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Encode ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='SaleCashbackRsp']/method[@name='encode' and count(parameter)=0]"
        [Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
        {
            const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";

            // Calls Java encode and wraps the resulting container, taking over its local
            // reference.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
