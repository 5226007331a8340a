/*
 * Holds a Java PaymentRequest as an opaque managed peer: no fields or methods are bound here, so
 * its contents are reached only on the Java side. Missing-XML-doc warnings are suppressed for the
 * file.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	/// <summary>
	/// A payment request for Intents.GetPaymentRequestIntent; its fields travel under Util's payment-request intent keys. Only passed along by handle.
	/// </summary>
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/PaymentRequest", DoNotGenerateAcw=true)]
	public class PaymentRequest : global::Java.Lang.Object {
		/// <summary>
		/// class_ref and ThresholdClass both return the same JNI class handle held by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected PaymentRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/PaymentRequest", typeof (PaymentRequest));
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
