/*
 * Binds the dialog callback as an interface with no managed members and provides the invoker the
 * runtime wraps Java implementations in. Construction checks that the object's class implements
 * the interface. It then promotes the object's class to a global reference, which is held until
 * Dispose.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Ellevia.Psconnector.Pos
{
	/// <summary>
	/// Receives the terminal's dialogs during a PosModule transaction. No member of it is called from managed code, so none is bound.
	/// </summary>
	[Register ("com/ellevia/psconnector/pos/DialogCallback", "", "Com.Ellevia.Psconnector.Pos.IDialogCallbackInvoker")]
	public interface IDialogCallback : IJavaObject
	{
	}

	[global::Android.Runtime.Register ("com/ellevia/psconnector/pos/DialogCallback", DoNotGenerateAcw=true)]
	internal class IDialogCallbackInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Pos.IDialogCallback {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/pos/DialogCallback", typeof (IDialogCallbackInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Method lookups use the object's concrete class kept in class_ref, not the interface.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Ellevia.Psconnector.Pos.IDialogCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.IDialogCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle of another class throws InvalidCastException naming its actual class and
			// the expected interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psconnector.pos.DialogCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after the delete makes a repeated Dispose a no-op for this
			// reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDialogCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local reference from GetObjectClass lasts only for the current JNI frame, so a
			// global copy is kept and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

	}
}
