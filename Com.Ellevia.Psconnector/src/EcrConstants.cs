/*
 * Mirrors a Java constant holder for .NET code. It holds ints for channels, statuses, report kinds
 * and message tags, and strings that name transaction kinds. Each constant is copied into callers
 * at compile time, so its value has to agree with the Java field named in its attribute. The class
 * holds no state; its constructor and wrapping members exist only so it can still be handled as a
 * Java object.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector']/class[@name='EcrConstants']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/EcrConstants", DoNotGenerateAcw=true)]
	public sealed class EcrConstants : global::Java.Lang.Object {

		/// <summary>
		/// Handle of the Java class, taken from the shared member table, for JNI calls elsewhere in
		/// this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Internal, so only this assembly wraps existing Java instances of this sealed class.
		/// </summary>
		internal EcrConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// A single table per class caches the JNI lookups; it must name the same Java class as the
		/// type's Register attribute.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ellevia/psconnector/EcrConstants", typeof (EcrConstants));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector']/class[@name='EcrConstants']/constructor[@name='EcrConstants' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe EcrConstants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the Java side already made the object and the runtime is only
			// attaching this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Channel numbers are Transaction 1, Incoming 2, Cancel 3 and Dialog 4.
		/// </summary>
		[global::Android.Runtime.Register ("CANCEL_CHANNEL")]
		public const int CancelChannel = 3;

		/// <summary>
		/// Several groups reuse the same small ints: CodeNewTimeout, StatusBusy, TotalsReport and
		/// TransactionChannel are all 1, so an int alone does not show which group it belongs to.
		/// </summary>
		[global::Android.Runtime.Register ("CODE_NEW_TIMEOUT")]
		public const int CodeNewTimeout = 1;

		[global::Android.Runtime.Register ("DETAILED_REPORT")]
		public const int DetailedReport = 2;

		[global::Android.Runtime.Register ("DIALOG_CHANNEL")]
		public const int DialogChannel = 4;

		[global::Android.Runtime.Register ("INCOMING_CHANNEL")]
		public const int IncomingChannel = 2;

		[global::Android.Runtime.Register ("STATUS_BUSY")]
		public const int StatusBusy = 1;

		/// <summary>
		/// Statuses are OK 0, Busy 1 and Rejected 2.
		/// </summary>
		[global::Android.Runtime.Register ("STATUS_OK")]
		public const int StatusOk = 0;

		[global::Android.Runtime.Register ("STATUS_REJECTED")]
		public const int StatusRejected = 2;

		/// <summary>
		/// Tag values run without gaps from TagOperation 40960 to TagAdditionalAmount 40974.
		/// TagStatus, at 45069, lies outside that run, so a range check over the run would miss it.
		/// </summary>
		[global::Android.Runtime.Register ("TAG_ADDITIONAL_AMOUNT")]
		public const int TagAdditionalAmount = 40974;

		[global::Android.Runtime.Register ("TAG_AMOUNT")]
		public const int TagAmount = 40962;

		[global::Android.Runtime.Register ("TAG_CANCEL")]
		public const int TagCancel = 40970;

		[global::Android.Runtime.Register ("TAG_CODE")]
		public const int TagCode = 40965;

		[global::Android.Runtime.Register ("TAG_CRN")]
		public const int TagCrn = 40961;

		[global::Android.Runtime.Register ("TAG_CURRENCY")]
		public const int TagCurrency = 40963;

		[global::Android.Runtime.Register ("TAG_CUSTOM_TLV")]
		public const int TagCustomTlv = 40973;

		[global::Android.Runtime.Register ("TAG_DIALOG_RESULT")]
		public const int TagDialogResult = 40971;

		[global::Android.Runtime.Register ("TAG_MESSAGE")]
		public const int TagMessage = 40967;

		[global::Android.Runtime.Register ("TAG_OPERATION")]
		public const int TagOperation = 40960;

		[global::Android.Runtime.Register ("TAG_RECEIPT")]
		public const int TagReceipt = 40968;

		[global::Android.Runtime.Register ("TAG_RESPONSE_CODE")]
		public const int TagResponseCode = 40972;

		[global::Android.Runtime.Register ("TAG_RESULT")]
		public const int TagResult = 40964;

		[global::Android.Runtime.Register ("TAG_RRN")]
		public const int TagRrn = 40969;

		[global::Android.Runtime.Register ("TAG_STATUS")]
		public const int TagStatus = 45069;

		[global::Android.Runtime.Register ("TAG_VALUE")]
		public const int TagValue = 40966;

		/// <summary>
		/// Report kinds are Totals 1 and Detailed 2.
		/// </summary>
		[global::Android.Runtime.Register ("TOTALS_REPORT")]
		public const int TotalsReport = 1;

		[global::Android.Runtime.Register ("TRANSACTION_CHANNEL")]
		public const int TransactionChannel = 1;

		/// <summary>
		/// Each transaction string equals its Java field name without the TRX_ prefix and compares
		/// by exact text.
		/// </summary>
		[global::Android.Runtime.Register ("TRX_BALANCE")]
		public const string TrxBalance = "BALANCE";

		[global::Android.Runtime.Register ("TRX_CARD_VERIFICATION")]
		public const string TrxCardVerification = "CARD_VERIFICATION";

		[global::Android.Runtime.Register ("TRX_COMPLETION")]
		public const string TrxCompletion = "COMPLETION";

		[global::Android.Runtime.Register ("TRX_GET_RECORD")]
		public const string TrxGetRecord = "GET_RECORD";

		[global::Android.Runtime.Register ("TRX_INFO")]
		public const string TrxInfo = "INFO";

		[global::Android.Runtime.Register ("TRX_LOGON")]
		public const string TrxLogon = "LOGON";

		[global::Android.Runtime.Register ("TRX_MENU_NAVIGATOR")]
		public const string TrxMenuNavigator = "MENU_NAVIGATOR";

		[global::Android.Runtime.Register ("TRX_PING")]
		public const string TrxPing = "PING";

		[global::Android.Runtime.Register ("TRX_PREAUTH")]
		public const string TrxPreauth = "PREAUTH";

		[global::Android.Runtime.Register ("TRX_PREAUTH_VOID")]
		public const string TrxPreauthVoid = "PREAUTH_VOID";

		[global::Android.Runtime.Register ("TRX_REFUND")]
		public const string TrxRefund = "REFUND";

		[global::Android.Runtime.Register ("TRX_REPORT")]
		public const string TrxReport = "REPORT";

		/// <summary>
		/// SALE is a prefix of SALE_CASH and VOID is a suffix of PREAUTH_VOID, so matching these
		/// strings needs whole-string equality, not prefix or suffix tests.
		/// </summary>
		[global::Android.Runtime.Register ("TRX_SALE")]
		public const string TrxSale = "SALE";

		[global::Android.Runtime.Register ("TRX_SALE_CASH")]
		public const string TrxSaleCash = "SALE_CASH";

		[global::Android.Runtime.Register ("TRX_SETTLE")]
		public const string TrxSettle = "SETTLE";

		[global::Android.Runtime.Register ("TRX_TEST")]
		public const string TrxTest = "TEST";

		[global::Android.Runtime.Register ("TRX_UPDATE")]
		public const string TrxUpdate = "UPDATE";

		[global::Android.Runtime.Register ("TRX_VOID")]
		public const string TrxVoid = "VOID";
	}
}
