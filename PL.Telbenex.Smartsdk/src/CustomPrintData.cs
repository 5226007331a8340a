/*
 * Exposes a Java print-data class to .NET, with two static string constants, two read-only values
 * and a static factory. Each member crosses the JNI boundary through the shared _members cache.
 * Members convert Java strings and lists into .NET types and release the local references they
 * create. Each getter has a Handler method and an n_ callback, so Java can reach a managed
 * override of that property when a .NET subclass replaces it. Instances come from CreatePrintData
 * or from the runtime wrapping an existing Java object, because no public constructor is declared.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
	[global::Android.Runtime.Register("pl/telbenex/smartsdk/CustomPrintData", DoNotGenerateAcw = true)]
	public class CustomPrintData : global::Java.Lang.Object
	{

		[Register ("BASE_MSG_KEY")]
		public static string BaseMsgKey {
			// Reads the Java static field on every access, so a value stored by the setter or by
			// Java code is seen at once. TransferLocalRef makes GetString release the local
			// reference after converting the string.
			get { return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("BASE_MSG_KEY.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef); }
			set {
					// A temporary local Java string is made from value and deleted in finally,
					// whether or not the store throws. The static field then holds the Java string
					// on its own.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.StaticFields.SetValue ("BASE_MSG_KEY.Ljava/lang/String;", new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
			}
		}

		/// <summary>
		/// Uses the same read and write path as BaseMsgKey, against the BITMAP_KEY field.
		/// </summary>
		[Register ("BITMAP_KEY")]
		public static string BitmapKey {
			get { return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("BITMAP_KEY.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef); }
			set {
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.StaticFields.SetValue ("BITMAP_KEY.Ljava/lang/String;", new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
			}
		}
		/// <summary>
		/// Raw JNI handle of the Java class that _members resolves from its JNI name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands this class's member cache to the base Java.Lang.Object, so inherited JNI calls
		/// resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports the Java class and the managed type this binding
		/// corresponds to, both taken from _members.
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
		/// <summary>
		/// Lookup cache for this Java class's fields and methods, keyed by name plus JNI signature,
		/// such as "BASE_MSG_KEY.Ljava/lang/String;". Every member of the class goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/CustomPrintData", typeof (CustomPrintData));
		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference.
		/// </summary>
		protected CustomPrintData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached callback delegate for getCustomBitmap. Holding it in a static field keeps it
		/// alive for as long as native code may call it.
		/// </summary>
		static Delegate cb_getCustomBitmap;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on CustomBitmap. It builds the delegate on first request
		/// and returns the same instance afterwards.
		/// </summary>
		static Delegate GetGetCustomBitmapHandler ()
		{
			if (cb_getCustomBitmap == null)
				cb_getCustomBitmap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCustomBitmap);

			return cb_getCustomBitmap;
		}

		/// <summary>
		/// Runs when Java calls getCustomBitmap on an object whose managed type overrides
		/// CustomBitmap. It finds the managed peer without taking the caller's reference, reads the
		/// property and returns a new local Java string.
		/// </summary>
		static IntPtr n_GetCustomBitmap (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.CustomPrintData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CustomBitmap);
		}
#pragma warning restore 0169

		public virtual unsafe string CustomBitmap {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='CustomPrintData']/method[@name='getCustomBitmap' and count(parameter)=0]"
			[Register ("getCustomBitmap", "()Ljava/lang/String;", "GetGetCustomBitmapHandler")]
			get {
				// Method name plus JNI signature; _members looks up the method id by this key.
				const string __id = "getCustomBitmap.()Ljava/lang/String;";
				try {
					// InvokeVirtualObjectMethod chooses between a virtual call and a non-virtual
					// call to the Java implementation, depending on whether this is a managed
					// subclass. This keeps a managed override that calls base from looping back
					// into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getPrintMessages;
#pragma warning disable 0169
		static Delegate GetGetPrintMessagesHandler ()
		{
			if (cb_getPrintMessages == null)
				cb_getPrintMessages = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrintMessages);

			return cb_getPrintMessages;
		}

		static IntPtr n_GetPrintMessages (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.CustomPrintData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a new local java.util.List reference for the Java
			// caller.
			return JavaList<string>.ToLocalJniHandle (__this.PrintMessages);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<string> PrintMessages {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='CustomPrintData']/method[@name='getPrintMessages' and count(parameter)=0]"
			[Register ("getPrintMessages", "()Ljava/util/List;", "GetGetPrintMessagesHandler")]
			get {
				const string __id = "getPrintMessages.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned java.util.List as an IList<string> and takes over its
					// local reference.
					return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[Register ("createPrintData", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lpl/telbenex/smartsdk/CustomPrintData;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.CustomPrintData CreatePrintData (string customLine1, string customLine2, string bitmap)
		{
			// Each argument becomes a local Java string before the call. All three are deleted in
			// finally, even when the Java method throws.
			IntPtr native_customLine1 = JNIEnv.NewString (customLine1);
			IntPtr native_customLine2 = JNIEnv.NewString (customLine2);
			IntPtr native_bitmap = JNIEnv.NewString (bitmap);
			try {
				// Slots must follow the Java signature order: customLine1, then customLine2, then
				// bitmap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_customLine1);
				__args [1] = new JniArgumentValue (native_customLine2);
				__args [2] = new JniArgumentValue (native_bitmap);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createPrintData.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lpl/telbenex/smartsdk/CustomPrintData;", __args);
				// The static factory's result reference is handed to the wrapper returned to the
				// caller.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.CustomPrintData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_customLine1);
				JNIEnv.DeleteLocalRef (native_customLine2);
				JNIEnv.DeleteLocalRef (native_bitmap);
			}
		}

	}
}
