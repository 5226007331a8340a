/*
 * Managed wrapper for a Java class that managed code only holds and passes along by handle. A
 * single static member table, built from the JNI class name and this type, supplies both the class
 * handle and the managed type to each override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psecr.Tlv {
	/// <summary>
	/// Binds the Java class of the same name. The bindings only pass it along by handle; its tags are
	/// read and written on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psecr/tlv/TLVDataContainer", DoNotGenerateAcw=true)]
	public class TLVDataContainer : global::Java.Lang.Object {
		/// <summary>
		/// Hides an inherited member of the same name so that, through this type, it yields this
		/// Java class rather than a base class.
		/// </summary>
		internal static new IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected and used by the runtime to wrap an existing Java reference; there is no public
		/// constructor.
		/// </summary>
		protected TLVDataContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psecr/tlv/TLVDataContainer", typeof (TLVDataContainer));
	}
}
