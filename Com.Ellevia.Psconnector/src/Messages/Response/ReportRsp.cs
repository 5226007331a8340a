/*
 * Wraps a Java report-response object so that managed code can build it, read its receipt, and
 * turn it into or out of a TLV container. All real work runs in Java through JNI. The constructors
 * create the Java peer and bind its handle to this instance. The Receipt getter and Encode then
 * call Java methods on that peer, and the static Decode asks the Java class to build a new peer
 * from a container. The n_ callbacks and their cached delegates carry calls the other way, from
 * Java into managed overrides. Every path goes through _members, the one Java class lookup shared
 * by all instances.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;
using Java.Lang;

namespace Com.Ellevia.Psconnector.Messages.Response
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='ReportRsp']"
    [global::Android.Runtime.Register("com/ellevia/psconnector/messages/response/ReportRsp", DoNotGenerateAcw = true)]
    public class ReportRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage
    {
        /// <summary>
        /// Hides the base class's class_ref, so code in this assembly gets the JNI class handle for
        /// this Java class and not the parent's.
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
        /// The runtime uses this to wrap a Java object that already exists. The transfer value says
        /// whether this instance takes over the passed reference or leaves it with its owner.
        /// </summary>
        protected ReportRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Created once for the type. It maps the JNI class name to this managed type and caches
        /// the method IDs found through the "name.signature" strings below.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/response/ReportRsp", typeof (global::Com.Ellevia.Psconnector.Messages.Response.ReportRsp));

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='ReportRsp']/constructor[@name='ReportRsp' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(JZLjava/lang/String;)V", "")]
        public unsafe ReportRsp (long crn, bool result, string receipt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java peer is already attached, making a second Java object would leave this
            // instance bound to the wrong one, so construction stops here.
            if (Handle != IntPtr.Zero)
                return;

            // Creates a JNI local reference for the string. The finally block frees it whether or
            // not construction throws.
            IntPtr native_receipt = JNIEnv.NewString (receipt);
            try {
                // The arguments live on the stack and must follow the signature order. J is long
                // (crn), Z is boolean (result), Ljava/lang/String; is receipt, and the trailing V
                // is the void return.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (crn);
                __args [1] = new JniArgumentValue (result);
                __args [2] = new JniArgumentValue (native_receipt);
                // Passing GetType() lets a managed subclass get a Java object of its own Java type
                // instead of a plain ReportRsp.
                var __r = _members.InstanceMethods.StartCreateInstance ("(JZLjava/lang/String;)V", this.GetType (), __args);
                // The handle is bound before FinishCreateInstance, so a Java constructor that
                // calls back into managed code finds this instance. TransferLocalRef means this
                // object takes over the local reference.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JZLjava/lang/String;)V", this, __args);
            } finally {
                // JNI local references are limited per frame, so each one made for an argument is
                // released here.
                JNIEnv.DeleteLocalRef (native_receipt);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='ReportRsp']/constructor[@name='ReportRsp' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]']]"
        [global::Android.Runtime.Register (".ctor", "(JZLjava/lang/String;[B)V", "")]
        public unsafe ReportRsp (long crn, bool result, string receipt, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_receipt = JNIEnv.NewString (receipt);
            // Copies customTlv into a new Java byte[]. The Java constructor works on that copy,
            // not on the managed array.
            IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (crn);
                __args [1] = new JniArgumentValue (result);
                __args [2] = new JniArgumentValue (native_receipt);
                __args [3] = new JniArgumentValue (native_customTlv);
                var __r = _members.InstanceMethods.StartCreateInstance ("(JZLjava/lang/String;[B)V", this.GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(JZLjava/lang/String;[B)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_receipt);
                // Copy-back and release run only for a non-null customTlv. CopyArray writes any
                // bytes the Java constructor changed back into the caller's array.
                if (customTlv != null) {
                    JNIEnv.CopyArray (native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef (native_customTlv);
                }
                // Keeps customTlv reachable until the copy-back above has finished.
                GC.KeepAlive (customTlv);
            }
        }

        /// <summary>
        /// Holds the delegate for the Java-to-managed path of getReceipt. GetGetReceiptHandler
        /// builds it once and reuses it afterwards.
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
        /// Runs when Java calls getReceipt on an object whose managed type overrides Receipt.
        /// DoNotTransfer is used because the this reference stays with the Java caller. The result
        /// goes back to Java as a new string reference.
        /// </summary>
        static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.ReportRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Receipt);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='ReportRsp']/method[@name='getReceipt' and count(parameter)=0]"
        public virtual unsafe string Receipt {
            [Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get {
                const string __id = "getReceipt.()Ljava/lang/String;";

                // The id joins the method name and its JNI signature. For a plain ReportRsp the
                // invoker calls Java virtually. For a managed subclass it calls non-virtually, so
                // an override that calls base.Receipt reaches Java instead of looping back through
                // n_GetReceipt.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the returned Java string to a C# string and releases its local
                // reference.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='ReportRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
        [Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/ReportRsp;", "")]
        public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.ReportRsp Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null container reaches Java as a null reference. Otherwise only its raw handle
                // is passed.
                __args [0] = new JniArgumentValue ((object) container == null ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/ReportRsp;", __args);
                // GetObject returns the managed wrapper for the Java result and takes over the
                // local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.ReportRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Only the raw handle went to Java, so container must stay alive until the call
                // returns. Otherwise its collection could release that reference mid-call.
                GC.KeepAlive (container);
            }
        }

        /// <summary>
        /// Holds the delegate that routes Java calls to encode into a managed Encode override.
        /// GetEncodeHandler fills it on first use.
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
        /// Runs a managed Encode override and hands Java a local reference to the container it
        /// returned.
        /// </summary>
        static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.ReportRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Encode ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='ReportRsp']/method[@name='encode' and count(parameter)=0]"
        [Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
        {
            const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";

            // Follows the same virtual or non-virtual choice as Receipt. The Java result is
            // wrapped as a TLVContainer and the local reference is taken over.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
