/*
 * Binds the Java AuthEntity class so managed code can hold and pass instances, with
 * missing-XML-doc warnings silenced. DoNotGenerateAcw keeps a Java wrapper from being generated,
 * since the Java class already exists in the library.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Appmanagment {
	/// <summary>
	/// The key a Mifare Classic sector is authenticated with (M1Management.Authority). Only passed along by handle.
	/// </summary>
	[global::Android.Runtime.Register ("pl/telbenex/appmanagment/AuthEntity", DoNotGenerateAcw=true)]
	public class AuthEntity : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected AuthEntity (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/appmanagment/AuthEntity", typeof (AuthEntity));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's own Java class and managed type,
		/// both taken from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
