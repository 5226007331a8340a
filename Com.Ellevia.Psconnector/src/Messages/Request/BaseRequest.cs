/*
 * Gives managed code access to the Java request base class that message types such as Balance
 * extend, and lets Java reach overrides made in managed subclasses. Calls from C# to Java go
 * through the shared static _members table, keyed by the Java class name. Calls from Java to C# go
 * the other way: each n_ method finds the managed peer of the Java object and forwards to the
 * virtual property or method. The lazily created delegate behind each n_ method is returned by the
 * Get...Handler method named in that member's Register attribute. BaseRequestInvoker is a concrete
 * subclass, so a Java BaseRequest instance can be given a managed wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Com.Ellevia.Psconnector.Messages.Request
{
	/// <summary>
	/// <para>BaseRequest is the base class of all Request Message class.</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/BaseRequest", DoNotGenerateAcw=true)]
	public abstract class BaseRequest : global::Java.Lang.Object {
		/// <summary>
		/// Holds the class lookup and method invocation for the Java class named in the string, and
		/// every Java call in BaseRequest goes through it; subclasses keep their own copy.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/BaseRequest", typeof (BaseRequest));

		/// <summary>
		/// Raw JNI handle of the Java class; `new` hides the member of the same name inherited from
		/// Java.Lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// These three overrides point the runtime at this class's own _members, so calls resolve
		/// against the BaseRequest Java class rather than a base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected BaseRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Stays null until Java first needs the getCrn callback, then holds the same delegate on
		/// every later request.
		/// </summary>
		static Delegate? cb_getCrn;
#pragma warning disable 0169
		static Delegate GetGetCrnHandler ()
		{
			if (cb_getCrn == null)
				cb_getCrn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetCrn);
			return cb_getCrn;
		}

		/// <summary>
		/// Java's getCrn lands here; DoNotTransfer leaves the reference with the JNI caller, and
		/// reading Crn lets a managed override answer.
		/// </summary>
		static long n_GetCrn (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Crn;
		}
#pragma warning restore 0169

		static Delegate? cb_encodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_;
#pragma warning disable 0169
		static Delegate GetEncodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_Handler ()
		{
			if (cb_encodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_ == null)
				cb_encodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EncodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_);
			return cb_encodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_;
		}

		static void n_EncodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tlv)
		{
			// Both handles are borrowed from the JNI caller, so neither wrapper takes ownership; a
			// zero native_tlv yields a null tlv.
			global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Ellevia.Psecr.Tlv.TLVDataContainer? tlv = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVDataContainer> (native_tlv, JniHandleOwnership.DoNotTransfer);
			__this.EncodeRequestFields (tlv);
		}
#pragma warning restore 0169

		static Delegate? cb_getCustomTLV;
#pragma warning disable 0169
		static Delegate GetGetCustomTLVHandler ()
		{
			if (cb_getCustomTLV == null)
				cb_getCustomTLV = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCustomTLV);
			return cb_getCustomTLV;
		}

		static IntPtr n_GetCustomTLV (IntPtr jnienv, IntPtr native__this)
		{
			// Copies the managed result into a new Java byte array, which is what Java receives.
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetCustomTLV ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='BaseRequest']/constructor[@name='BaseRequest' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='byte[]']]"
		[Register (".ctor", "(J[B)V", "")]
		public unsafe BaseRequest (long crn, byte[]? customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this instance, so creating
			// a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_customTlv = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (crn);
				__args [1] = new JniArgumentValue (native_customTlv);
				// The order is required: create the Java object for GetType(), so a subclass's own
				// Java class is used, bind it with SetHandle, then run the Java constructor with
				// the arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(J[B)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(J[B)V", this, __args);
			} finally {
				// Copies the Java array back into customTlv, picking up any change made by the
				// constructor, then frees the local reference; this is done only when a managed
				// array was passed.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}


				// Keeps customTlv reachable until the copy back has finished.
				GC.KeepAlive (customTlv);
			}
		}

		public virtual unsafe long Crn {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='BaseRequest']/method[@name='getCrn' and count(parameter)=0]"
			[Register ("getCrn", "()J", "GetGetCrnHandler")]
			get {
				const string __id = "getCrn.()J";
				try {
					// Uses virtual dispatch, so a Java subclass's getCrn override supplies the
					// value.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='BaseRequest']/method[@name='encodeRequestFields' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVDataContainer']]"
		[Register ("encodeRequestFields", "(Lcom/ellevia/psecr/tlv/TLVDataContainer;)V", "GetEncodeRequestFields_Lcom_ellevia_psecr_tlv_TLVDataContainer_Handler")]
		public virtual unsafe void EncodeRequestFields (global::Com.Ellevia.Psecr.Tlv.TLVDataContainer? tlv)
		{
			const string __id = "encodeRequestFields.(Lcom/ellevia/psecr/tlv/TLVDataContainer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null tlv is passed to Java as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue (tlv == null ? IntPtr.Zero : ((Java.Lang.Object) tlv).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps tlv and its Java object alive until the call returns.
				GC.KeepAlive (tlv);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='BaseRequest']/method[@name='getCustomTLV' and count(parameter)=0]"
		[Register ("getCustomTLV", "()[B", "GetGetCustomTLVHandler")]
		public virtual unsafe byte[] GetCustomTLV ()
		{
			const string __id = "getCustomTLV.()[B";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef frees the returned Java array's local reference once its bytes
				// are copied into the new byte[].
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

	}

	/// <summary>
	/// Concrete subclass so the abstract BaseRequest can be instantiated around an existing Java
	/// handle; its _members names the same Java class but records the invoker as the managed type.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/BaseRequest", DoNotGenerateAcw=true)]
	internal class BaseRequestInvoker : BaseRequest {

		public BaseRequestInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/BaseRequest", typeof (BaseRequestInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
