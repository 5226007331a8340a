/*
 * Exposes a Java class's static calls to C# through JNI: context, activity, payment, refund, void
 * and print-data arguments become raw JNI handles and go through one shared method table,
 * _members. That table is built from the Java class name and the C# type, and it resolves and
 * caches each Java method from an id string that joins the method name and its JNI signature. Each
 * static wrapper packs a stack array of arguments, makes one void static call, and then keeps its
 * managed arguments alive until the call returns. The class can also be constructed, which creates
 * a matching Java instance through the no-argument constructor.
 */
using Android.Runtime;

namespace PL.Telbenex.Smartsdk;

/// <summary>
/// DoNotGenerateAcw tells the build not to emit a Java wrapper class for this type, because the
/// Java class named in the attribute already exists and this C# class only binds to it.
/// </summary>
[global::Android.Runtime.RegisterAttribute ("pl/telbenex/smartsdk/API", DoNotGenerateAcw=true)]
public class API : global::Java.Lang.Object
{
	/// <summary>
	/// Gives the raw JNI class reference for other binding code in the assembly, read from the
	/// shared _members table so it is looked up only once.
	/// </summary>
	internal static global::System.IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// The runtime uses ThresholdClass and ThresholdType to tell bound members from managed
	/// overrides; both return this binding's own Java class and C# type.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java object that already exists; transfer says whether the wrapper takes over the
	/// given reference or only copies it.
	/// </summary>
	protected API (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Registered as the Java constructor with signature ()V, so creating an API in C# also creates
	/// a Java instance.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
	public unsafe API() : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// The base call may already have attached a Java object, for example when Java created the
		// instance and the runtime built this managed peer for it, so a second Java object must
		// not be created.
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero) {
			return;
		}
		// Passing GetType() instead of typeof(API) lets a managed subclass be created as its own
		// Java type, so the Java object matches the type actually being constructed.
		global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((global::Java.Lang.Object) this).GetType (), null);
		// The handle must be attached before FinishCreateInstance runs the Java constructor.
		// TransferLocalRef gives the new local reference to the wrapper, which then owns its
		// release.
		SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// The id string below must match this name and signature exactly, or the method lookup in
	/// _members fails at call time.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("lastTransactionInfo", "(Landroid/content/Context;Lpl/telbenex/smartsdk/OnTransactionInfoListener;)V", "")]
	public static unsafe void LastTransactionInfo (global::Android.Content.Context? context, global::PL.Telbenex.Smartsdk.IOnTransactionInfoListener? listener)
	{
			const string __id = "lastTransactionInfo.(Landroid/content/Context;Lpl/telbenex/smartsdk/OnTransactionInfoListener;)V";
		try {
			// stackalloc sizes the argument array to the Java parameter count, here 2, and the
			// order must follow the signature; a wrong count or order passes the wrong values to
			// Java.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// A null argument becomes IntPtr.Zero, which Java receives as null. Otherwise the
			// argument's existing handle is passed and no new reference is made.
			__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((listener == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			// The handles passed above are raw pointers, so these calls keep the managed wrappers
			// alive until the Java call returns; without them the wrappers could be collected and
			// their references freed during the call.
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Same packing as above with three arguments. For example, (activity, null, 5) becomes
	/// [activity handle, Zero, 5].
	/// </summary>
	[Android.Runtime.RegisterAttribute ("openPaymentActivity", "(Landroid/app/Activity;Lpl/telbenex/smartsdk/Payment;I)V", "")]
	public static unsafe void OpenPaymentActivity (global::Android.App.Activity? activity, global::PL.Telbenex.Smartsdk.Payment? payment, int requestCode)
	{
			const string __id = "openPaymentActivity.(Landroid/app/Activity;Lpl/telbenex/smartsdk/Payment;I)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((payment == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) payment).Handle);
			// requestCode is a plain int in the signature (I), so it is passed by value and needs
			// no KeepAlive.
			__args [2] = new global::Java.Interop.JniArgumentValue (requestCode);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (activity);
			global::System.GC.KeepAlive (payment);
		}
	}

	/// <summary>
	/// Adds a boolean (Z) for skipConfirmationScreen. For example, (activity, payment, 7, true)
	/// packs [activity handle, payment handle, 7, true] into four slots.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("openPaymentActivity", "(Landroid/app/Activity;Lpl/telbenex/smartsdk/Payment;IZ)V", "")]
	public static unsafe void OpenPaymentActivity (global::Android.App.Activity? activity, global::PL.Telbenex.Smartsdk.Payment? payment, int requestCode, bool skipConfirmationScreen)
	{
			const string __id = "openPaymentActivity.(Landroid/app/Activity;Lpl/telbenex/smartsdk/Payment;IZ)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
			__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((payment == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) payment).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (requestCode);
			__args [3] = new global::Java.Interop.JniArgumentValue (skipConfirmationScreen);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (activity);
			global::System.GC.KeepAlive (payment);
		}
	}

	/// <summary>
	/// Marked obsolete for C# callers; the Java method is still called with the same five-argument
	/// signature.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[Android.Runtime.RegisterAttribute ("openPaymentActivity", "(Landroid/app/Activity;Lpl/telbenex/smartsdk/Payment;IZLpl/telbenex/smartsdk/ReceiptPrintMode;)V", "")]
	public static unsafe void OpenPaymentActivity (global::Android.App.Activity? activity, global::PL.Telbenex.Smartsdk.Payment? payment, int requestCode, bool skipConfirmationScreen, global::PL.Telbenex.Smartsdk.ReceiptPrintMode? printMode)
	{
			const string __id = "openPaymentActivity.(Landroid/app/Activity;Lpl/telbenex/smartsdk/Payment;IZLpl/telbenex/smartsdk/ReceiptPrintMode;)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
			__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((payment == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) payment).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (requestCode);
			__args [3] = new global::Java.Interop.JniArgumentValue (skipConfirmationScreen);
			// printMode is a Java object, not an int, so it goes as a handle like the other
			// reference arguments and is also kept alive in the finally block.
			__args [4] = new global::Java.Interop.JniArgumentValue ((printMode == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) printMode).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (activity);
			global::System.GC.KeepAlive (payment);
			global::System.GC.KeepAlive (printMode);
		}
	}

	/// <summary>
	/// Refund overloads follow the payment overloads slot for slot, with a Refund object in the
	/// second slot in place of a Payment.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("openRefundActivity", "(Landroid/app/Activity;Lpl/telbenex/smartsdk/Refund;I)V", "")]
	public static unsafe void OpenRefundActivity (global::Android.App.Activity? activity, global::PL.Telbenex.Smartsdk.Refund? refund, int requestCode)
	{
			const string __id = "openRefundActivity.(Landroid/app/Activity;Lpl/telbenex/smartsdk/Refund;I)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((refund == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) refund).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (requestCode);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (activity);
			global::System.GC.KeepAlive (refund);
		}
	}

	/// <summary>
	/// Four-slot refund call; the boolean goes last, matching the trailing Z in the signature.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("openRefundActivity", "(Landroid/app/Activity;Lpl/telbenex/smartsdk/Refund;IZ)V", "")]
	public static unsafe void OpenRefundActivity (global::Android.App.Activity? activity, global::PL.Telbenex.Smartsdk.Refund? refund, int requestCode, bool skipConfirmationScreen)
	{
			const string __id = "openRefundActivity.(Landroid/app/Activity;Lpl/telbenex/smartsdk/Refund;IZ)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
			__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((refund == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) refund).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (requestCode);
			__args [3] = new global::Java.Interop.JniArgumentValue (skipConfirmationScreen);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (activity);
			global::System.GC.KeepAlive (refund);
		}
	}

	/// <summary>
	/// Obsolete refund variant that also passes a print mode handle; kept for callers that still
	/// use the print mode argument.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[Android.Runtime.RegisterAttribute ("openRefundActivity", "(Landroid/app/Activity;Lpl/telbenex/smartsdk/Refund;IZLpl/telbenex/smartsdk/ReceiptPrintMode;)V", "")]
	public static unsafe void OpenRefundActivity (global::Android.App.Activity? activity, global::PL.Telbenex.Smartsdk.Refund? refund, int requestCode, bool skipConfirmationScreen, global::PL.Telbenex.Smartsdk.ReceiptPrintMode? printMode)
	{
			const string __id = "openRefundActivity.(Landroid/app/Activity;Lpl/telbenex/smartsdk/Refund;IZLpl/telbenex/smartsdk/ReceiptPrintMode;)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
			__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((refund == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) refund).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (requestCode);
			__args [3] = new global::Java.Interop.JniArgumentValue (skipConfirmationScreen);
			__args [4] = new global::Java.Interop.JniArgumentValue ((printMode == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) printMode).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (activity);
			global::System.GC.KeepAlive (refund);
			global::System.GC.KeepAlive (printMode);
		}
	}

	/// <summary>
	/// Void here is this namespace's own Void type, not System.Void, which is why the parameter is
	/// named voidTr. Only the four-argument form with the boolean is bound.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("openVoidActivity", "(Landroid/app/Activity;Lpl/telbenex/smartsdk/Void;IZ)V", "")]
	public static unsafe void OpenVoidActivity (global::Android.App.Activity? activity, global::PL.Telbenex.Smartsdk.Void? voidTr, int requestCode, bool skipConfirmationScreen)
	{
			const string __id = "openVoidActivity.(Landroid/app/Activity;Lpl/telbenex/smartsdk/Void;IZ)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
			__args [0] = new global::Java.Interop.JniArgumentValue ((activity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			// A null voidTr is passed as a null Java reference; this method does not check its
			// arguments.
			__args [1] = new global::Java.Interop.JniArgumentValue ((voidTr == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) voidTr).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (requestCode);
			__args [3] = new global::Java.Interop.JniArgumentValue (skipConfirmationScreen);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (activity);
			global::System.GC.KeepAlive (voidTr);
		}
	}

	/// <summary>
	/// Passes the listener's handle to Java. The Java side may hold on to the listener, but
	/// KeepAlive below only guards it for the length of this call.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("registerPOSInfo", "(Landroid/content/Context;Lpl/telbenex/smartsdk/OnPOSInfoListener;)V", "")]
	public static unsafe void RegisterPOSInfo (global::Android.Content.Context? context, global::PL.Telbenex.Smartsdk.IOnPOSInfoListener? listener)
	{
			const string __id = "registerPOSInfo.(Landroid/content/Context;Lpl/telbenex/smartsdk/OnPOSInfoListener;)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((listener == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (listener);
		}
	}

	/// <summary>
	/// Forwards an existing context and intent unchanged; the intent is built by the caller, and
	/// this method only passes its handle.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("sendExplicitBroadcast", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
	public static unsafe void SendExplicitBroadcast (global::Android.Content.Context? context, global::Android.Content.Intent? intent)
	{
			const string __id = "sendExplicitBroadcast.(Landroid/content/Context;Landroid/content/Intent;)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue ((intent == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (intent);
		}
	}

	/// <summary>
	/// String arguments need Java string objects, so this overload creates and frees JNI references
	/// itself instead of passing existing wrapper handles.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("setPrintData", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
	public static unsafe void SetPrintData (string? customLine1, string? customLine2, string? bitmap)
	{
		// Each NewString creates a Java copy of the text as a local reference owned by this
		// method; the three are created in parameter order to match the signature.
		global::System.IntPtr native_customLine1 = JNIEnv.NewString (customLine1);
		global::System.IntPtr native_customLine2 = JNIEnv.NewString (customLine2);
		global::System.IntPtr native_bitmap = JNIEnv.NewString (bitmap);
			const string __id = "setPrintData.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			// The Java string handles go in the same slots as the parameters: line one, line two,
			// then bitmap.
			__args [0] = new global::Java.Interop.JniArgumentValue(native_customLine1);
			__args [1] = new global::Java.Interop.JniArgumentValue(native_customLine2);
			__args [2] = new global::Java.Interop.JniArgumentValue(native_bitmap);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			// The strings were created here, so they are freed here once the call ends. No
			// KeepAlive is needed, because Java received its own string copies and not managed
			// wrappers.
			JNIEnv.DeleteLocalRef(native_customLine1);
			JNIEnv.DeleteLocalRef(native_customLine2);
			JNIEnv.DeleteLocalRef(native_bitmap);
		}
	}

	/// <summary>
	/// Passes a single CustomPrintData object; only its handle crosses to Java.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("setPrintData", "(Lpl/telbenex/smartsdk/CustomPrintData;)V", "")]
	public static unsafe void SetPrintData (global::PL.Telbenex.Smartsdk.CustomPrintData? printData)
	{
			const string __id = "setPrintData.(Lpl/telbenex/smartsdk/CustomPrintData;)V";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null printData reaches Java as a null reference. This overload and the string
			// overload share the Java name setPrintData and differ only in signature.
			__args [0] = new global::Java.Interop.JniArgumentValue ((printData == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) printData).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			global::System.GC.KeepAlive (printData);
		}
	}

	/// <summary>
	/// All members above read this field, including the constructor and class_ref. As a static
	/// readonly initializer it runs before any of them is first used, even though it is declared
	/// last.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("pl/telbenex/smartsdk/API", typeof (API));
}
