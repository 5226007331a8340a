using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;


namespace Com.Ellevia.Psconnector.Messages.Response
{
	/// <summary>
	/// <para>VoidRsp falls into the category of Response Message. Like all other Response Message, When Acquirer Client received any Response Message, 
	/// one should first decode the Response Message, obtain the response message payload generics, 
	/// then determine the payload identity conveyed in RSP_CODE, and select the proper application logic for post process. </para>
	/// <para>VoidRspis relevant to Void <see cref="T:Com.ElleVia.PSConnector.Messages.Request.Void" /> (refer to <see cref="T:Com.ElleVia.PSConnector.ResultCode" />
	/// for more details).</para>
	/// </summary>
	/// <example>
	/// <code>
	/// //this is a sample demonstrate how the SDK handle the Response Message in Async Mode.
	/// public void onReceiveResponse(BaseResponse response) {
	///    BaseResponse rspGeneric = ResponseFactory.decodeResponse(response);
	///    VoidRsp rsp = (VoidRsp)rspGeneric;
	///    Log.d(TAG, rsp+"");
	/// 
	///    String resposeCode = rspGeneric.getRspCode();
	///    if(resposeCode.equals(ResultCode.ERR_NO_ERROR)) {
	///        Log.i(TAG, "No Error Occured");
	///    }else {
	///        Log.i(TAG, "Other ResultCode:" + resposeCode);
	///    }
	///    Log.i(TAG, "Receipt:\n" + rsp.getReceipt());
	///    if (!amount.equals(rsp.getAmount())) {
	///        Log.e(TAG, "Void: amount mismatch");
	///    }
	///    if (!crn.equals(rsp.getCrn())) {
	///        Log.e(TAG, "Void: crn mismatch");
	///    }
	/// }
	/// </code>
	/// </example>
	[Register ("com/ellevia/psconnector/messages/response/VoidRsp", DoNotGenerateAcw=true)]
	public class VoidRsp : BaseResponse, IMessage
	{
		/// <summary>
		/// 
		/// <para>Returns the amount of the approved transaction where it is relevant, as a numeric value representing the amount (e.g. 1031L = $USD 10.31). 
		/// If this response message does not return any amount where applicable, it may return as a zero.</para>
		/// </summary>
		public virtual unsafe long Amount
		{
			[Register ("getAmount", "()J", "GetGetAmountHandler")]
			get {
				const string __id = "getAmount.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		
		/// <summary>
		/// <para>Returns the receipt string which returned from PED or back-end processor to PT as is.
		/// The format and content of this string is determined by PED and/or back-end processor, and it’s out of the control of SDK</para>
		/// </summary>
		public virtual unsafe string Receipt
		{
			[Register ("getReceipt", "()Ljava/lang/String;", "GetGetReceiptHandler")]
			get {
				const string __id = "getReceipt.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Created on first use and cached. Java reaches n_Encode through this delegate when encode
		/// is overridden in managed code. The Register attribute on Encode names GetEncodeHandler
		/// as a string, so renaming it breaks the lookup.
		/// </summary>
		static Delegate? cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// The incoming this reference belongs to the JNI caller, so ownership is not
			// transferred. The resulting container goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.VoidRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}
#pragma warning restore 0169
		
		/// <summary>
		/// <para>Encode an object to <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> for transmission</para>
		/// </summary>
		/// <returns>The encoded <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> to be transmitted.</returns>
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// The id is the Java method name followed by its JNI signature. It must change
			// together with the Java encode method.
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// becomes responsible for releasing it.
				return Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// This class name must match the Register attribute on the class, because every member id
		/// is resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/ellevia/psconnector/messages/response/VoidRsp", typeof (VoidRsp));
		
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The class and the managed type tell the runtime whether a call is on VoidRsp itself or
		/// on a managed subclass. The subclass case decides how base calls are dispatched.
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
		/// The runtime uses this constructor to wrap a Java instance that already exists, such as
		/// the one Decode returns. It creates nothing on the Java side.
		/// </summary>
		protected VoidRsp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate? cb_getAmount;
#pragma warning disable 0169
		static Delegate GetGetAmountHandler ()
		{
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetAmount);
			return cb_getAmount;
		}

		/// <summary>
		/// Reached from Java through the cached delegate. The "()J" signature fixes the result as a
		/// Java long.
		/// </summary>
		static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.VoidRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount;
		}
#pragma warning restore 0169

		static Delegate? cb_getReceipt;
#pragma warning disable 0169
		static Delegate GetGetReceiptHandler ()
		{
			if (cb_getReceipt == null)
				cb_getReceipt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReceipt);
			return cb_getReceipt;
		}

		static IntPtr n_GetReceipt (IntPtr jnienv, IntPtr native__this)
		{
			// The managed string becomes a new Java string, which Java then owns.
			return JNIEnv.NewString (Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.VoidRsp> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Receipt);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='VoidRsp']/constructor[@name='VoidRsp' and count(parameter)=6 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String']]"
		[Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", "")]
		public unsafe VoidRsp (long amount, long crn, string? rspCode, string? message, bool result, string? receipt) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A bound handle means a Java instance already exists for this object. Creating
			// another would leave two Java objects behind one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a local reference that is deleted in the finally block, so none
			// is left behind if the Java constructor throws.
			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_receipt = JNIEnv.NewString (receipt);
			try {
				// The slot order must follow the signature: two longs, two strings, a boolean,
				// then the receipt string.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue (crn);
				__args [2] = new JniArgumentValue (native_rspCode);
				__args [3] = new JniArgumentValue (native_message);
				__args [4] = new JniArgumentValue (result);
				__args [5] = new JniArgumentValue (native_receipt);
				// GetType() lets a managed subclass get its own Java counterpart. The handle is
				// bound before FinishCreateInstance runs the Java constructor, so callbacks made
				// during construction find this object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_rspCode);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_receipt);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='VoidRsp']/constructor[@name='VoidRsp' and count(parameter)=7 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='byte[]']]"
		[Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;[B)V", "")]
		public unsafe VoidRsp (long amount, long crn, string? rspCode, string? message, bool result, string? receipt, byte[]? customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_rspCode = JNIEnv.NewString (rspCode);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_receipt = JNIEnv.NewString (receipt);
			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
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
				// Only a non-null array has a Java copy. Any change the Java constructor made to
				// that copy is written back into the caller's array before the reference is
				// deleted.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}


				// Keeps the caller's array reachable until the copy back has finished.
				GC.KeepAlive (customTlv);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='VoidRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/VoidRsp;", "")]
		public static unsafe Com.Ellevia.Psconnector.Messages.Response.VoidRsp? Decode (Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is passed as a Java null. What decode then returns is decided
				// on the Java side.
				__args [0] = new JniArgumentValue (container == null ? IntPtr.Zero : ((Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/VoidRsp;", __args);
				return Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Response.VoidRsp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the container's wrapper alive until the static call has returned, so its
				// Java reference is not released mid-call.
				GC.KeepAlive (container);
			}
		}

	}
}
