using System;
using Android.Runtime;
using Java.Interop;


namespace Com.Ellevia.Psconnector.Messages.Request
{
	/// <summary>
	/// <para>Balance falls into the category of Request Message. Like all other Request Message class, 
	/// when Acquirer Client needs to create a Request Message, it should first instantiate the Request Message class (Balance), 
	/// then invokes methods specific to Balance to set parameters (if any), 
	/// then invoke encode() to generate as a <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> which is ready for transmission.</para>
	/// <para>Balance is relevant to Balance <see cref="T:Com.ElleVia.PSConnector.Messages.Response.BalanceRsp" />.</para>
	/// </summary>
	/// <example>
	/// <code>
	/// //this is a sample demonstrate how the SDK create an Balance Request Message.
	/// TLVContainer container = new Balance(crn).encode();
	/// </code>
	/// </example>
	[Register ("com/ellevia/psconnector/messages/request/Balance", DoNotGenerateAcw=true)]
	public class Balance : BaseRequest, IMessage
	{
		static Delegate? cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			// Built once and cached. The name GetEncodeHandler is referenced as a string by the
			// Register attribute on Encode.
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// The this reference stays owned by the JNI caller. The encoded container is returned
			// to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Request.Balance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Encode an object to <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> for transmission</para>
		/// </summary>
		/// <returns>The encoded <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> to be transmitted.</returns>
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapper takes over the returned local reference.
				return Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// This name must match the Register attribute, because member ids are resolved against
		/// this class.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/ellevia/psconnector/messages/request/Balance", typeof (Balance));
		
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
		/// Wraps an existing Java Balance, such as the result of Decode, without constructing a new
		/// one.
		/// </summary>
		protected Balance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Balance']/constructor[@name='Balance' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register (".ctor", "(J)V", "")]
		public unsafe Balance (long crn) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If Java already created the instance, no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (crn);
			// The handle is bound before the Java constructor runs, so calls back into managed
			// code during construction reach this object.
			var __r = _members.InstanceMethods.StartCreateInstance ("(J)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Balance']/constructor[@name='Balance' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='byte[]']]"
		[Register (".ctor", "(J[B)V", "")]
		public unsafe Balance (long crn, byte[]? customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The custom TLV bytes go to Java as a new array, which the finally block releases.
			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(J[B)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(J[B)V", this, __args);
			} finally {
				// Changes the Java constructor made to the array are copied back into the caller's
				// bytes. This happens only when the caller passed an array.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}


				// Keeps the caller's array reachable until the copy back has finished.
				GC.KeepAlive (customTlv);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Balance']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Balance;", "")]
		public static unsafe Com.Ellevia.Psconnector.Messages.Request.Balance? Decode (Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is sent as a Java null.
				__args [0] = new JniArgumentValue (container == null ? IntPtr.Zero : ((Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Balance;", __args);
				return Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Request.Balance> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (container);
			}
		}

	}
}
