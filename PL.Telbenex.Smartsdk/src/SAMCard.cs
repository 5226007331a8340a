/*
 * Static calls on a Java class that open a card in a numbered slot, probe it, send it byte
 * commands and close it, each with an Android Context and a timeout. Every call packs its
 * arguments into a stack-allocated JNI argument array and invokes the static Java method by its
 * name-plus-signature key through the shared member table _members. Any Java byte array that comes
 * back is copied into a new managed byte[]. Object arguments are held with GC.KeepAlive until the
 * Java call returns.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace PL.Telbenex.Smartsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SAMCard']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/SAMCard", DoNotGenerateAcw=true)]
	public class SAMCard : global::Java.Lang.Object {


		/// <summary>
		/// JniPeerMembers hands the base class the member table bound to
		/// pl/telbenex/smartsdk/SAMCard, so every method lookup below resolves against that Java
		/// class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both come from _members, giving the base class the Java
		/// class handle and managed type this binding declares.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wrapping constructor for a Java object that already exists; transfer tells the base
		/// whether it takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected SAMCard (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static readonly, so it is built once when the type is first used and shared by the
		/// constructor, every static call and the handle properties.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/SAMCard", typeof (SAMCard));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SAMCard']/constructor[@name='SAMCard' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SAMCard () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, so a second one is not
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() passes the runtime type, which is a subclass rather than SAMCard when a
			// subclass is being constructed.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SAMCard']/method[@name='close' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
		[Register ("close", "(Landroid/content/Context;IJ)V", "")]
		public static unsafe void Close (global::Android.Content.Context context, int slot, long timeOut)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context becomes IntPtr.Zero, which Java sees as null; any other Context
				// is cast to Java.Lang.Object to reach its JNI handle.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (slot);
				__args [2] = new JniArgumentValue (timeOut);
				// The key joins the Java name and JNI signature: a Context, an int (I) slot and a
				// long (J) timeout, with a void (V) result.
				_members.StaticMethods.InvokeVoidMethod ("close.(Landroid/content/Context;IJ)V", __args);
			} finally {
				// Keeps the managed context reachable until the Java call has returned, so its
				// handle stays valid for the whole call.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SAMCard']/method[@name='detect' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
		[Register ("detect", "(Landroid/content/Context;IJ)Z", "")]
		public static unsafe bool Detect (global::Android.Content.Context context, int slot, long timeOut)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (slot);
				__args [2] = new JniArgumentValue (timeOut);
				// Z in the signature is a Java boolean, returned directly as a C# bool.
				return _members.StaticMethods.InvokeBooleanMethod ("detect.(Landroid/content/Context;IJ)Z", __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SAMCard']/method[@name='isoCommand' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='long'] and parameter[4][@type='byte[]']]"
		[Register ("isoCommand", "(Landroid/content/Context;IJ[B)[B", "")]
		public static unsafe byte[] IsoCommand (global::Android.Content.Context context, int slot, long timeOut, byte[] apduSend)
		{
			// Copies the managed command bytes into a new Java byte array before the call; a
			// 5-byte apduSend reaches Java as a 5-element array.
			IntPtr native_apduSend = JNIEnv.NewArray (apduSend);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (slot);
				__args [2] = new JniArgumentValue (timeOut);
				__args [3] = new JniArgumentValue (native_apduSend);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("isoCommand.(Landroid/content/Context;IJ[B)[B", __args);
				// TransferLocalRef hands the returned local reference to GetArray, which copies
				// the Java bytes into a new managed byte[] and releases that reference.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even when the call throws, but only if apduSend was given: bytes Java wrote
				// into its array are copied back into the caller's array before the temporary
				// local reference is deleted.
				if (apduSend != null) {
					JNIEnv.CopyArray (native_apduSend, apduSend);
					JNIEnv.DeleteLocalRef (native_apduSend);
				}
				GC.KeepAlive (context);
				GC.KeepAlive (apduSend);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='SAMCard']/method[@name='open' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
		[Register ("open", "(Landroid/content/Context;IJ)[B", "")]
		public static unsafe byte[] Open (global::Android.Content.Context context, int slot, long timeOut)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (slot);
				__args [2] = new JniArgumentValue (timeOut);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("open.(Landroid/content/Context;IJ)[B", __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				GC.KeepAlive (context);
			}
		}

	}
}
