/*
 * Connects a Java listener that has one no-argument completion callback to .NET, in both
 * directions. IOnBindListenerInvoker wraps a Java object that already implements the interface.
 * Its constructor checks the handle's type and keeps a global reference to the object's class, and
 * OnBindComplete then calls the Java method through JNI with a method ID it looks up once.
 * IOnBindListenerImplementor works the other way: it backs a Java object whose callback arrives in
 * its OnBindComplete, which calls the Handler delegate with the stored sender.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/OnBindListener", DoNotGenerateAcw=true)]
	public interface IOnBindListener : global::Android.Runtime.IJavaObject {

		void OnBindComplete ();

	}

	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/OnBindListener", DoNotGenerateAcw=true)]
	internal class IOnBindListenerInvoker : global::Java.Lang.Object, IOnBindListener {
		/// <summary>
		/// Member table keyed by the Java interface name. Both java_class_ref and JniPeerMembers
		/// read from it, so the name must match the Java side exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/OnBindListener", typeof (IOnBindListenerInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Returns the wrapped object's own class rather than the interface, so lookups run
			// against the concrete Java implementation.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IOnBindListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnBindListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before the handle is adopted. A handle to an
		/// object that doesn't implement the interface fails with InvalidCastException instead of
		/// being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "pl.telbenex.smartsdk.OnBindListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field after the delete makes a repeated Dispose skip the delete instead
			// of freeing the same global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnBindListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a reference that is local to this JNI frame. It is promoted
			// to the global class_ref, and the local reference is freed at once.
			IntPtr lrefClass = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (lrefClass);
			JNIEnv.DeleteLocalRef (lrefClass);
		}

		static Delegate cb_onBindComplete;
#pragma warning disable 0169
		static Delegate GetOnBindCompleteHandler ()
		{
			if (cb_onBindComplete == null)
				cb_onBindComplete = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnBindComplete);
			return cb_onBindComplete;
		}

		static void n_OnBindComplete (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of native__this with the JNI caller; this lookup only
			// finds or creates the managed peer.
			global::Java.Lang.Object.GetObject<IOnBindListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).OnBindComplete ();
		}
#pragma warning restore 0169

		IntPtr id_onBindComplete;
		public unsafe void OnBindComplete ()
		{
			// Looked up on the first call and cached per instance. The signature ()V means no
			// arguments and a void result.
			if (id_onBindComplete == IntPtr.Zero)
				id_onBindComplete = JNIEnv.GetMethodID (class_ref, "onBindComplete", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onBindComplete);
		}

	}

	[global::Android.Runtime.Register ("mono/pl/telbenex/smartsdk/OnBindListenerImplementor")]
	internal sealed class IOnBindListenerImplementor : global::Java.Lang.Object, IOnBindListener {
		object sender;

		public EventHandler Handler;

		/// <summary>
		/// The Java peer is allocated first and bound to this object, which takes ownership of the
		/// local reference. Only after that does FinishCreateInstance run its no-argument
		/// constructor.
		/// </summary>
		public IOnBindListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/pl/telbenex/smartsdk/OnBindListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnBindComplete ()
		{
			// Handler is read once into a local, so a handler removed on another thread between
			// the check and the call can't lead to a null call.
			var __h = Handler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		internal static bool __IsEmpty (IOnBindListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
