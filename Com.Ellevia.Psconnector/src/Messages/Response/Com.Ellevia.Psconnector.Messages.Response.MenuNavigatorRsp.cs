/*
 * Wraps the Java MenuNavigatorRsp class for managed use over JNI. A response is built from crn and
 * a result flag, optionally with raw custom TLV bytes. These are handed to the matching Java
 * constructor, and the returned object is kept as this peer's handle. Decode builds a response
 * from a TLVContainer and Encode produces a container from one. Java reaches a managed override of
 * Encode through n_Encode, whose delegate GetEncodeHandler supplies.
 */
#pragma warning disable 1591
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Response {
	/// <summary>
	/// Bound to the existing Java class, so no Java wrapper class is made for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/response/MenuNavigatorRsp", DoNotGenerateAcw=true)]
	public class MenuNavigatorRsp : global::Com.Ellevia.Psconnector.Messages.Response.BaseResponse, global::Com.Ellevia.Psconnector.Messages.IMessage {
		/// <summary>
		/// Lookup table that every member here uses to find its Java counterpart by name and JNI
		/// signature.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ellevia/psconnector/messages/response/MenuNavigatorRsp", typeof (MenuNavigatorRsp));

		/// <summary>
		/// Hides the base class_ref so this level reports the MenuNavigatorRsp Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object, for example one returned by
		/// Decode.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "Constructor required for JNI marshaling")]
		protected MenuNavigatorRsp (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Makes inherited Java.Lang.Object calls resolve against this type's member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle for this level of the hierarchy, paired with ThresholdType.
		/// </summary>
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


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='MenuNavigatorRsp']/constructor[@name='MenuNavigatorRsp' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(JZ)V", "")]
		public unsafe MenuNavigatorRsp (long crn, bool result)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already set, as when Java made the object and the
			// runtime is attaching this peer.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Two slots for signature (JZ): the long crn, then the boolean result.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (crn);
			__args [1] = new global::Java.Interop.JniArgumentValue (result);
			var __r = _members.InstanceMethods.StartCreateInstance ("(JZ)V", ((object) this).GetType (), __args);
			// The handle is set before the Java constructor runs in FinishCreateInstance, so
			// callbacks during construction can find this peer.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JZ)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='MenuNavigatorRsp']/constructor[@name='MenuNavigatorRsp' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='boolean'] and parameter[3][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(JZ[B)V", "")]
		public unsafe MenuNavigatorRsp (long crn, bool result, byte[]? customTlv)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Local reference to a Java copy of the bytes; the finally block deletes it only when
			// customTlv is non-null.
			global::System.IntPtr native_customTlv = global::Android.Runtime.JNIEnv.NewArray (customTlv);
			try {
				// Three slots for (J, Z, [B), in Java parameter order.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (crn);
				__args [1] = new global::Java.Interop.JniArgumentValue (result);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JZ[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JZ[B)V", this, __args);
			} finally {
				// Copies the Java array back into customTlv, so changes made on the Java side
				// reach the caller, then frees the reference.
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps the managed array alive until the copy back is done.
				global::System.GC.KeepAlive (customTlv);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.response']/class[@name='MenuNavigatorRsp']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/MenuNavigatorRsp;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Response.MenuNavigatorRsp? Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			// Static factory that asks Java to decode the container into a MenuNavigatorRsp.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container becomes a zero handle, which is Java null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/response/MenuNavigatorRsp;", __args);
				// Returns the existing peer or a new wrapper for the Java result, or null if Java
				// returned null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.MenuNavigatorRsp> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Prevents container from being collected while Java still uses its handle.
				global::System.GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// Delegate for the encode callback, cached after GetEncodeHandler first builds it.
		/// </summary>
		static Delegate? cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		/// <summary>
		/// Called from Java when a managed subclass overrides Encode; the result goes back as a new
		/// local reference, or zero for null.
		/// </summary>
		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Response.MenuNavigatorRsp __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Response.MenuNavigatorRsp> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks the Java object to encode itself into a TLVContainer.
		/// </summary>
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer? Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			
			// No arguments are passed, so null is given for the argument list.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

	}
}
#pragma warning restore 1591
