/*
 * Exposes a Java response class to managed code through JNI, carrying an amount, a currency and a
 * receipt string. Four public constructors build the Java object. They differ only in whether a
 * message string and a customTlv byte array are passed, and each picks the Java constructor whose
 * JNI signature matches those arguments. Amount, Currency, Receipt and Encode forward to the Java
 * getters and encode through the shared _members lookup. The static n_ methods let Java calls
 * reach overrides in managed subclasses, using handlers named in the Register attributes. Decode
 * builds an instance from a TLVContainer on the Java side and returns its wrapper.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Response
{
    [Register("com/ellevia/psconnector/messages/response/GetRecordRsp", DoNotGenerateAcw = true)]
    public class GetRecordRsp : BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage
    {
        /// <summary>
        /// Holds the Java class and method IDs for this type. The JNI class name must match the
        /// Java class, or every call below fails to resolve.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/ellevia/psconnector/messages/response/GetRecordRsp", typeof(GetRecordRsp));

        /// <summary>
        /// Callback delegates are created on first request by the matching Get...Handler and then
        /// reused. Without locking, racing first calls may each build a delegate, and the later
        /// assignment stays.
        /// </summary>
        static Delegate cb_getAmount;
        static Delegate cb_getCurrency;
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
        /// Used when the runtime wraps a Java object that already exists. The transfer argument
        /// decides whether this wrapper owns the reference.
        /// </summary>
        protected GetRecordRsp(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(JJILjava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe GetRecordRsp(long amount, long crn, int currency, string rspCode, bool result, string receipt)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(JJILjava/lang/String;ZLjava/lang/String;)V";

            // A set handle means this wrapper is already bound to a Java object. Returning avoids
            // allocating a second one.
            if (Handle != IntPtr.Zero)
                return;

            // There is no message argument in this overload, so only two strings need local
            // references, and both are freed in the finally block.
            IntPtr native_rspCode = JNIEnv.NewString(rspCode);
            IntPtr native_receipt = JNIEnv.NewString(receipt);
            try
            {
                // The slots follow the signature J J I String Z String. So currency is a 32-bit
                // int in the third slot, ahead of rspCode.
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(amount);
                __args[1] = new JniArgumentValue(crn);
                __args[2] = new JniArgumentValue(currency);
                __args[3] = new JniArgumentValue(native_rspCode);
                __args[4] = new JniArgumentValue(result);
                __args[5] = new JniArgumentValue(native_receipt);
                // The order must hold. StartCreateInstance yields the Java object, SetHandle binds
                // it and takes over the local reference, and FinishCreateInstance completes
                // construction on that bound handle.
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Runs whether or not construction succeeded. The Java object keeps its own
                // references to the strings.
                JNIEnv.DeleteLocalRef(native_rspCode);
                JNIEnv.DeleteLocalRef(native_receipt);
            }
        }

        [Register(".ctor", "(JJILjava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe GetRecordRsp(long amount, long crn, int currency, string rspCode, bool result, string receipt, byte[] customTlv)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(JJILjava/lang/String;ZLjava/lang/String;[B)V";

            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_rspCode = JNIEnv.NewString(rspCode);
            IntPtr native_receipt = JNIEnv.NewString(receipt);
            // customTlv is copied into a fresh Java byte[] and passed as the seventh argument.
            IntPtr native_customTlv = JNIEnv.NewArray(customTlv);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[7];
                __args[0] = new JniArgumentValue(amount);
                __args[1] = new JniArgumentValue(crn);
                __args[2] = new JniArgumentValue(currency);
                __args[3] = new JniArgumentValue(native_rspCode);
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
                JNIEnv.DeleteLocalRef(native_receipt);
                // With a null customTlv there is no Java array, so copy-back and deletion are
                // skipped. Otherwise, changes the Java constructor made to the array are copied
                // into the caller's managed array before the local reference is freed.
                if (customTlv != null)
                {
                    JNIEnv.CopyArray(native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef(native_customTlv);
                }
                // Keeps the managed array reachable until the copy-back has finished.
                GC.KeepAlive(customTlv);
            }
        }

        /// <summary>
        /// Same as the six-argument overload, plus a message string between rspCode and result.
        /// Java picks its constructor by that extra String in the signature.
        /// </summary>
        [Register(".ctor", "(JJILjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
        public unsafe GetRecordRsp(long amount, long crn, int currency, string rspCode, string message, bool result, string receipt)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(JJILjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V";

            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_rspCode = JNIEnv.NewString(rspCode);
            IntPtr native_message = JNIEnv.NewString(message);
            IntPtr native_receipt = JNIEnv.NewString(receipt);
            try
            {
                // Seven slots for J J I String String Z String. result moves to the sixth slot,
                // because message now takes the fifth.
                JniArgumentValue* __args = stackalloc JniArgumentValue[7];
                __args[0] = new JniArgumentValue(amount);
                __args[1] = new JniArgumentValue(crn);
                __args[2] = new JniArgumentValue(currency);
                __args[3] = new JniArgumentValue(native_rspCode);
                __args[4] = new JniArgumentValue(native_message);
                __args[5] = new JniArgumentValue(result);
                __args[6] = new JniArgumentValue(native_receipt);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // All three string local references are released on both success and failure.
                JNIEnv.DeleteLocalRef(native_rspCode);
                JNIEnv.DeleteLocalRef(native_message);
                JNIEnv.DeleteLocalRef(native_receipt);
            }
        }

        [Register(".ctor", "(JJILjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
        public unsafe GetRecordRsp(long amount, long crn, int currency, string rspCode, string message, bool result, string receipt, byte[] customTlv)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(JJILjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V";

            if (Handle != IntPtr.Zero)
                return;

            // This overload has the most arguments. Three strings and one byte array each get a
            // local reference that the finally block must clean up.
            IntPtr native_rspCode = JNIEnv.NewString(rspCode);
            IntPtr native_message = JNIEnv.NewString(message);
            IntPtr native_receipt = JNIEnv.NewString(receipt);
            IntPtr native_customTlv = JNIEnv.NewArray(customTlv);
            try
            {
                // Eight slots in signature order: amount, crn, currency, rspCode, message, result,
                // receipt, customTlv. Changing the order would pass values to the wrong Java
                // parameters.
                JniArgumentValue* __args = stackalloc JniArgumentValue[8];
                __args[0] = new JniArgumentValue(amount);
                __args[1] = new JniArgumentValue(crn);
                __args[2] = new JniArgumentValue(currency);
                __args[3] = new JniArgumentValue(native_rspCode);
                __args[4] = new JniArgumentValue(native_message);
                __args[5] = new JniArgumentValue(result);
                __args[6] = new JniArgumentValue(native_receipt);
                __args[7] = new JniArgumentValue(native_customTlv);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // String references are always deleted. The array reference is handled only when
                // customTlv was given, after its contents are copied back.
                JNIEnv.DeleteLocalRef(native_rspCode);
                JNIEnv.DeleteLocalRef(native_message);
                JNIEnv.DeleteLocalRef(native_receipt);
                if (customTlv != null)
                {
                    JNIEnv.CopyArray(native_customTlv, customTlv);
                    JNIEnv.DeleteLocalRef(native_customTlv);
                }
                GC.KeepAlive(customTlv);
            }
        }

        /// <summary>
        /// The Register attribute on Amount's getter names this handler. It supplies the callback
        /// through which Java's getAmount reaches a managed override.
        /// </summary>
        static Delegate GetGetAmountHandler()
        {
            if (cb_getAmount == null)
                cb_getAmount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetAmount));
            return cb_getAmount;
        }

        static long n_GetAmount(IntPtr jnienv, IntPtr native__this)
        {
            // The caller owns native__this, so DoNotTransfer keeps the wrapper from deleting it.
            var __this = Java.Lang.Object.GetObject<GetRecordRsp>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Amount;
        }

        public virtual unsafe long Amount
        {
            [Register("getAmount", "()J", "GetGetAmountHandler")]
            get
            {
                const string __id = "getAmount.()J";
                // A virtual call, so an override in a Java subclass is honoured.
                return _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, null);
            }
        }

        /// <summary>
        /// Provides the callback that lets Java's getCurrency reach a managed override of Currency.
        /// </summary>
        static Delegate GetGetCurrencyHandler()
        {
            if (cb_getCurrency == null)
                cb_getCurrency = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetCurrency));
            return cb_getCurrency;
        }

        /// <summary>
        /// Returns the managed Currency value as a JNI int.
        /// </summary>
        static int n_GetCurrency(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<GetRecordRsp>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Currency;
        }

        public virtual unsafe int Currency
        {
            [Register("getCurrency", "()I", "GetGetCurrencyHandler")]
            get
            {
                const string __id = "getCurrency.()I";
                // Calls the Java getCurrency through the cached method ID.
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }
        }

        static Delegate GetGetReceiptHandler()
        {
            if (cb_getReceipt == null)
                cb_getReceipt = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetReceipt));
            return cb_getReceipt;
        }

        /// <summary>
        /// Gives Java a new local reference to a string built from the managed Receipt.
        /// </summary>
        static IntPtr n_GetReceipt(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<GetRecordRsp>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Receipt);
        }

        public virtual unsafe string Receipt
        {
            [Register("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
            get
            {
                const string __id = "getReceipt.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Converts the Java string to a managed string, and releases the local reference
                // returned by the call.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// A null container is sent as a zero handle, which Java sees as null.
        /// </summary>
        [Register("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/GetRecordRsp;", "")]
        public static unsafe GetRecordRsp Decode(TLVContainer container)
        {
            const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/GetRecordRsp;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(container == null ? IntPtr.Zero : container.Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                // The wrapper takes over the local reference that decode returned.
                return Java.Lang.Object.GetObject<GetRecordRsp>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Only the handle of container went into __args, so the object must stay alive
                // until the call returns.
                GC.KeepAlive(container);
            }
        }

        /// <summary>
        /// Provides the callback that lets Java's encode reach a managed override of Encode.
        /// </summary>
        static Delegate GetEncodeHandler()
        {
            if (cb_encode == null)
                cb_encode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Encode));
            return cb_encode;
        }

        static IntPtr n_Encode(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<GetRecordRsp>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed Encode result into a local reference for the Java caller.
            return JNIEnv.ToLocalJniHandle(__this.Encode());
        }

        [Register("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
        public virtual unsafe TLVContainer Encode()
        {
            const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
            // Wraps the returned TLVContainer and takes over its local reference.
            return Java.Lang.Object.GetObject<TLVContainer>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
