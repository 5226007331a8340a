/*
 * Mirrors a Java enum of currencies in .NET. It exposes four constants, a per-constant int code
 * field and the enum's valueOf and values lookups. Every access goes through the _members cache by
 * field or method name and JNI signature. Each result is wrapped as a Currency peer, and the local
 * reference is handed to that wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
	[global::Android.Runtime.Register("pl/telbenex/smartsdk/Currency", DoNotGenerateAcw = true)]
	public sealed class Currency : global::Java.Lang.Enum
	{

		/// <summary>
		/// Reads and writes the Java instance field code through its "code.I" id. A Java enum
		/// constant is a single shared object, so the setter changes the code that all Java code
		/// sees for that constant.
		/// </summary>
		[Register ("code")]
		public int Code {
			get { return _members.InstanceFields.GetInt32Value ("code.I", this); }
			set { _members.InstanceFields.SetValue ("code.I", this, value); }
		}

		/// <summary>
		/// Each constant getter fetches the Java static field on every call and wraps it, passing
		/// ownership of the local reference to the wrapper.
		/// </summary>
		[Register ("EUR")]
		public static global::PL.Telbenex.Smartsdk.Currency Eur {
			get {
				return Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (_members.StaticFields.GetObjectValue ("EUR.Lpl/telbenex/smartsdk/Currency;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("PLN")]
		public static global::PL.Telbenex.Smartsdk.Currency Pln {
			get {
				return Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (_members.StaticFields.GetObjectValue ("PLN.Lpl/telbenex/smartsdk/Currency;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("RSD")]
		public static global::PL.Telbenex.Smartsdk.Currency Rsd {
			get {
				return Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (_members.StaticFields.GetObjectValue ("RSD.Lpl/telbenex/smartsdk/Currency;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("USD")]
		public static global::PL.Telbenex.Smartsdk.Currency Usd {
			get {
				return Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (_members.StaticFields.GetObjectValue ("USD.Lpl/telbenex/smartsdk/Currency;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Raw JNI handle of the Java enum class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Enum this class's member cache so inherited JNI calls resolve
		/// against the currency enum.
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
		/// Member cache for the Java enum class, shared by every field and method access above and
		/// below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Currency", typeof (Currency));
		/// <summary>
		/// The constructor is internal and the class sealed, so code outside this assembly gets
		/// instances from the constant getters, ValueOf or Values.
		/// </summary>
		internal Currency (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Currency;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.Currency ValueOf (string name)
		{
			// name must match a constant exactly, for example "PLN". Under Java enum rules an
			// unmatched name makes valueOf throw IllegalArgumentException. The local string is
			// deleted in finally either way.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Currency;", __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lpl/telbenex/smartsdk/Currency;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.Currency[] Values ()
		{
			// Java's values() returns a fresh array of the constants on each call. GetArray
			// converts it into a managed Currency[] and takes over the Java array reference.
			return (global::PL.Telbenex.Smartsdk.Currency[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lpl/telbenex/smartsdk/Currency;", null).Handle,  JniHandleOwnership.TransferLocalRef, typeof (global::PL.Telbenex.Smartsdk.Currency));
		}

	}
}
