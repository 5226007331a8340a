/*
 * Exposes the Java class Intents to .NET as a set of static factories. Each factory builds an
 * Android Intent for one kind of card or payment operation by calling the Java static method of
 * the same name. Every factory takes the same steps: it packs its arguments into a stack-allocated
 * JNI argument array, sending null objects as zero handles, and invokes the static method through
 * the shared member table using a name-and-signature key. It then wraps the returned local
 * reference in a managed Intent that takes ownership of it, and keeps the argument objects alive
 * until the call has finished. The class can also be instantiated directly or wrapped around an
 * existing Java handle.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/Intents", DoNotGenerateAcw=true)]
	public class Intents : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java Intents class, as resolved by _members.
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
			// Unlike the listener invokers, this uses the class handle from the member table, not
			// a per-instance class reference.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer decides whether this wrapper takes over the
		/// reference it is given.
		/// </summary>
		protected Intents (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by every member of the class. Each static factory below finds its Java method
		/// through this table by a name-and-signature key.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("pl/telbenex/smartsdk/Intents", typeof (Intents));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/constructor[@name='Intents' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Intents () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Handle is non-zero only if a Java instance was attached while this peer was being
			// built. Creating another one would leave two Java objects for one wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
	
			// Passing the runtime type lets a managed subclass get its own Java class. The
			// returned local reference goes to SetHandle, and FinishCreateInstance then runs the
			// ()V constructor on it.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getGiftCardActivationIntent' and count(parameter)=2 and parameter[1][@type='pl.telbenex.smartsdk.GiftCardActivation'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getGiftCardActivationIntent", "(Lpl/telbenex/smartsdk/GiftCardActivation;Z)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetGiftCardActivationIntent (global::PL.Telbenex.Smartsdk.GiftCardActivation activation, bool skipConfirmationScreen)
		{
			// The try/finally keeps the argument object alive even when the Java call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null activation becomes a zero handle, which the Java method receives as null.
				__args [0] = new JniArgumentValue ((activation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activation).Handle);
				// The flag is passed as a JNI boolean, matching the Z in the signature.
				__args [1] = new JniArgumentValue (skipConfirmationScreen);
				// The key is the Java method name, a dot and its JNI signature. It must match the
				// Java declaration exactly, because the method is found by this key when it is
				// called.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getGiftCardActivationIntent.(Lpl/telbenex/smartsdk/GiftCardActivation;Z)Landroid/content/Intent;", __args);
				// TransferLocalRef hands the returned local reference to the new Intent wrapper,
				// which then owns and frees it.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Without this, the collector could finalize activation as soon as its handle had
				// been read, freeing the Java reference while the static call was still using it.
				GC.KeepAlive (activation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getGiftCardBalanceCheckIntent' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Base']]"
		[global::Android.Runtime.Register ("getGiftCardBalanceCheckIntent", "(Lpl/telbenex/smartsdk/Base;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetGiftCardBalanceCheckIntent (global::PL.Telbenex.Smartsdk.Base @base)
		{
			// Takes only a Base object, so the array has a single slot and there is no
			// confirmation flag.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((@base == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @base).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getGiftCardBalanceCheckIntent.(Lpl/telbenex/smartsdk/Base;)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (@base);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getGiftCardDeactivationIntent' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Base']]"
		[global::Android.Runtime.Register ("getGiftCardDeactivationIntent", "(Lpl/telbenex/smartsdk/Base;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetGiftCardDeactivationIntent (global::PL.Telbenex.Smartsdk.Base @base)
		{
			// Uses the same argument type and steps as GetGiftCardBalanceCheckIntent; only the
			// Java method it calls differs.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((@base == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @base).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getGiftCardDeactivationIntent.(Lpl/telbenex/smartsdk/Base;)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (@base);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getPaymentIntent' and count(parameter)=2 and parameter[1][@type='pl.telbenex.smartsdk.Payment'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getPaymentIntent", "(Lpl/telbenex/smartsdk/Payment;Z)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetPaymentIntent (global::PL.Telbenex.Smartsdk.Payment payment, bool skipConfirmationScreen)
		{
			// skipConfirmationScreen is passed through unchanged as the second argument; the Java
			// method decides what it does.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((payment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) payment).Handle);
				__args [1] = new JniArgumentValue (skipConfirmationScreen);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPaymentIntent.(Lpl/telbenex/smartsdk/Payment;Z)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (payment);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getPaymentRequestIntent' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.PaymentRequest']]"
		[global::Android.Runtime.Register ("getPaymentRequestIntent", "(Lpl/telbenex/smartsdk/PaymentRequest;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetPaymentRequestIntent (global::PL.Telbenex.Smartsdk.PaymentRequest paymentRequest)
		{
			// Like the balance check, this factory takes one object and no flag.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((paymentRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paymentRequest).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPaymentRequestIntent.(Lpl/telbenex/smartsdk/PaymentRequest;)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (paymentRequest);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getPreauthorizationCancellationIntent' and count(parameter)=2 and parameter[1][@type='pl.telbenex.smartsdk.PreauthorizationCancellation'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getPreauthorizationCancellationIntent", "(Lpl/telbenex/smartsdk/PreauthorizationCancellation;Z)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetPreauthorizationCancellationIntent (global::PL.Telbenex.Smartsdk.PreauthorizationCancellation preauth, bool skipConfirmationScreen)
		{
			// The three preauthorization factories share this object-then-flag shape and differ
			// only in their object type and the Java method they call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((preauth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preauth).Handle);
				__args [1] = new JniArgumentValue (skipConfirmationScreen);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPreauthorizationCancellationIntent.(Lpl/telbenex/smartsdk/PreauthorizationCancellation;Z)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (preauth);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getPreauthorizationCompletionIntent' and count(parameter)=2 and parameter[1][@type='pl.telbenex.smartsdk.PreauthorizationCompletion'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getPreauthorizationCompletionIntent", "(Lpl/telbenex/smartsdk/PreauthorizationCompletion;Z)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetPreauthorizationCompletionIntent (global::PL.Telbenex.Smartsdk.PreauthorizationCompletion preauth, bool skipConfirmationScreen)
		{
			// The same two-slot layout is used here: the completion object's handle goes first,
			// the flag second.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((preauth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preauth).Handle);
				__args [1] = new JniArgumentValue (skipConfirmationScreen);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPreauthorizationCompletionIntent.(Lpl/telbenex/smartsdk/PreauthorizationCompletion;Z)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (preauth);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getPreauthorizationIntent' and count(parameter)=2 and parameter[1][@type='pl.telbenex.smartsdk.Preauthorization'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getPreauthorizationIntent", "(Lpl/telbenex/smartsdk/Preauthorization;Z)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetPreauthorizationIntent (global::PL.Telbenex.Smartsdk.Preauthorization preauth, bool skipConfirmationScreen)
		{
			// The null object, boolean flag and result ownership are handled exactly as in the
			// activation factory.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((preauth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preauth).Handle);
				__args [1] = new JniArgumentValue (skipConfirmationScreen);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPreauthorizationIntent.(Lpl/telbenex/smartsdk/Preauthorization;Z)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (preauth);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getRefundIntent' and count(parameter)=2 and parameter[1][@type='pl.telbenex.smartsdk.Refund'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getRefundIntent", "(Lpl/telbenex/smartsdk/Refund;Z)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetRefundIntent (global::PL.Telbenex.Smartsdk.Refund refund, bool skipConfirmationScreen)
		{
			// The refund object and the flag follow the same argument order as in the payment
			// factory.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((refund == null) ? IntPtr.Zero : ((global::Java.Lang.Object) refund).Handle);
				__args [1] = new JniArgumentValue (skipConfirmationScreen);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getRefundIntent.(Lpl/telbenex/smartsdk/Refund;Z)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (refund);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getTwintPaymentIntent' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='pl.telbenex.smartsdk.Currency']]"
		[global::Android.Runtime.Register ("getTwintPaymentIntent", "(DLpl/telbenex/smartsdk/Currency;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetTwintPaymentIntent (double amount, global::PL.Telbenex.Smartsdk.Currency currency)
		{
			// amount goes first as a JNI double (the D in the signature), with no rounding or unit
			// conversion here; for example, 12.5 reaches Java as 12.5.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getTwintPaymentIntent.(DLpl/telbenex/smartsdk/Currency;)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only currency has to be kept alive, because amount is a plain value copied into
				// the array.
				GC.KeepAlive (currency);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getTwintRefundIntent' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='pl.telbenex.smartsdk.Currency']]"
		[global::Android.Runtime.Register ("getTwintRefundIntent", "(DLpl/telbenex/smartsdk/Currency;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetTwintRefundIntent (double amount, global::PL.Telbenex.Smartsdk.Currency currency)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The same double-then-currency layout as the payment factory above, sent to the
				// refund method instead.
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getTwintRefundIntent.(DLpl/telbenex/smartsdk/Currency;)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (currency);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getTwintVoidIntent' and count(parameter)=3 and parameter[1][@type='double'] and parameter[2][@type='pl.telbenex.smartsdk.Currency'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getTwintVoidIntent", "(DLpl/telbenex/smartsdk/Currency;Ljava/lang/String;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetTwintVoidIntent (double amount, global::PL.Telbenex.Smartsdk.Currency currency, string originalTwintReference)
		{
			// The .NET string is converted to a Java string local reference before the try block,
			// so if the conversion throws there is nothing yet to free.
			IntPtr native_originalTwintReference = global::Android.Runtime.JNIEnv.NewString (originalTwintReference);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
				// The third slot holds the string reference, matching the Ljava/lang/String;
				// parameter in the signature.
				__args [2] = new JniArgumentValue (native_originalTwintReference);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getTwintVoidIntent.(DLpl/telbenex/smartsdk/Currency;Ljava/lang/String;)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freed after the call, whether it returned or threw. Anything the Java side keeps
				// holds its own reference, so this local reference isn't needed afterwards.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_originalTwintReference);
				GC.KeepAlive (currency);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Intents']/method[@name='getVoidIntent' and count(parameter)=2 and parameter[1][@type='pl.telbenex.smartsdk.Void'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getVoidIntent", "(Lpl/telbenex/smartsdk/Void;Z)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetVoidIntent (global::PL.Telbenex.Smartsdk.Void voidTr, bool skipConfirmationScreen)
		{
			// Void here is the type in this namespace, not System.Void, and is passed like any
			// other Java object.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((voidTr == null) ? IntPtr.Zero : ((global::Java.Lang.Object) voidTr).Handle);
				__args [1] = new JniArgumentValue (skipConfirmationScreen);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getVoidIntent.(Lpl/telbenex/smartsdk/Void;Z)Landroid/content/Intent;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// voidTr stays reachable until the Java method has returned, so its handle stays
				// valid for the whole call.
				GC.KeepAlive (voidTr);
			}
		}

	}
}
