/*
 * Exposes a Java response class to managed code through JNI. The two public constructors build a
 * new Java object from managed values, and Amount, Receipt and Encode forward each call to the
 * matching Java method through the shared _members lookup. The static n_ methods work in the other
 * direction. When Java calls getAmount, getReceipt or encode on an object whose managed type
 * overrides them, the runtime uses the handler named in each Register attribute, and the n_ method
 * finds the managed wrapper and calls the override. Decode hands a TLVContainer to the static Java
 * decode method and wraps the object it returns.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Response
{
    [Register("com/ellevia/psconnector/messages/response/CompletionRsp", DoNotGenerateAcw = true)]
    public class CompletionRsp : BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage
    {
        /// <summary>
        /// Caches the Java class and its method IDs, keyed by JNI signature. Every constructor,
        /// property and method below resolves its Java target through this field, so the class name
        /// string must match the Java class exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/ellevia/psconnector/messages/response/CompletionRsp", typeof(CompletionRsp));

        /// <summary>
        /// Filled lazily by the Get...Handler methods, so each callback is wrapped once and then
        /// reused. No lock guards this, so two racing first calls may each create a delegate, and
        /// the later assignment stays.
        /// </summary>
        static Delegate cb_getAmount;
        static Delegate cb_getReceipt;
        static Delegate cb_encode;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Lets the runtime wrap a Java object that already exists. The transfer argument says
        /// whether this wrapper takes over the JNI reference it is given.
        /// </summary>
        protected CompletionRsp(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe CompletionRsp(long amount, long crn, string rspCode, string message, bool result, string receipt)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V";

            // If the handle is already set, the base constructor has already bound this wrapper to
            // a Java object. Returning here avoids creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Each string becomes a JNI local reference, and each one is deleted in the finally
            // block.
            IntPtr native_rspCode = JNIEnv.NewString(rspCode);
            IntPtr native_message = JNIEnv.NewString(message);
            IntPtr native_receipt = JNIEnv.NewString(receipt);
            try
            {
                // The slots must follow the JNI signature in __id, which is J J String String Z
                // String. So amount and crn go first as 64-bit values, and result is the fifth,
                // boolean argument.
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(amount);
                __args[1] = new JniArgumentValue(crn);
                __args[2] = new JniArgumentValue(native_rspCode);
                __args[3] = new JniArgumentValue(native_message);
                __args[4] = new JniArgumentValue(result);
                __args[5] = new JniArgumentValue(native_receipt);
                // StartCreateInstance yields the new Java object. SetHandle binds this wrapper to
                // it and takes over the local reference. FinishCreateInstance then completes
                // construction against that handle, so SetHandle must stay between the two calls.
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Runs even if construction throws. Deleting these local references does not free
                // the strings the Java object now holds.
                JNIEnv.DeleteLocalRef(native_rspCode);
                JNIEnv.DeleteLocalRef(native_message);
                JNIEnv.DeleteLocalRef(native_receipt);
            }
        }

        [Register(".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe CompletionRsp(long amount, long crn, string rspCode, string message, bool result, string receipt, byte[] customTlv)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V";

            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_rspCode = JNIEnv.NewString(rspCode);
            IntPtr native_message = JNIEnv.NewString(message);
            IntPtr native_receipt = JNIEnv.NewString(receipt);
            // NewArray copies customTlv into a new Java byte[]. The copy back in the finally block
            // carries any change the Java constructor made to that array into the caller's managed
            // array.
            IntPtr native_customTlv = JNIEnv.NewArray(customTlv);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[7];
                __args[0] = new JniArgumentValue(amount);
                __args[1] = new JniArgumentValue(crn);
                __args[2] = new JniArgumentValue(native_rspCode);
                __args[3] = new JniArgumentValue(native_message);
                __args[4] = new JniArgumentValue(result);
                __args[5] = new JniArgumentValue(native_receipt);
                __args[6] = new JniArgumentValue(native_customTlv);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_rspCode);
                JNIEnv.DeleteLocalRef(native_message);
                JNIEnv.DeleteLocalRef(native_receipt);
                // A null customTlv has no Java array to copy back or delete. KeepAlive holds the
                // managed array reachable until the copy-back is done.
                if (customTlv != null)
                {
                    JNIEnv.CopyArray(native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef(native_customTlv);
                }
                GC.KeepAlive(customTlv);
            }
        }

        /// <summary>
        /// The Register attribute on Amount's getter names this method. It supplies the native
        /// callback that lets Java's getAmount reach a managed override.
        /// </summary>
        static Delegate GetGetAmountHandler()
        {
            if (cb_getAmount == null)
                cb_getAmount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetAmount));
            return cb_getAmount;
        }

        static long n_GetAmount(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the caller owns native__this, so the wrapper looked up
            // here must not take over or delete that reference.
            var __this = Java.Lang.Object.GetObject<CompletionRsp>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Amount;
        }

        public virtual unsafe long Amount
        {
            // Invoked virtually, so an override on the Java side answers as well.
            [Register("getAmount", "()J", "GetGetAmountHandler")]
            get
            {
                const string __id = "getAmount.()J";
                return _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, null);
            }
        }

        static Delegate GetGetReceiptHandler()
        {
            if (cb_getReceipt == null)
                cb_getReceipt = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetReceipt));
            return cb_getReceipt;
        }

        static IntPtr n_GetReceipt(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<CompletionRsp>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a new local reference, which passes to the JNI caller.
            return JNIEnv.NewString(__this.Receipt);
        }

        public virtual unsafe string Receipt
        {
            [Register("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get
            {
                const string __id = "getReceipt.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // TransferLocalRef converts the Java string and releases the local reference the
                // call returned.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// When container is null, a zero handle is passed, so Java receives null.
        /// </summary>
        [Register("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/CompletionRsp;", "")]
        public static unsafe CompletionRsp Decode(TLVContainer container)
        {
            const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/CompletionRsp;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(container == null ? IntPtr.Zero : container.Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return Java.Lang.Object.GetObject<CompletionRsp>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Only the raw handle of container went into __args, so the object is kept alive
                // until the Java call has returned.
                GC.KeepAlive(container);
            }
        }

        static Delegate GetEncodeHandler()
        {
            if (cb_encode == null)
                cb_encode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Encode));
            return cb_encode;
        }

        static IntPtr n_Encode(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<CompletionRsp>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the managed Encode result as a local reference for the Java caller.
            return JNIEnv.ToLocalJniHandle(__this.Encode());
        }

        [Register("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe TLVContainer Encode()
        {
            const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
            // The new wrapper takes over the local reference returned by the call.
            return Java.Lang.Object.GetObject<TLVContainer>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
