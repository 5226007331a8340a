/*
 * Exposes a Java refund class and its nested builder to .NET through JNI, so managed code can read
 * and change a refund's currency, amount, receipt receiver, MOTO and gift-card flags and pinpad
 * setting. Every managed call resolves its Java method by a "name.signature" string through a
 * static JniPeerMembers cache and marshals arguments and results across the boundary. Arguments
 * and results are JNI local references, Java strings or primitives. Each virtual member of Refund
 * also has a static n_ callback and a lazily cached delegate, so a Java-side call on a managed
 * subclass reaches the managed override. The Builder is either created with its own constructor or
 * obtained from InvokeBuilder, and each builder setter returns a wrapper for the Java method's
 * result, which lets calls be chained.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/Refund", DoNotGenerateAcw=true)]
	public class Refund : global::PL.Telbenex.Smartsdk.Base {
		/// <summary>
		/// Per-type cache of JNI method and class lookups for the Java class
		/// "pl/telbenex/smartsdk/Refund"; it is static, so all Refund wrappers share one set of
		/// resolved method IDs, and every __id string below is looked up through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Refund", typeof (Refund));

		/// <summary>
		/// Raw JNI class handle taken from the cached peer type; the new modifier lets Refund
		/// expose its own class reference instead of the one declared on Base.
		/// </summary>
		internal new  static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this class's own cache makes the invocation helpers resolve method IDs
			// against Refund rather than against Base.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, it tells the binding runtime which Java class and
			// managed type this wrapper level stands for when it decides how to dispatch a call.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type registered with _members, which is Refund itself, not the runtime
			// type of a subclass instance.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether the wrapper takes over the given
		/// reference or leaves it with the caller, as the GetObject calls in this class do with
		/// TransferLocalRef or DoNotTransfer.
		/// </summary>
		protected Refund (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Managed side of the Java builder; it is sealed, so its runtime type is always Builder
		/// and no managed subclass can override its methods.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Required to expose interfaces")]
		[global::Android.Runtime.Register ("pl/telbenex/smartsdk/Refund$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::PL.Telbenex.Smartsdk.Base.BaseBuilder {
			/// <summary>
			/// Separate cache bound to "pl/telbenex/smartsdk/Refund$Builder"; inside Builder this
			/// field hides the outer Refund._members, so builder method IDs resolve against the
			/// builder class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Refund$Builder", typeof (Builder));
		
			/// <summary>
			/// Class handle of the builder type, kept apart from the outer class_ref for the same
			/// reason as _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
		
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			override public global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Hands the builder's own cache to the base invocation helpers instead of the one
				// BaseBuilder would supply.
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
			/// Used when Java returns a builder reference that must be wrapped, for example by
			/// GetObject in the setters and in InvokeBuilder.
			/// </summary>
			[global::System.Diagnostics.DebuggerHidden]
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{ }
		
			// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/constructor[@name='Refund.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe Builder ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor is called with IntPtr.Zero, so a non-zero handle here means
				// a Java object is already bound; creating another would pair one wrapper with two
				// Java objects.
				if (Handle != IntPtr.Zero)
					return;

				JniObjectReference o;
				// Asks the runtime to create the Java object through its no-argument constructor,
				// whose JNI signature is "()V"; because Builder is sealed, GetType() is always
				// Builder.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Binds the new reference to this wrapper before construction is finished;
				// TransferLocalRef lets the wrapper take over the local reference so it does not
				// outlive this frame.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Must follow SetHandle: it completes the construction started above, once the
				// wrapper already owns its handle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
		
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/method[@name='currency' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Currency']]"
			[global::Android.Runtime.Register ("currency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Refund$Builder;", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe global::PL.Telbenex.Smartsdk.Refund.Builder Currency (global::PL.Telbenex.Smartsdk.Currency currency)
			{
				// Method key in "name.signature" form; the signature ends in Refund$Builder
				// because the Java method returns a builder, which is what allows chaining.
				const string __id = "currency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Refund$Builder;";
				try {
					// One argument slot on the stack; no heap allocation, and the slot is gone
					// when the method returns, after the synchronous JNI call has used it.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null currency is sent as a zero handle, which Java receives as null;
					// otherwise the wrapper's JNI handle is passed without transferring ownership.
					__args [0] = new JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
					// Calls through ordinary virtual dispatch; since Builder is sealed, no managed
					// override has to be skipped. The result comes back as a local reference.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the returned builder reference and, through TransferLocalRef, releases
					// the local reference; a null return gives a null wrapper to the caller.
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the currency wrapper reachable until the Java call has returned, so
					// collection of the wrapper cannot release the handle passed in __args while
					// Java still uses it.
					GC.KeepAlive (currency);
				}
			}
		
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/method[@name='eReceiptReceiver' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("eReceiptReceiver", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund$Builder;", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe global::PL.Telbenex.Smartsdk.Refund.Builder EReceiptReceiver (string eReceiptReceiver)
			{
				const string __id = "eReceiptReceiver.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund$Builder;";

				// Copies the managed string into a new Java string; the resulting local reference
				// belongs to this method and is freed in the finally block.
				IntPtr native_eReceiptReceiver = JNIEnv.NewString (eReceiptReceiver);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_eReceiptReceiver);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Same wrapping and release of the returned builder reference as in Currency.
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs even if the Java call throws, so the temporary Java string is freed on
					// every path; JNI local references are limited per native frame.
					JNIEnv.DeleteLocalRef (native_eReceiptReceiver);
				}
			}
		
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/method[@name='fixedPinpad' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("fixedPinpad", "(Z)Lpl/telbenex/smartsdk/Refund$Builder;", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe global::PL.Telbenex.Smartsdk.Refund.Builder FixedPinpad (bool fixedPinpad)
			{
				const string __id = "fixedPinpad.(Z)Lpl/telbenex/smartsdk/Refund$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A bool goes across by value, so no reference is created and no try/finally
				// cleanup is needed, unlike the string and object setters.
				__args [0] = new JniArgumentValue (fixedPinpad);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/method[@name='giftCardTransaction' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("giftCardTransaction", "(Z)Lpl/telbenex/smartsdk/Refund$Builder;", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe global::PL.Telbenex.Smartsdk.Refund.Builder GiftCardTransaction (bool giftCardTransaction)
			{
				const string __id = "giftCardTransaction.(Z)Lpl/telbenex/smartsdk/Refund$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Marshalled by value like FixedPinpad; the Java setter receives the primitive
				// boolean named in the "(Z)" signature.
				__args [0] = new JniArgumentValue (giftCardTransaction);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/method[@name='motoPassword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("motoPassword", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund$Builder;", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe global::PL.Telbenex.Smartsdk.Refund.Builder MotoPassword (string motoPassword)
			{
				const string __id = "motoPassword.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund$Builder;";

				// The password text is copied into a temporary Java string, which exists only for
				// this call and is deleted in the finally block.
				IntPtr native_motoPassword = JNIEnv.NewString (motoPassword);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_motoPassword);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary Java copy of the password on every path, including when
					// the Java method throws.
					JNIEnv.DeleteLocalRef (native_motoPassword);
				}
			}
		
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/method[@name='motoTransaction' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("motoTransaction", "(Z)Lpl/telbenex/smartsdk/Refund$Builder;", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe global::PL.Telbenex.Smartsdk.Refund.Builder MotoTransaction (bool motoTransaction)
			{
				const string __id = "motoTransaction.(Z)Lpl/telbenex/smartsdk/Refund$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Primitive flag, passed by value; the builder result is wrapped exactly as in the
				// other setters.
				__args [0] = new JniArgumentValue (motoTransaction);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund.Builder']/method[@name='refundAmount' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			[global::Android.Runtime.Register ("refundAmount", "(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Refund$Builder;", "")]
			[global::System.Diagnostics.DebuggerHidden]
			public unsafe global::PL.Telbenex.Smartsdk.Refund.Builder RefundAmount (global::Java.Lang.Double productAmount)
			{
				// The Java builder method takes a boxed java.lang.Double, unlike
				// Refund.SetRefundAmount, which takes a primitive double; so here null can be
				// passed, while the refund setter requires a number.
				const string __id = "refundAmount.(Ljava/lang/Double;)Lpl/telbenex/smartsdk/Refund$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null productAmount is sent as a zero handle, that is Java null; otherwise
					// the Double wrapper's handle is passed and stays owned by the caller.
					__args [0] = new JniArgumentValue ((productAmount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productAmount).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the boxed Double wrapper alive until the Java call has used its
					// handle.
					GC.KeepAlive (productAmount);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getCurrency callback; it stays null until
		/// GetGetCurrencyHandler first runs.
		/// </summary>
		static Delegate cb_getCurrency;
 #pragma warning disable 0169
		/// <summary>
		/// The handler named in the Register attribute on the Currency getter; the runtime calls it
		/// to get the native entry point when it binds a managed subclass that overrides Currency.
		/// </summary>
		static Delegate GetGetCurrencyHandler ()
		{
			// Created lazily on first request and then reused, so later registrations get the same
			// delegate.
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrency);
			return cb_getCurrency;
		}

		/// <summary>
		/// Entry point used when Java calls getCurrency on an object with a managed peer: it finds
		/// the existing wrapper for native__this, reads the virtual Currency property and hands the
		/// result back as a JNI handle.
		/// </summary>
		static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the incoming native__this reference belongs to the JNI caller;
			// ToLocalJniHandle gives the returned Currency object to Java as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Currency);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='getCurrency' and count(parameter)=0]"
		public virtual unsafe global::PL.Telbenex.Smartsdk.Currency Currency {
			// Links this getter to the Java method getCurrency with signature
			// "()Lpl/telbenex/smartsdk/Currency;" and to the handler above, which Java uses when
			// the property is overridden.
			[global::Android.Runtime.Register ("getCurrency", "()Lpl/telbenex/smartsdk/Currency;", "GetGetCurrencyHandler")]
			get {
				const string __id = "getCurrency.()Lpl/telbenex/smartsdk/Currency;";
				try {
					// Virtual dispatch, so a Java subclass's getCurrency is honoured; the result
					// is a local reference that must be wrapped or freed.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the Currency reference and releases the local one; a null Java result
					// gives a null managed value.
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getEReceiptReceiver callback, filled on first use by its handler.
		/// </summary>
		static Delegate cb_getEReceiptReceiver;
 #pragma warning disable 0169
		static Delegate GetGetEReceiptReceiverHandler ()
		{
			if (cb_getEReceiptReceiver == null)
				cb_getEReceiptReceiver = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEReceiptReceiver);
			return cb_getEReceiptReceiver;
		}

		/// <summary>
		/// Java-side entry for getEReceiptReceiver on a managed peer; it reads the managed property
		/// and converts the string back for Java.
		/// </summary>
		static IntPtr n_GetEReceiptReceiver (IntPtr jnienv, IntPtr native__this)
		{
			// NewString creates a fresh Java string from the managed result, and that reference is
			// what the Java caller receives.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EReceiptReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='getEReceiptReceiver' and count(parameter)=0]"
		public virtual unsafe string EReceiptReceiver {
			[global::Android.Runtime.Register ("getEReceiptReceiver", "()Ljava/lang/String;", "GetGetEReceiptReceiverHandler")]
			get {
				const string __id = "getEReceiptReceiver.()Ljava/lang/String;";
				// The Java method returns a java.lang.String reference, so it is invoked as an
				// object method, not as a primitive one.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string into a managed string and deletes the local reference in
				// the same step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getFixedPinpad callback.
		/// </summary>
		static Delegate cb_getFixedPinpad;
 #pragma warning disable 0169
		static Delegate GetGetFixedPinpadHandler ()
		{
			if (cb_getFixedPinpad == null)
				cb_getFixedPinpad = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetFixedPinpad);
			return cb_getFixedPinpad;
		}

		/// <summary>
		/// A boolean result needs no handle conversion, so the managed value is returned to JNI as
		/// it is.
		/// </summary>
		static bool n_GetFixedPinpad (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper without taking ownership of native__this and reads its
			// virtual FixedPinpad property.
			return global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).FixedPinpad;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='getFixedPinpad' and count(parameter)=0]"
		public virtual unsafe bool FixedPinpad {
			[global::Android.Runtime.Register ("getFixedPinpad", "()Z", "GetGetFixedPinpadHandler")]
			get {
				const string __id = "getFixedPinpad.()Z";
				// A primitive boolean comes back directly, so no local reference has to be wrapped
				// or freed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Delegate cache for the isGiftCardTransaction callback; the Java name uses the is prefix,
		/// and so do the handler and the managed property.
		/// </summary>
		static Delegate cb_isGiftCardTransaction;
 #pragma warning disable 0169
		static Delegate GetIsGiftCardTransactionHandler ()
		{
			if (cb_isGiftCardTransaction == null)
				cb_isGiftCardTransaction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsGiftCardTransaction);
			return cb_isGiftCardTransaction;
		}

		static bool n_IsGiftCardTransaction (IntPtr jnienv, IntPtr native__this)
		{
			// Reads the managed IsGiftCardTransaction property, so a managed override answers the
			// Java call.
			return global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsGiftCardTransaction;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='isGiftCardTransaction' and count(parameter)=0]"
		public virtual unsafe bool IsGiftCardTransaction {
			// Maps the property to the Java method isGiftCardTransaction with signature "()Z".
			[global::Android.Runtime.Register ("isGiftCardTransaction", "()Z", "GetIsGiftCardTransactionHandler")]
			get {
				const string __id = "isGiftCardTransaction.()Z";
				// Returns the primitive directly, with no reference handling.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Delegate cache for the isMotoTransaction callback.
		/// </summary>
		static Delegate cb_isMotoTransaction;
 #pragma warning disable 0169
		static Delegate GetIsMotoTransactionHandler ()
		{
			if (cb_isMotoTransaction == null)
				cb_isMotoTransaction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMotoTransaction);
			return cb_isMotoTransaction;
		}

		static bool n_IsMotoTransaction (IntPtr jnienv, IntPtr native__this)
		{
			// Same lookup as the other callbacks: wrapper found with DoNotTransfer, then the
			// virtual property read.
			return global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsMotoTransaction;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='isMotoTransaction' and count(parameter)=0]"
		public virtual unsafe bool IsMotoTransaction {
			[global::Android.Runtime.Register ("isMotoTransaction", "()Z", "GetIsMotoTransactionHandler")]
			get {
				const string __id = "isMotoTransaction.()Z";
				// Virtual boolean call; like the other primitive getters, it has no try/finally
				// because no reference is created.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Delegate cache for the getMotoPassword callback.
		/// </summary>
		static Delegate cb_getMotoPassword;
 #pragma warning disable 0169
		static Delegate GetGetMotoPasswordHandler ()
		{
			if (cb_getMotoPassword == null)
				cb_getMotoPassword = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMotoPassword);
			return cb_getMotoPassword;
		}

		static IntPtr n_GetMotoPassword (IntPtr jnienv, IntPtr native__this)
		{
			// The managed password string is turned into a new Java string reference for the Java
			// caller.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MotoPassword);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='getMotoPassword' and count(parameter)=0]"
		public virtual unsafe string MotoPassword {
			[global::Android.Runtime.Register ("getMotoPassword", "()Ljava/lang/String;", "GetGetMotoPasswordHandler")]
			get {
				const string __id = "getMotoPassword.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the returned Java string and releases its local reference; a null Java
				// result gives a null managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getRefundAmount callback.
		/// </summary>
		static Delegate cb_getRefundAmount;
 #pragma warning disable 0169
		static Delegate GetGetRefundAmountHandler ()
		{
			if (cb_getRefundAmount == null)
				cb_getRefundAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetRefundAmount);
			return cb_getRefundAmount;
		}

		/// <summary>
		/// The amount crosses JNI as a primitive double, so it is returned without any conversion.
		/// </summary>
		static double n_GetRefundAmount (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RefundAmount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='getRefundAmount' and count(parameter)=0]"
		public virtual unsafe double RefundAmount {
			[global::Android.Runtime.Register ("getRefundAmount", "()D", "GetGetRefundAmountHandler")]
			get {
				const string __id = "getRefundAmount.()D";
				// Uses the double-returning invoke, matching the "()D" signature; a mismatch
				// between signature and invoke kind would read the wrong return type.
				return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='builder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("builder", "()Lpl/telbenex/smartsdk/Refund$Builder;", "")]
		[global::System.Diagnostics.DebuggerHidden]
		public static unsafe global::PL.Telbenex.Smartsdk.Refund.Builder InvokeBuilder ()
		{
			// Static Java factory builder(); the managed name is InvokeBuilder because a C# class
			// cannot have a method with the same name as its nested type Builder.
			const string __id = "builder.()Lpl/telbenex/smartsdk/Refund$Builder;";
			// Static call: no instance is passed, and the method is resolved on the Refund class
			// through _members.StaticMethods.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Wraps the Java builder as the managed Builder type and frees the returned local
			// reference.
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);

		}

		/// <summary>
		/// Delegate cache for the setCurrency callback, keyed by the Java parameter signature in
		/// its name.
		/// </summary>
		static Delegate cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
 #pragma warning disable 0169
		static Delegate GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler ()
		{
			if (cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ == null)
				cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetCurrency_Lpl_telbenex_smartsdk_Currency_);
			return cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
		}

		/// <summary>
		/// Entry point for Java calls to setCurrency on a managed peer: it wraps both this and the
		/// argument, calls the virtual SetCurrency and returns its result to Java.
		/// </summary>
		static IntPtr n_SetCurrency_Lpl_telbenex_smartsdk_Currency_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
		{
			global::PL.Telbenex.Smartsdk.Refund __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the currency argument reference belongs to the Java caller and
			// must not be released here.
			global::PL.Telbenex.Smartsdk.Currency p0 = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (native_currency, JniHandleOwnership.DoNotTransfer);
			// Whatever object the managed SetCurrency returns is handed back to Java as a new
			// local reference.
			return JNIEnv.ToLocalJniHandle (__this.SetCurrency (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='setCurrency' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Currency']]"
		[global::Android.Runtime.Register ("setCurrency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Refund;", "GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Refund SetCurrency (global::PL.Telbenex.Smartsdk.Currency currency)
		{
			// The Java setter returns a Refund, so managed callers get a Refund wrapper back, not
			// void.
			const string __id = "setCurrency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/Refund;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null currency becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
				// Virtual dispatch, unlike the builder's calls, because Refund is not sealed and
				// its Java subclasses may override setCurrency.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the currency wrapper alive until the Java call has returned.
				GC.KeepAlive (currency);
			}
		}

		/// <summary>
		/// Delegate cache for the setEReceiptReceiver callback.
		/// </summary>
		static Delegate cb_setEReceiptReceiver_Ljava_lang_String_;
 #pragma warning disable 0169
		static Delegate GetSetEReceiptReceiver_Ljava_lang_String_Handler ()
		{
			if (cb_setEReceiptReceiver_Ljava_lang_String_ == null)
				cb_setEReceiptReceiver_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetEReceiptReceiver_Ljava_lang_String_);
			return cb_setEReceiptReceiver_Ljava_lang_String_;
		}

		static IntPtr n_SetEReceiptReceiver_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eReceiptReceiver)
		{
			global::PL.Telbenex.Smartsdk.Refund __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java argument into a managed string without deleting the caller's
			// reference.
			string p0 = JNIEnv.GetString (native_eReceiptReceiver, JniHandleOwnership.DoNotTransfer);
			// Runs the managed setter, which may be overridden, and converts its Refund result
			// into a local handle for Java.
			return JNIEnv.ToLocalJniHandle (__this.SetEReceiptReceiver (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='setEReceiptReceiver' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setEReceiptReceiver", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund;", "GetSetEReceiptReceiver_Ljava_lang_String_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Refund SetEReceiptReceiver (string eReceiptReceiver)
		{
			const string __id = "setEReceiptReceiver.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund;";

			// Temporary Java copy of the argument, owned here and deleted in the finally block.
			IntPtr native_eReceiptReceiver = JNIEnv.NewString (eReceiptReceiver);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_eReceiptReceiver);
				// Invokes the Java setter with the temporary string; the returned Refund reference
				// is wrapped next.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary string on both the normal and the exception path.
				JNIEnv.DeleteLocalRef (native_eReceiptReceiver);
			}
		}

		/// <summary>
		/// Delegate cache for the setFixedPinpad callback.
		/// </summary>
		static Delegate cb_setFixedPinpad_Z;
 #pragma warning disable 0169
		static Delegate GetSetFixedPinpad_ZHandler ()
		{
			if (cb_setFixedPinpad_Z == null)
				cb_setFixedPinpad_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetFixedPinpad_Z);
			return cb_setFixedPinpad_Z;
		}

		/// <summary>
		/// The boolean argument arrives already as a managed bool, so only this needs to be looked
		/// up.
		/// </summary>
		static IntPtr n_SetFixedPinpad_Z (IntPtr jnienv, IntPtr native__this, bool fixedPinpad)
		{
			global::PL.Telbenex.Smartsdk.Refund __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed override and returns the Refund it produces as a JNI local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetFixedPinpad (fixedPinpad));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='setFixedPinpad' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setFixedPinpad", "(Z)Lpl/telbenex/smartsdk/Refund;", "GetSetFixedPinpad_ZHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Refund SetFixedPinpad (bool fixedPinpad)
		{
			const string __id = "setFixedPinpad.(Z)Lpl/telbenex/smartsdk/Refund;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passed by value; no reference is created, so there is no finally block.
			__args [0] = new JniArgumentValue (fixedPinpad);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setGiftCardTransaction callback.
		/// </summary>
		static Delegate cb_setGiftCardTransaction_Z;
 #pragma warning disable 0169
		static Delegate GetSetGiftCardTransaction_ZHandler ()
		{
			if (cb_setGiftCardTransaction_Z == null)
				cb_setGiftCardTransaction_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetGiftCardTransaction_Z);
			return cb_setGiftCardTransaction_Z;
		}

		static IntPtr n_SetGiftCardTransaction_Z (IntPtr jnienv, IntPtr native__this, bool giftCardTransaction)
		{
			global::PL.Telbenex.Smartsdk.Refund __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java call to the virtual managed setter and converts its result for
			// Java.
			return JNIEnv.ToLocalJniHandle (__this.SetGiftCardTransaction (giftCardTransaction));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='setGiftCardTransaction' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setGiftCardTransaction", "(Z)Lpl/telbenex/smartsdk/Refund;", "GetSetGiftCardTransaction_ZHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Refund SetGiftCardTransaction (bool giftCardTransaction)
		{
			const string __id = "setGiftCardTransaction.(Z)Lpl/telbenex/smartsdk/Refund;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (giftCardTransaction);
			// Virtual object call; the Java setter's Refund result is wrapped, and its local
			// reference freed, on the following step.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setMotoPassword callback.
		/// </summary>
		static Delegate cb_setMotoPassword_Ljava_lang_String_;
 #pragma warning disable 0169
		static Delegate GetSetMotoPassword_Ljava_lang_String_Handler ()
		{
			if (cb_setMotoPassword_Ljava_lang_String_ == null)
				cb_setMotoPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetMotoPassword_Ljava_lang_String_);
			return cb_setMotoPassword_Ljava_lang_String_;
		}

		static IntPtr n_SetMotoPassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_motoPassword)
		{
			global::PL.Telbenex.Smartsdk.Refund __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Managed copy of the password argument; the Java reference stays with the caller.
			string p0 = JNIEnv.GetString (native_motoPassword, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetMotoPassword (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='setMotoPassword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setMotoPassword", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund;", "GetSetMotoPassword_Ljava_lang_String_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Refund SetMotoPassword (string motoPassword)
		{
			const string __id = "setMotoPassword.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Refund;";

			// Temporary Java string holding the password for the duration of the call.
			IntPtr native_motoPassword = JNIEnv.NewString (motoPassword);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_motoPassword);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary password string whether or not the Java setter throws.
				JNIEnv.DeleteLocalRef (native_motoPassword);
			}
		}

		/// <summary>
		/// Delegate cache for the setMotoTransaction callback.
		/// </summary>
		static Delegate cb_setMotoTransaction_Z;
 #pragma warning disable 0169
		static Delegate GetSetMotoTransaction_ZHandler ()
		{
			if (cb_setMotoTransaction_Z == null)
				cb_setMotoTransaction_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetMotoTransaction_Z);
			return cb_setMotoTransaction_Z;
		}

		static IntPtr n_SetMotoTransaction_Z (IntPtr jnienv, IntPtr native__this, bool motoTransaction)
		{
			global::PL.Telbenex.Smartsdk.Refund __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed SetMotoTransaction, which may be overridden, and returns its
			// result to Java as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetMotoTransaction (motoTransaction));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='setMotoTransaction' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setMotoTransaction", "(Z)Lpl/telbenex/smartsdk/Refund;", "GetSetMotoTransaction_ZHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Refund SetMotoTransaction (bool motoTransaction)
		{
			const string __id = "setMotoTransaction.(Z)Lpl/telbenex/smartsdk/Refund;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (motoTransaction);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setRefundAmount callback.
		/// </summary>
		static Delegate cb_setRefundAmount_D;
 #pragma warning disable 0169
		static Delegate GetSetRefundAmount_DHandler ()
		{
			if (cb_setRefundAmount_D == null)
				cb_setRefundAmount_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetRefundAmount_D);
			return cb_setRefundAmount_D;
		}

		/// <summary>
		/// The amount arrives as a primitive double that matches the "(D)" signature, so no
		/// unboxing is needed.
		/// </summary>
		static IntPtr n_SetRefundAmount_D (IntPtr jnienv, IntPtr native__this, double refundAmount)
		{
			global::PL.Telbenex.Smartsdk.Refund __this = global::Java.Lang.Object.GetObject<PL.Telbenex.Smartsdk.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetRefundAmount (refundAmount));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Refund']/method[@name='setRefundAmount' and count(parameter)=1 and parameter[1][@type='double']]"
		[global::Android.Runtime.Register ("setRefundAmount", "(D)Lpl/telbenex/smartsdk/Refund;", "GetSetRefundAmount_DHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Refund SetRefundAmount (double refundAmount)
		{
			const string __id = "setRefundAmount.(D)Lpl/telbenex/smartsdk/Refund;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Unlike Builder.RefundAmount, the amount is a primitive double here, so it cannot be
			// null and is passed by value.
			__args [0] = new JniArgumentValue (refundAmount);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the Refund returned by the Java setter and releases the local reference.
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
