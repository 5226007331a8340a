/*
 * Managed peer of the Java TransactionInfo class, with warnings for missing XML docs (CS1591)
 * turned off. It binds no members of its own: the runtime wraps an existing Java object through
 * the handle constructor, and _members resolves the Java class by its JNI name.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk.Data {
	/// <summary>
	/// The last transaction, as the payment app reports it to API.LastTransactionInfo. Only passed along by handle.
	/// </summary>
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/data/TransactionInfo", DoNotGenerateAcw=true)]
	public class TransactionInfo : global::Java.Lang.Object, global::Java.IO.ISerializable {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// transfer tells whether this wrapper takes over the JNI reference it is handed.
		/// </summary>
		protected TransactionInfo (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/data/TransactionInfo", typeof (TransactionInfo));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
