/*
 * Exposes the constants and static checks of a Java class to C#. String constants hold intent
 * action names and intent extra keys; int constants hold receipt modes and transaction type codes.
 * Because they are C# const fields, their values are copied into calling assemblies at compile
 * time and reading them never crosses JNI. Each of the four static methods follows the same steps:
 * turn the C# string into a JNI local string reference, call the matching Java static method
 * through the shared _members table, and delete that reference in a finally block. The class
 * handle, the threshold properties and the default constructor also read _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
    /// <summary>Java docs for <c>pl.telbenex.smartsdk.Util</c>.</summary>
    [global::Android.Runtime.RegisterAttribute("pl/telbenex/smartsdk/Util", DoNotGenerateAcw = true)]
    public class Util : global::Java.Lang.Object
    {
        /// <summary>Java field <c>GET_LAST_TRANSACTION_INFO</c>.</summary>
        [global::Android.Runtime.Register("GET_LAST_TRANSACTION_INFO")]
        public const global::System.String   GetLastTransactionInfo = "pl.telbenex.action.GET_LAST_TRANSACTION_INFO";
        /// <summary>Java field <c>GET_LAST_TRANSACTION_INFO_RESPONSE</c>.</summary>
        [global::Android.Runtime.Register("GET_LAST_TRANSACTION_INFO_RESPONSE")]
        public const global::System.String   GetLastTransactionInfoResponse = "pl.telbenex.action.GET_LAST_TRANSACTION_INFO_RESPONSE ";
        /// <summary>Java field <c>GET_SIMPLE_POS_INFO</c>.</summary>
        [global::Android.Runtime.Register("GET_SIMPLE_POS_INFO")]
        public const global::System.String   GetSimplePosInfo = "pl.telbenex.action.GET_SIMPLE_POS_INFO";
        /// <summary>Java field <c>GET_SIMPLE_POS_INFO_RESPONSE</c>.</summary>
        [global::Android.Runtime.Register("GET_SIMPLE_POS_INFO_RESPONSE")]
        public const global::System.String   GetSimplePosInfoResponse = "pl.telbenex.broadcast.exported.SIMPLE_POS_INFO_RESPONSE";
        /// <summary>Java field <c>INTENT_APP_MAIN_COLOR</c>.</summary>
        [global::Android.Runtime.Register("INTENT_APP_MAIN_COLOR")]
        public const global::System.String   IntentAppMainColor = "app_main_color";
        /// <summary>Java field <c>INTENT_ENABLE_MASTERCARD_SONIC</c>.</summary>
        [global::Android.Runtime.Register("INTENT_ENABLE_MASTERCARD_SONIC")]
        public const global::System.String   IntentEnableMastercardSonic = "enable_mastercard_sonic";
        /// <summary>Java field <c>INTENT_ENABLE_VISA_SENSORY</c>.</summary>
        [global::Android.Runtime.Register("INTENT_ENABLE_VISA_SENSORY")]
        public const global::System.String   IntentEnableVisaSensory = "enable_visa_sensory";
        /// <summary>Java field <c>INTENT_E_RECEIPT_RECEIVER</c>.</summary>
        [global::Android.Runtime.Register("INTENT_E_RECEIPT_RECEIVER")]
        public const global::System.String   IntentEReceiptReceiver = "receipt_receiver";
        /// <summary>Java field <c>INTENT_FIXED_PINPAD</c>.</summary>
        [global::Android.Runtime.Register("INTENT_FIXED_PINPAD")]
        public const global::System.String   IntentFixedPinpad = "fixed_pinpad";
        /// <summary>Java field <c>INTENT_MOTO_PASSWORD</c>.</summary>
        [global::Android.Runtime.Register("INTENT_MOTO_PASSWORD")]
        public const global::System.String   IntentMotoPassword = "moto_password";
        /// <summary>Java field <c>INTENT_OPERATOR_CODE</c>.</summary>
        [global::Android.Runtime.Register("INTENT_OPERATOR_CODE")]
        public const global::System.String   IntentOperatorCode = "operator_code";
        /// <summary>Java field <c>INTENT_PAYMENT_REQUEST_CODE</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PAYMENT_REQUEST_CODE")]
        public const global::System.String   IntentPaymentRequestCode = "requestCode";
        /// <summary>Java field <c>INTENT_PAYMENT_REQUEST_EXPIRY_DAYS</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PAYMENT_REQUEST_EXPIRY_DAYS")]
        public const global::System.String   IntentPaymentRequestExpiryDays = "expiry_days";
        /// <summary>Java field <c>INTENT_PAYMENT_REQUEST_LANGUAGE</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PAYMENT_REQUEST_LANGUAGE")]
        public const global::System.String   IntentPaymentRequestLanguage = "language";
        /// <summary>Java field <c>INTENT_PAYMENT_REQUEST_REASON</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PAYMENT_REQUEST_REASON")]
        public const global::System.String   IntentPaymentRequestReason = "reason";
        /// <summary>Java field <c>INTENT_PAYMENT_REQUEST_RECIPIENT_EMAIL</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PAYMENT_REQUEST_RECIPIENT_EMAIL")]
        public const global::System.String   IntentPaymentRequestRecipientEmail = "recipient_email";
        /// <summary>Java field <c>INTENT_PAYMENT_REQUEST_RECIPIENT_GSM</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PAYMENT_REQUEST_RECIPIENT_GSM")]
        public const global::System.String   IntentPaymentRequestRecipientGsm = "recipient_gsm";
        /// <summary>Java field <c>INTENT_PAYMENT_REQUEST_RECIPIENT_NAME</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PAYMENT_REQUEST_RECIPIENT_NAME")]
        public const global::System.String   IntentPaymentRequestRecipientName = "recipient_name";
        /// <summary>Java field <c>INTENT_PRINT_CUSTOMER_RECEIPT</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PRINT_CUSTOMER_RECEIPT")]
        public const global::System.String   IntentPrintCustomerReceipt = "print_customer_receipt";
        /// <summary>Java field <c>INTENT_PRINT_MERCHANT_RECEIPT</c>.</summary>
        [global::Android.Runtime.Register("INTENT_PRINT_MERCHANT_RECEIPT")]
        public const global::System.String   IntentPrintMerchantReceipt = "print_merchant_receipt";
        /// <summary>Java field <c>INTENT_REFERENCE_NUMBER</c>.</summary>
        [global::Android.Runtime.Register("INTENT_REFERENCE_NUMBER")]
        public const global::System.String   IntentReferenceNumber = "reference_number";
        /// <summary>Java field <c>INTENT_REFERENCE_NUMBER_TYPE</c>.</summary>
        [global::Android.Runtime.Register("INTENT_REFERENCE_NUMBER_TYPE")]
        public const global::System.String   IntentReferenceNumberType = "reference_number_type";
        /// <summary>Java field <c>INTENT_SAM_CARD</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD")]
        public const global::System.String   IntentSamCard = "pl.telbenex.action.SAM_CARD";
        /// <summary>Java field <c>INTENT_SAM_CARD_COMMAND</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_COMMAND")]
        public const global::System.String   IntentSamCardCommand = "command";
        /// <summary>Java field <c>INTENT_SAM_CARD_COMMAND_CLOSE</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_COMMAND_CLOSE")]
        public const global::System.String   IntentSamCardCommandClose = "close";
        /// <summary>Java field <c>INTENT_SAM_CARD_COMMAND_DETECT</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_COMMAND_DETECT")]
        public const global::System.String   IntentSamCardCommandDetect = "detect";
        /// <summary>Java field <c>INTENT_SAM_CARD_COMMAND_ISOCOMMAND</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_COMMAND_ISOCOMMAND")]
        public const global::System.String   IntentSamCardCommandIsocommand = "isoCommand";
        /// <summary>Java field <c>INTENT_SAM_CARD_COMMAND_OPEN</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_COMMAND_OPEN")]
        public const global::System.String   IntentSamCardCommandOpen = "open";
        /// <summary>Java field <c>INTENT_SAM_CARD_REQUEST</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_REQUEST")]
        public const global::System.String   IntentSamCardRequest = "request";
        /// <summary>Java field <c>INTENT_SAM_CARD_RESPONSE</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_RESPONSE")]
        public const global::System.String   IntentSamCardResponse = "response";
        /// <summary>Java field <c>INTENT_SAM_CARD_SLOT</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SAM_CARD_SLOT")]
        public const global::System.String   IntentSamCardSlot = "slot";
        /// <summary>Java field <c>INTENT_SKIP_CONFIRMATION_SCREEN</c>.</summary>
        [global::Android.Runtime.Register("INTENT_SKIP_CONFIRMATION_SCREEN")]
        public const global::System.String   IntentSkipConfirmationScreen = "skip_confirmation_screen";
        /// <summary>Java field <c>INTENT_TRANSACTION_AMOUNT</c>.</summary>
        [global::Android.Runtime.Register("INTENT_TRANSACTION_AMOUNT")]
        public const global::System.String   IntentTransactionAmount = "amount";
        /// <summary>Java field <c>INTENT_TRANSACTION_CURRENCY</c>.</summary>
        [global::Android.Runtime.Register("INTENT_TRANSACTION_CURRENCY")]
        public const global::System.String   IntentTransactionCurrency = "currency";
    /// <summary>
    /// Each Register attribute ties the C# constant to the Java field name given in the attribute.
    /// The C# name is a PascalCase form of that Java name, and the literal is written directly into
    /// the C# source.
    /// </summary>
    [global::Android.Runtime.Register("INTENT_TRANSACTION_FOREIGN_TRANSACTION_ID")]
public const global::System.String   IntentTransactionForeignTransactionId = "foreign_transaction_id";
    /// <summary>
    /// This is only the key for the receipt print mode extra. The int receipt constants further
    /// down are separate members, and nothing in this class links them to this key.
    /// </summary>
    [global::Android.Runtime.Register("INTENT_TRANSACTION_RECEIPT_PRINT_MODE")]
public const global::System.String   IntentTransactionReceiptPrintMode = "receipt_print_mode";
    /// <summary>
    /// The literal "request_code" differs from IntentPaymentRequestCode ("requestCode"), so the two
    /// keys cannot be swapped.
    /// </summary>
    [global::Android.Runtime.Register("INTENT_TRANSACTION_REQUEST_CODE")]
public const global::System.String   IntentTransactionRequestCode = "request_code";
    [global::Android.Runtime.Register("INTENT_TRANSACTION_TIP_AMOUNT")]
public const global::System.String   IntentTransactionTipAmount = "tip_amount";
    /// <summary>
    /// This is an extra key, not an action, unlike the dotted names under PaymentCoreEntry*.
    /// </summary>
    [global::Android.Runtime.Register("INTENT_TRANSFER_PREAUTH_CODE")]
public const global::System.String   IntentTransferPreauthCode = "preauth_code";
    [global::Android.Runtime.Register("INTENT_TRANSFER_TIPS_ENABLED")]
public const global::System.String   IntentTransferTipsEnabled = "tips_enabled";
    [global::Android.Runtime.Register("INTENT_TWINT_ORIGINAL_REFERENCE")]
public const global::System.String   IntentTwintOriginalReference = "twint_original_reference";
    /// <summary>
    /// The void-related keys are INTENT_VOID_AUTH_CODE, INTENT_VOID_DATE_TIME and INTENT_VOID_STAN.
    /// Their values are "authorization_code", "date_time" and "STAN". The third is uppercase and
    /// extra keys are case-sensitive, so it must be matched exactly.
    /// </summary>
    [global::Android.Runtime.Register("INTENT_VOID_AUTH_CODE")]
public const global::System.String   IntentVoidAuthCode = "authorization_code";
    [global::Android.Runtime.Register("INTENT_VOID_DATE_TIME")]
public const global::System.String   IntentVoidDateTime = "date_time";
    [global::Android.Runtime.Register("INTENT_VOID_STAN")]
public const global::System.String   IntentVoidStan = "STAN";
    /// <summary>
    /// The PaymentCoreEntry* and PaymentCoreVoid* values are fully qualified action strings in one
    /// dotted namespace, not short extra keys. They name which operation an intent asks for.
    /// </summary>
    [global::Android.Runtime.Register("PAYMENT_CORE_ENTRY_PAYMENT_REQUEST")]
public const global::System.String   PaymentCoreEntryPaymentRequest = "pl.telbenex.transaction.PAYMENT_REQUEST";
    [global::Android.Runtime.Register("PAYMENT_CORE_ENTRY_POINT_GIFTCARD_INTENT")]
public const global::System.String   PaymentCoreEntryPointGiftcardIntent = "pl.telbenex.transaction.GIFTCARD_PAYMENT";
    [global::Android.Runtime.Register("PAYMENT_CORE_ENTRY_POINT_INTENT")]
public const global::System.String   PaymentCoreEntryPointIntent = "pl.telbenex.transaction.START_TRANSACTION";
    [global::Android.Runtime.Register("PAYMENT_CORE_ENTRY_POINT_MOTO_INTENT")]
public const global::System.String   PaymentCoreEntryPointMotoIntent = "pl.telbenex.transaction.START_MOTO_TRANSACTION";
    [global::Android.Runtime.Register("PAYMENT_CORE_ENTRY_TWINT_PAYMENT")]
public const global::System.String   PaymentCoreEntryTwintPayment = "pl.telbenex.transaction.TWINT_PAYMENT";
    [global::Android.Runtime.Register("PAYMENT_CORE_ENTRY_TWINT_VOID")]
public const global::System.String   PaymentCoreEntryTwintVoid = "pl.telbenex.transaction.TWINT_VOID";
    [global::Android.Runtime.Register("PAYMENT_CORE_VOID_INTENT")]
public const global::System.String   PaymentCoreVoidIntent = "pl.telbenex.transaction.VOID";
    /// <summary>
    /// PaymentCoreVoidIntentEx differs from PaymentCoreVoidIntent only by the "_EX" suffix. Both
    /// are distinct actions.
    /// </summary>
    [global::Android.Runtime.Register("PAYMENT_CORE_VOID_INTENT_EX")]
public const global::System.String   PaymentCoreVoidIntentEx = "pl.telbenex.transaction.VOID_EX";
    /// <summary>
    /// The action strings split into two prefixes. ".broadcast." is used by PrintingDoneBroadcast
    /// and SamCardResponseBroadcast, and ".action." by PrintBroadcast, PrintLastReceiptBroadcast
    /// and the scanner constants, so a receiver must filter on the exact string.
    /// </summary>
    [global::Android.Runtime.Register("PRINTING_DONE_BROADCAST")]
public const global::System.String   PrintingDoneBroadcast = "pl.telbenex.broadcast.PRINTING_DONE";
    [global::Android.Runtime.Register("PRINT_BROADCAST")]
public const global::System.String   PrintBroadcast = "pl.telbenex.action.PRINT";
    [global::Android.Runtime.Register("PRINT_LAST_RECEIPT_BROADCAST")]
public const global::System.String   PrintLastReceiptBroadcast = "pl.telbenex.action.PRINT_LAST_TRANSACTION_RECEIPT";
    /// <summary>
    /// The four receipt constants are ints 1 to 4, each value distinct: On=1, Off=2,
    /// AfterConfirmation=3, EReceipt=4. Zero is not one of them.
    /// </summary>
    [global::Android.Runtime.Register("RECEIPT_AFTER_CONFIRMATION")]
public const global::System.Int32   ReceiptAfterConfirmation = 3;
    [global::Android.Runtime.Register("RECEIPT_E_RECEIPT")]
public const global::System.Int32   ReceiptEReceipt = 4;
    [global::Android.Runtime.Register("RECEIPT_OFF")]
public const global::System.Int32   ReceiptOff = 2;
    [global::Android.Runtime.Register("RECEIPT_ON")]
public const global::System.Int32   ReceiptOn = 1;
    [global::Android.Runtime.Register("SAM_CARD_RESPONSE_BROADCAST")]
public const global::System.String   SamCardResponseBroadcast = "pl.telbenex.broadcast.SAM_CARD";
    [global::Android.Runtime.Register("SCANNER_BROADCAST")]
public const global::System.String   ScannerBroadcast = "pl.telbenex.action.OPEN_SCANNER";
    [global::Android.Runtime.Register("SCANNER_RESULT_BROADCAST")]
public const global::System.String   ScannerResultBroadcast = "pl.telbenex.action.SCANNER_RESULT";
    /// <summary>
    /// The transaction type codes cover 101 through 109 with no gaps or repeats. Payment is 101,
    /// Void 102, Refund 103, Preauth 104, PreauthCompletion 105, PreauthCancellation 106, and the
    /// three giftcard codes are 107 to 109.
    /// </summary>
    [global::Android.Runtime.Register("TRANSACTION_TYPE_GIFTCARD_ACTIVATION")]
public const global::System.Int32   TransactionTypeGiftcardActivation = 107;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_GIFTCARD_BALANCE_CHECK")]
public const global::System.Int32   TransactionTypeGiftcardBalanceCheck = 109;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_GIFTCARD_DEACTIVATION")]
public const global::System.Int32   TransactionTypeGiftcardDeactivation = 108;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_PAYMENT")]
public const global::System.Int32   TransactionTypePayment = 101;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_PREAUTH")]
public const global::System.Int32   TransactionTypePreauth = 104;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_PREAUTH_CANCELLATION")]
public const global::System.Int32   TransactionTypePreauthCancellation = 106;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_PREAUTH_COMPLETION")]
public const global::System.Int32   TransactionTypePreauthCompletion = 105;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_REFUND")]
public const global::System.Int32   TransactionTypeRefund = 103;
    [global::Android.Runtime.Register("TRANSACTION_TYPE_VOID")]
public const global::System.Int32   TransactionTypeVoid = 102;

/// <summary>
/// This is the single JNI member table for the Java class "pl/telbenex/smartsdk/Util", paired with
/// the managed Util type. Every static call, the constructor and the class handle resolve through
/// it. The JNI name must match the one in the class's Register attribute, or lookups go to the
/// wrong Java class.
/// </summary>
static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Util", typeof (Util));
        /// <summary>
        /// The raw JNI class handle for the bound Java class. The new modifier hides the base
        /// class's class_ref, so code that names Util gets this class's handle, not the base
        /// Java.Lang.Object handle.
        /// </summary>
        internal static new IntPtr class_ref {
    get {
				// The handle is read from _members on every access instead of being stored in a
				// field.
				return _members.JniPeerType.PeerReference.Handle;
			}
}

/// <summary>
/// Returns the same static table, so base Java.Lang.Object code that works through JniPeerMembers
/// uses this class's JNI type and method cache.
/// </summary>
[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
public override global::Java.Interop.JniPeerMembers JniPeerMembers {
	// The value is shared by all instances because _members is static.
	get { return _members; }
}

/// <summary>
/// Gives the base class the JNI class handle of this bound type. It reads the same source as
/// class_ref.
/// </summary>
[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
protected override IntPtr ThresholdClass {
	get { return _members.JniPeerType.PeerReference.Handle; }
}

/// <summary>
/// The managed type recorded in _members, which is Util itself, is the companion of ThresholdClass.
/// </summary>
[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
protected override global::System.Type ThresholdType {
	get { return _members.ManagedPeerType; }
}

/// <summary>
/// Wraps a Java object that already exists instead of creating one. The transfer value tells the
/// wrapper how to treat ownership of the incoming javaReference.
/// </summary>
protected Util (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

/// <summary>
/// Creates a new Java instance through its no-argument constructor, whose JNI signature is "()V".
/// The base call passes IntPtr.Zero with DoNotTransfer, so the object starts without a handle.
/// </summary>
[global::Android.Runtime.Register (".ctor", "()V", "")]
public unsafe Util ()
	: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
{
	// If a handle is already set when this point is reached, a Java object is already bound, and
	// creating another would leave two Java objects for one wrapper. So it returns early.
	if (Handle != IntPtr.Zero)
		return;

	// Passes the runtime type of this rather than typeof(Util), so a managed subclass can be
	// matched to its own Java type instead of always this base Java class.
	Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
	// TransferLocalRef hands the new local reference to this wrapper, which then owns it. This
	// must happen before FinishCreateInstance, which takes this object as its target.
	SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
	// Runs the Java "()V" constructor on the instance just bound. Without it the instance would
	// exist but not be constructed.
	_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
}

/// <summary>
/// Asks the Java static method isBasicLatin about text and returns its boolean. Which characters
/// pass is decided on the Java side, not here.
/// </summary>
[global::Android.Runtime.Register ("isBasicLatin", "(Ljava/lang/String;)Z", "")]
public static unsafe bool IsBasicLatin (string? text)
{
	// Converts the managed string into a JNI local string reference. That reference lives only
	// until it is deleted in the finally block.
	IntPtr native_text = global::Android.Runtime.JNIEnv.NewString (text);
	try {
		// One argument slot on the stack matches the single String parameter in the signature
		// "(Ljava/lang/String;)Z". The Z there means the Java return type is boolean.
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (native_text);
		// The lookup key is the method name, a dot, then the JNI signature, and _members caches
		// the method ID under it. If the name or signature differs from the Java method, the
		// lookup fails at run time.
		return _members.StaticMethods.InvokeBooleanMethod ("isBasicLatin.(Ljava/lang/String;)Z", __args);
	} finally {
		// Runs on both normal return and exception, so a Java exception during the call cannot
		// leak the local reference. Repeated calls on one thread would otherwise fill that
		// thread's local reference table.
		global::Android.Runtime.JNIEnv.DeleteLocalRef (native_text);
	}
}

/// <summary>
/// Same marshal, call and release pattern as IsBasicLatin, aimed at the Java static isEmailValid.
/// The boolean it returns is decided entirely by the Java method.
/// </summary>
[global::Android.Runtime.Register ("isEmailValid", "(Ljava/lang/String;)Z", "")]
public static unsafe bool IsEmailValid (string? email)
{
	// This local reference must be released in the finally block below, whatever the call returns
	// or throws.
	IntPtr native_email = global::Android.Runtime.JNIEnv.NewString (email);
	try {
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (native_email);
		// The key "isEmailValid.(Ljava/lang/String;)Z" must match the Java method's name and
		// signature exactly.
		return _members.StaticMethods.InvokeBooleanMethod ("isEmailValid.(Ljava/lang/String;)Z", __args);
	} finally {
		global::Android.Runtime.JNIEnv.DeleteLocalRef (native_email);
	}
}

/// <summary>
/// Same pattern again, passing mobileNumber to the Java static isMobileNumberValid. Which number
/// formats are accepted is decided by the Java code, not checked here.
/// </summary>
[global::Android.Runtime.Register ("isMobileNumberValid", "(Ljava/lang/String;)Z", "")]
public static unsafe bool IsMobileNumberValid (string? mobileNumber)
{
	// The conversion creates a local reference that the finally block deletes.
	IntPtr native_mobileNumber = global::Android.Runtime.JNIEnv.NewString (mobileNumber);
	try {
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (native_mobileNumber);
		// The boolean comes straight from the Java method, with no extra checks on the C# side.
		return _members.StaticMethods.InvokeBooleanMethod ("isMobileNumberValid.(Ljava/lang/String;)Z", __args);
	} finally {
		global::Android.Runtime.JNIEnv.DeleteLocalRef (native_mobileNumber);
	}
}

/// <summary>
/// The last of the four static checks. It forwards referenceNumber to the Java static
/// isReferenceNumberValid and returns its boolean.
/// </summary>
[global::Android.Runtime.Register ("isReferenceNumberValid", "(Ljava/lang/String;)Z", "")]
public static unsafe bool IsReferenceNumberValid (string? referenceNumber)
{
	// As in the other checks, this reference is deleted in the finally block so it is released
	// even when the Java call throws.
	IntPtr native_referenceNumber = global::Android.Runtime.JNIEnv.NewString (referenceNumber);
	try {
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (native_referenceNumber);
		// The key "isReferenceNumberValid.(Ljava/lang/String;)Z" must stay in step with the
		// Register attribute above this method.
		return _members.StaticMethods.InvokeBooleanMethod ("isReferenceNumberValid.(Ljava/lang/String;)Z", __args);
	} finally {
		global::Android.Runtime.JNIEnv.DeleteLocalRef (native_referenceNumber);
	}
}

}
}
