/*
 * Binds a Java interface that has no managed members and supplies the invoker class the runtime
 * uses to wrap a Java object that implements it. The invoker checks the object's class before
 * wrapping. It keeps a global reference to the object's concrete class for its lifetime and
 * releases it on Dispose.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Ellevia.Psecr.Protocol.Engine
{
	/// <summary>
	/// The transport a PSECRConnector runs over (its TransportCallback is bound beside it). No member of it is called from managed code, so none is bound.
	/// </summary>
	[Register ("com/ellevia/psecr/protocol/engine/PSECRTransport", "", "Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransportInvoker")]
	public interface IPSECRTransport : IJavaObject
	{
	}

	[global::Android.Runtime.Register ("com/ellevia/psecr/protocol/engine/PSECRTransport", DoNotGenerateAcw=true)]
	internal class IPSECRTransportInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransport {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psecr/protocol/engine/PSECRTransport", typeof (IPSECRTransportInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the object's concrete class, held in class_ref, rather than the interface's
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransport? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.Engine.IPSECRTransport> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base constructor call, so a handle of the wrong class throws
		/// InvalidCastException before any wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psecr.protocol.engine.PSECRTransport"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPSECRTransportInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference valid only in the current JNI frame;
			// promoting it to a global one and freeing the local keeps the class usable until
			// Dispose.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

	}
}
