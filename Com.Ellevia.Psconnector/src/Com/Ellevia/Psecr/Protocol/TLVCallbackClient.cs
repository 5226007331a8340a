/*
 * Binds the asynchronous answer callback as an interface with no managed members, plus the invoker
 * the runtime uses to wrap Java objects of that type. The invoker refuses a handle whose class
 * does not implement the interface. It then holds the object's own class as a global reference
 * from construction until Dispose.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Ellevia.Psecr.Protocol
{
	/// <summary>
	/// Receives the answer of an asynchronous PSECRConnector.Execute. No member of it is called from managed code, so none is bound.
	/// </summary>
	[Register ("com/ellevia/psecr/protocol/TLVCallbackClient", "", "Com.Ellevia.Psecr.Protocol.ITLVCallbackClientInvoker")]
	public interface ITLVCallbackClient : IJavaObject
	{
	}

	[global::Android.Runtime.Register ("com/ellevia/psecr/protocol/TLVCallbackClient", DoNotGenerateAcw=true)]
	internal class ITLVCallbackClientInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psecr.Protocol.ITLVCallbackClient {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psecr/protocol/TLVCallbackClient", typeof (ITLVCallbackClientInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Ellevia.Psecr.Protocol.ITLVCallbackClient? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Protocol.ITLVCallbackClient> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A non-implementing object throws InvalidCastException naming both its actual Java
			// class and the expected one.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psecr.protocol.TLVCallbackClient"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference and zeroes the field, so a repeated Dispose call
			// skips the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITLVCallbackClientInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference would expire when the current JNI call returns, so it is
			// replaced by a global one and the local is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

	}
}
