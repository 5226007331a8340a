/*
 * Mirrors a Java class whose integer fields are transaction-processing result codes from 0 to 7,
 * with 0 meaning success. The codes are C# constants, so callers use the value itself with no JNI
 * call; a code of 2 received from Java compares equal to TransactionDeclined. Each Register
 * attribute ties a constant to its Java field name. The remaining members let the runtime wrap or
 * create instances of the Java class through one shared member table.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace PL.Telbenex.Smartsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/TransactionProcessingResult", DoNotGenerateAcw=true)]
	public class TransactionProcessingResult : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='DEVICE_NOT_ACTIVATED']"
		[Register ("DEVICE_NOT_ACTIVATED")]
		public const int DeviceNotActivated = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='INVALID_AMOUNT']"
		[Register ("INVALID_AMOUNT")]
		public const int InvalidAmount = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='INVALID_CURRENCY']"
		[Register ("INVALID_CURRENCY")]
		public const int InvalidCurrency = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='NO_DATA_FOUND']"
		[Register ("NO_DATA_FOUND")]
		public const int NoDataFound = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='TRANSACTION_CANCELED']"
		[Register ("TRANSACTION_CANCELED")]
		public const int TransactionCanceled = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='TRANSACTION_DECLINED']"
		[Register ("TRANSACTION_DECLINED")]
		public const int TransactionDeclined = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='TRANSACTION_FAILED']"
		[Register ("TRANSACTION_FAILED")]
		public const int TransactionFailed = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/field[@name='TRANSACTION_SUCCESS']"
		[Register ("TRANSACTION_SUCCESS")]
		public const int TransactionSuccess = (int) 0;

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle and managed type from the same member table, used by the base class to tell
		/// this binding's own type apart from managed subclasses.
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
		/// Wrapping constructor for an existing Java reference; transfer says whether this wrapper
		/// takes over that reference.
		/// </summary>
		protected TransactionProcessingResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once per type and used by the constructor and every handle property, so they all
		/// name the same Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/TransactionProcessingResult", typeof (TransactionProcessingResult));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='TransactionProcessingResult']/constructor[@name='TransactionProcessingResult' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TransactionProcessingResult () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so no second instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Uses the runtime type, which is a subclass when one is being constructed.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Takes ownership of the new local reference before FinishCreateInstance completes
			// creation of the instance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
