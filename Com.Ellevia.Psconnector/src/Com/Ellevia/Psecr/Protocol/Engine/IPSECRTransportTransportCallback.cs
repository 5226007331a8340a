/*
 * Exposes the Java callback interface PSECRTransport.TransportCallback to .NET and wraps Java
 * objects that implement it. When managed code calls OnReceived on the invoker, the byte array is
 * copied into a new Java array, the Java method runs on the wrapped object, and any changes are
 * copied back. Calls coming from Java go the other way through n_OnReceived_arrayBI, which the
 * Register attribute on the interface method reaches by naming GetOnReceived_arrayBIHandler. The
 * invoker holds a global reference to the wrapped object's class from construction until Dispose.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psecr.Protocol.Engine {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.ellevia.psecr.protocol.engine']/interface[@name='PSECRTransport.TransportCallback']"
	[Register ("com/ellevia/psecr/protocol/engine/PSECRTransport$TransportCallback", "", "Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransportTransportCallbackInvoker")]
	public partial interface IPSECRTransportTransportCallback : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psecr.protocol.engine']/interface[@name='PSECRTransport.TransportCallback']/method[@name='onReceived' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("onReceived", "([BI)V", "GetOnReceived_arrayBIHandler:Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransportTransportCallbackInvoker, Jalrera.ClientLib")]
		void OnReceived (byte[] p0, int p1);

	}

	/// <summary>
	/// Wraps a Java object that implements the callback interface; DoNotGenerateAcw means no
	/// Java-side wrapper class is produced for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psecr/protocol/engine/PSECRTransport$TransportCallback", DoNotGenerateAcw=true)]
	internal class IPSECRTransportTransportCallbackInvoker : global::Java.Lang.Object, IPSECRTransportTransportCallback {
		/// <summary>
		/// Member table keyed to the Java interface type, shared by every invoker instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psecr/protocol/engine/PSECRTransport$TransportCallback", typeof (IPSECRTransportTransportCallbackInvoker));

		/// <summary>
		/// Handle of the Java interface type itself, which Validate checks instances against; it
		/// differs from the per-instance class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the wrapped object's concrete class rather than the interface, so lookups
			// resolve against the real implementation.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance, created in the constructor and released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IPSECRTransportTransportCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransportTransportCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor because it is evaluated as that constructor's argument,
		/// so a handle of the wrong Java type is rejected with InvalidCastException before any
		/// wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psecr.protocol.engine.PSECRTransport.TransportCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is deleted at most once; zeroing it afterwards makes a
			// repeated Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPSECRTransportTransportCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current JNI frame,
			// so it is promoted to a global one and the local reference is released.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onReceived_arrayBI;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshaling delegate on first request and caches it in the static field, so
		/// every later registration reuses the same delegate.
		/// </summary>
		static Delegate GetOnReceived_arrayBIHandler ()
		{
			if (cb_onReceived_arrayBI == null)
				cb_onReceived_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnReceived_arrayBI);
			return cb_onReceived_arrayBI;
		}

		/// <summary>
		/// Entry point for Java calls: resolves the managed implementation without taking ownership
		/// of the incoming reference, then dispatches to it.
		/// </summary>
		static void n_OnReceived_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransportTransportCallback __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransportTransportCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray gives a managed copy of the Java array; after the call the copy is written
			// back, so the Java caller sees any writes the implementation made.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnReceived (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID looked up lazily against class_ref on the first call and reused for the
		/// lifetime of this invoker.
		/// </summary>
		IntPtr id_onReceived_arrayBI;
		public unsafe void OnReceived (byte[] p0, int p1)
		{
			if (id_onReceived_arrayBI == IntPtr.Zero)
				id_onReceived_arrayBI = JNIEnv.GetMethodID (class_ref, "onReceived", "([BI)V");
			// Java array built from p0; when p0 is non-null, Java-side writes are copied back into
			// p0 after the call and the local reference is then freed.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onReceived_arrayBI, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}

}
