/*
 * Wraps a Java exception class so the runtime can surface it as a managed exception. One static
 * member table, built from the JNI class name and this managed type, backs every override here, so
 * class lookups go through that table rather than through each instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psecr.Exceptions {
	/// <summary>
	/// Binds the Java exception the connector reports errors with; it reaches managed code through
	/// the OnError callbacks of PosModule and EcrModule.
	/// </summary>
	[global::Android.Runtime.Register ("com/ellevia/psecr/exceptions/PSECRException", DoNotGenerateAcw=true)]
	public class PSECRException : global::Java.Lang.Exception {
		/// <summary>
		/// Gives the Java class handle, taken from the shared member table, to code in this
		/// assembly.
		/// </summary>
		internal static IntPtr class_ref {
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
		/// Used only by the runtime to wrap a Java reference it already holds; transfer tells the
		/// base whether the wrapper takes that reference over.
		/// </summary>
		protected PSECRException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psecr/exceptions/PSECRException", typeof (PSECRException));
	}
}
