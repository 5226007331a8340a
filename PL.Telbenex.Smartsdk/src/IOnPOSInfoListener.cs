/*
 * Connects a Java listener that receives a POSInfo object to .NET, in both directions.
 * IOnPOSInfoListenerInvoker wraps an existing Java implementation: it validates the handle and
 * keeps a global reference to its class. Its OnReceive passes the POSInfo handle to the Java
 * method in a one-element argument array. Calls that come from Java enter through
 * n_OnReceive_Lpl_telbenex_smartsdk_data_POSInfo_, which finds the managed peers for the listener
 * and its argument and calls OnReceive. IOnPOSInfoListenerImplementor backs a Java object with
 * .NET code: it wraps each received POSInfo in a new POSInfoEventArgs and passes it to Handler
 * along with the stored sender.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/OnPOSInfoListener", DoNotGenerateAcw=true)]
	public interface IOnPOSInfoListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The third string names the handler factory method and the type that holds it. Renaming
		/// GetOnReceive_Lpl_telbenex_smartsdk_data_POSInfo_Handler or the invoker class without
		/// updating this string breaks callback registration.
		/// </summary>
		[Register ("onReceive", "(Lpl/telbenex/smartsdk/data/POSInfo;)V", "GetOnReceive_Lpl_telbenex_smartsdk_data_POSInfo_Handler:PL.Telbenex.Smartsdk.IOnPOSInfoListenerInvoker, PL.Telbenex.Smartsdk")]
		void OnReceive (global::PL.Telbenex.Smartsdk.Data.POSInfo p0);

	}

	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/OnPOSInfoListener", DoNotGenerateAcw=true)]
	internal class IOnPOSInfoListenerInvoker : global::Java.Lang.Object, IOnPOSInfoListener {
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/OnPOSInfoListener", typeof (IOnPOSInfoListenerInvoker));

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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IOnPOSInfoListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnPOSInfoListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object doesn't implement the Java listener is rejected here, before
			// the base constructor adopts it.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "pl.telbenex.smartsdk.OnPOSInfoListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnPOSInfoListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to the global class_ref, which Dispose later
			// frees, and the local reference is dropped straight away.
			IntPtr lrefClass = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (lrefClass);
			JNIEnv.DeleteLocalRef (lrefClass);
		}

		static Delegate cb_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_;
#pragma warning disable 0169
		static Delegate GetOnReceive_Lpl_telbenex_smartsdk_data_POSInfo_Handler ()
		{
			// The delegate is built once and then reused from the static field. The
			// _JniMarshal_PPL_V cast fixes the native shape: an environment pointer, a this
			// pointer and one object reference, with no result.
			if (cb_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_ == null)
				cb_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReceive_Lpl_telbenex_smartsdk_data_POSInfo_);
			return cb_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_;
		}

		static void n_OnReceive_Lpl_telbenex_smartsdk_data_POSInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both references belong to the JNI caller, hence DoNotTransfer; only the managed
			// peers are looked up or created here.
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.IOnPOSInfoListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.POSInfo> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnReceive (p0);
		}
#pragma warning restore 0169

		IntPtr id_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_;
		public unsafe void OnReceive (global::PL.Telbenex.Smartsdk.Data.POSInfo p0)
		{
			// The method ID is resolved against the concrete class on first use and cached for
			// this instance.
			if (id_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_ == IntPtr.Zero)
				id_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Lpl/telbenex/smartsdk/data/POSInfo;)V");
			// One slot holds the single argument. A null p0 is sent as a zero handle, which Java
			// receives as null.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onReceive_Lpl_telbenex_smartsdk_data_POSInfo_, __args);
		}

	}

	/// <summary>
	/// Carries the POSInfo from one onReceive call to event handlers; P0 can't be changed after
	/// construction.
	/// </summary>
	public class POSInfoEventArgs : global::System.EventArgs {

		public POSInfoEventArgs (global::PL.Telbenex.Smartsdk.Data.POSInfo p0)
		{
			this.p0 = p0;
		}

		global::PL.Telbenex.Smartsdk.Data.POSInfo p0;
		public global::PL.Telbenex.Smartsdk.Data.POSInfo P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/pl/telbenex/smartsdk/OnPOSInfoListenerImplementor")]
	internal sealed class IOnPOSInfoListenerImplementor : global::Java.Lang.Object, IOnPOSInfoListener {
		object sender;

		public EventHandler<global::PL.Telbenex.Smartsdk.POSInfoEventArgs> Handler;

		/// <summary>
		/// The Java peer is allocated and adopted before FinishCreateInstance runs its ()V
		/// constructor; sender is stored afterwards.
		/// </summary>
		public IOnPOSInfoListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/pl/telbenex/smartsdk/OnPOSInfoListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnReceive (global::PL.Telbenex.Smartsdk.Data.POSInfo p0)
		{
			// Handler is copied to a local so a concurrent unsubscribe between the check and the
			// call can't cause a null invocation.
			var __h = Handler;
			if (__h != null)
				__h (sender, new global::PL.Telbenex.Smartsdk.POSInfoEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnPOSInfoListenerImplementor value)
		{
			// True when no delegate is attached.
			return value.Handler == null;
		}
	}
}
