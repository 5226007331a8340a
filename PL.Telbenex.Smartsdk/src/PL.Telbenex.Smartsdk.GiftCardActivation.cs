/*
 * Binds a Java gift-card activation type and its nested builder, which both carry a currency, a
 * fixed-pinpad flag and a product amount. GiftCardActivation has getters plus setters that return
 * a GiftCardActivation, so calls can be chained. InvokeBuilder calls the Java static builder(),
 * and the Builder's currency, fixedPinpad and productAmount methods each return a Builder the same
 * way. Every member is routed through a per-class _members cache by name and JNI signature. Each
 * overridable member has a cached delegate and an n_ callback so Java can reach a managed
 * override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
	[global::Android.Runtime.Register("pl/telbenex/smartsdk/GiftCardActivation", DoNotGenerateAcw = true)]
	public class GiftCardActivation : global::PL.Telbenex.Smartsdk.Base
	{
		/// <summary>
		/// Raw JNI handle of the Java GiftCardActivation class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's member cache so inherited JNI calls resolve against
		/// GiftCardActivation.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class and managed type of this binding, both read from _members.
		/// </summary>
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
		/// Member cache keyed to the Java GiftCardActivation class; each member of this type looks
		/// up its field or method id here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/GiftCardActivation", typeof (GiftCardActivation));
		/// <summary>
		/// No public constructor is declared; this one wraps a Java object that already exists.
		/// </summary>
		protected GiftCardActivation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate for the getCurrency callback, kept in a static field so it stays alive
		/// while native code can call it.
		/// </summary>
		static Delegate cb_getCurrency;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Currency; creates the delegate once and reuses it.
		/// </summary>
		static Delegate GetGetCurrencyHandler ()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrency);

			return cb_getCurrency;
		}

		/// <summary>
		/// Java-to-managed entry for getCurrency. The incoming this reference is borrowed, so it is
		/// wrapped with DoNotTransfer, and the managed result is returned as a new local reference.
		/// </summary>
		static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Currency);
		}
#pragma warning restore 0169

		public virtual unsafe global::PL.Telbenex.Smartsdk.Currency Currency {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='GiftCardActivation']/method[@name='getCurrency' and count(parameter)=0]"
			[Register ("getCurrency", "()Lpl/telbenex/smartsdk/Currency;", "GetGetCurrencyHandler")]
			get {
				const string __id = "getCurrency.()Lpl/telbenex/smartsdk/Currency;";
				try {
					// The virtual invoke lets _members call the Java implementation non-virtually
					// when this is a managed subclass, which avoids recursion through an override.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned enum reference is handed to the Currency wrapper.
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getFixedPinpad;
#pragma warning disable 0169
		static Delegate GetGetFixedPinpadHandler ()
		{
			if (cb_getFixedPinpad == null)
				cb_getFixedPinpad = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetFixedPinpad);

			return cb_getFixedPinpad;
		}

		/// <summary>
		/// JNI booleans marshal directly as bool, so the property value is returned with no
		/// reference handling.
		/// </summary>
		static bool n_GetFixedPinpad (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FixedPinpad;
		}
#pragma warning restore 0169

		public virtual unsafe bool FixedPinpad {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='GiftCardActivation']/method[@name='getFixedPinpad' and count(parameter)=0]"
			[Register ("getFixedPinpad", "()Z", "GetGetFixedPinpadHandler")]
			get {
				// "()Z" is the JNI signature of a no-argument method returning boolean, matching
				// InvokeVirtualBooleanMethod.
				const string __id = "getFixedPinpad.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getProductAmount;
#pragma warning disable 0169
		static Delegate GetGetProductAmountHandler ()
		{
			if (cb_getProductAmount == null)
				cb_getProductAmount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetProductAmount);

			return cb_getProductAmount;
		}

		/// <summary>
		/// Returns the primitive double as is; no Java reference is created.
		/// </summary>
		static double n_GetProductAmount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ProductAmount;
		}
#pragma warning restore 0169

		public virtual unsafe double ProductAmount {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='GiftCardActivation']/method[@name='getProductAmount' and count(parameter)=0]"
			[Register ("getProductAmount", "()D", "GetGetProductAmountHandler")]
			get {
				// "()D" means no arguments and a double result, so nothing needs releasing
				// afterwards.
				const string __id = "getProductAmount.()D";
				try {
					return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls the Java static builder() factory. The handler slot in Register is empty because a
		/// static method cannot be overridden from a subclass.
		/// </summary>
		[Register ("builder", "()Lpl/telbenex/smartsdk/GiftCardActivation$Builder;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder InvokeBuilder ()
		{
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder> (_members.StaticMethods.InvokeObjectMethod ("builder.()Lpl/telbenex/smartsdk/GiftCardActivation$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for the setCurrency callback, named by the Register attribute on
		/// SetCurrency.
		/// </summary>
		static Delegate cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
#pragma warning disable 0169
		static Delegate GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler ()
		{
			if (cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ == null)
				cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCurrency_Lpl_telbenex_smartsdk_Currency_);

			return cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
		}

		/// <summary>
		/// Both the object and the currency arrive as borrowed references and are wrapped with
		/// DoNotTransfer. The chained result goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetCurrency_Lpl_telbenex_smartsdk_Currency_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var __currency = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (native_currency, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCurrency (__currency));
		}
#pragma warning restore 0169

		[Register ("setCurrency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/GiftCardActivation;", "GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.GiftCardActivation SetCurrency (global::PL.Telbenex.Smartsdk.Currency currency)
		{
			const string __id = "setCurrency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/GiftCardActivation;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null currency reaches Java as a null reference. Otherwise the existing handle
				// is passed without creating a new reference.
				__args [0] = new JniArgumentValue (currency == null ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The setter's result is wrapped and returned, which allows chains such as
				// SetCurrency(Currency.Pln).SetProductAmount(25.5).
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps currency's managed wrapper, and with it the handle placed in __args, from
				// being collected until the Java call has returned.
				global::System.GC.KeepAlive (currency);
			}
		}

		/// <summary>
		/// Cached delegate for the setFixedPinpad callback.
		/// </summary>
		static Delegate cb_setFixedPinpad_Z;
#pragma warning disable 0169
		static Delegate GetSetFixedPinpad_ZHandler ()
		{
			if (cb_setFixedPinpad_Z == null)
				cb_setFixedPinpad_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetFixedPinpad_Z);

			return cb_setFixedPinpad_Z;
		}

		/// <summary>
		/// Java-to-managed entry for setFixedPinpad. The flag arrives as a plain bool, and the
		/// returned object goes back as a new local reference.
		/// </summary>
		static IntPtr n_SetFixedPinpad_Z (IntPtr jnienv, IntPtr native__this, bool fixedPinpad)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetFixedPinpad (fixedPinpad));
		}
#pragma warning restore 0169

		[Register ("setFixedPinpad", "(Z)Lpl/telbenex/smartsdk/GiftCardActivation;", "GetSetFixedPinpad_ZHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.GiftCardActivation SetFixedPinpad (bool fixedPinpad)
		{
			const string __id = "setFixedPinpad.(Z)Lpl/telbenex/smartsdk/GiftCardActivation;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passed as a JNI boolean, matching the Z in the signature.
				__args [0] = new JniArgumentValue (fixedPinpad);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the setProductAmount callback.
		/// </summary>
		static Delegate cb_setProductAmount_D;
#pragma warning disable 0169
		static Delegate GetSetProductAmount_DHandler ()
		{
			if (cb_setProductAmount_D == null)
				cb_setProductAmount_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetProductAmount_D);

			return cb_setProductAmount_D;
		}

		/// <summary>
		/// Java-to-managed entry for setProductAmount. The amount arrives as a primitive double.
		/// </summary>
		static IntPtr n_SetProductAmount_D (IntPtr jnienv, IntPtr native__this, double productAmount)
		{
			var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetProductAmount (productAmount));
		}
#pragma warning restore 0169

		[Register ("setProductAmount", "(D)Lpl/telbenex/smartsdk/GiftCardActivation;", "GetSetProductAmount_DHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.GiftCardActivation SetProductAmount (double productAmount)
		{
			const string __id = "setProductAmount.(D)Lpl/telbenex/smartsdk/GiftCardActivation;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A primitive double is passed by value, so there is no reference to keep alive or
				// release.
				__args [0] = new JniArgumentValue (productAmount);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Builder for GiftCardActivation.
		/// </summary>
		[global::Android.Runtime.Register("pl/telbenex/smartsdk/GiftCardActivation$Builder", DoNotGenerateAcw = true)]
		public class Builder : global::PL.Telbenex.Smartsdk.Base.BaseBuilder
		{
			/// <summary>
			/// Raw JNI handle of the nested Java Builder class, written GiftCardActivation$Builder
			/// in JNI form.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the Builder's own member cache, so inherited builder calls resolve against
			/// the nested Java class.
			/// </summary>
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
			/// Member cache for the nested Builder class, separate from the outer class's _members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/GiftCardActivation$Builder", typeof (Builder));
			/// <summary>
			/// Wraps a Java Builder that already exists.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Creates a new Java Builder. The base constructor is given no handle, so this
			/// constructor supplies one.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "()V";

				// If a handle is already set, the Java object exists and this peer is being
				// attached to it, so no second Java object is made.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					// StartCreateInstance creates the Java object for the actual managed type,
					// which may be a subclass. SetHandle binds it to this peer before
					// FinishCreateInstance runs the Java constructor, so callbacks during
					// construction can find the peer.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the builder's currency callback.
			/// </summary>
			static Delegate cb_currency_Lpl_telbenex_smartsdk_Currency_;
#pragma warning disable 0169
			static Delegate GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler ()
			{
				if (cb_currency_Lpl_telbenex_smartsdk_Currency_ == null)
					cb_currency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Currency_Lpl_telbenex_smartsdk_Currency_);

				return cb_currency_Lpl_telbenex_smartsdk_Currency_;
			}

			/// <summary>
			/// Java-to-managed entry for Builder.currency. Both references are borrowed, and the
			/// returned Builder goes back as a new local reference.
			/// </summary>
			static IntPtr n_Currency_Lpl_telbenex_smartsdk_Currency_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
			{
				var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var __currency = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (native_currency, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Currency (__currency));
			}
#pragma warning restore 0169

			[Register ("currency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/GiftCardActivation$Builder;", "GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
			public virtual unsafe global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder Currency (global::PL.Telbenex.Smartsdk.Currency currency)
			{
				const string __id = "currency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/GiftCardActivation$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null currency is passed to Java as a null reference.
					__args [0] = new JniArgumentValue (currency == null ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the currency wrapper, and the handle held in __args, alive until the
					// Java call returns.
					global::System.GC.KeepAlive (currency);
				}
			}

			/// <summary>
			/// Cached delegate for the builder's fixedPinpad callback.
			/// </summary>
			static Delegate cb_fixedPinpad_Z;
#pragma warning disable 0169
			static Delegate GetFixedPinpad_ZHandler ()
			{
				if (cb_fixedPinpad_Z == null)
					cb_fixedPinpad_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_FixedPinpad_Z);

				return cb_fixedPinpad_Z;
			}

			/// <summary>
			/// Java-to-managed entry for Builder.fixedPinpad; the flag arrives as a plain bool.
			/// </summary>
			static IntPtr n_FixedPinpad_Z (IntPtr jnienv, IntPtr native__this, bool fixedPinpad)
			{
				var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.FixedPinpad (fixedPinpad));
			}
#pragma warning restore 0169

			[Register ("fixedPinpad", "(Z)Lpl/telbenex/smartsdk/GiftCardActivation$Builder;", "GetFixedPinpad_ZHandler")]
			public virtual unsafe global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder FixedPinpad (bool fixedPinpad)
			{
				const string __id = "fixedPinpad.(Z)Lpl/telbenex/smartsdk/GiftCardActivation$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Sent as a JNI boolean, matching Z in the signature.
					__args [0] = new JniArgumentValue (fixedPinpad);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the builder's productAmount callback. Its name carries the boxed
			/// java.lang.Double parameter type.
			/// </summary>
			static Delegate cb_productAmount_Ljava_lang_Double_;
#pragma warning disable 0169
			static Delegate GetProductAmount_Ljava_lang_Double_Handler ()
			{
				if (cb_productAmount_Ljava_lang_Double_ == null)
					cb_productAmount_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProductAmount_Ljava_lang_Double_);

				return cb_productAmount_Ljava_lang_Double_;
			}

			/// <summary>
			/// The boxed Double arrives as a borrowed reference and is wrapped without taking
			/// ownership.
			/// </summary>
			static IntPtr n_ProductAmount_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_productAmount)
			{
				var __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var __productAmount = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_productAmount, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ProductAmount (__productAmount));
			}
#pragma warning restore 0169

			/// <summary>
			/// Unlike SetProductAmount, which takes a primitive double, the builder takes a boxed
			/// java.lang.Double. Examples are ProductAmount(Java.Lang.Double.ValueOf(25.5)) or
			/// ProductAmount(null), where null reaches Java as a null reference.
			/// </summary>
			[Register ("productAmount", "(Ljava/lang/Double;)Lpl/telbenex/smartsdk/GiftCardActivation$Builder;", "GetProductAmount_Ljava_lang_Double_Handler")]
			public virtual unsafe global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder ProductAmount (global::Java.Lang.Double productAmount)
			{
				const string __id = "productAmount.(Ljava/lang/Double;)Lpl/telbenex/smartsdk/GiftCardActivation$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (productAmount == null ? IntPtr.Zero : ((global::Java.Lang.Object) productAmount).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.GiftCardActivation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the boxed Double's wrapper alive until Java has finished with its
					// handle.
					global::System.GC.KeepAlive (productAmount);
				}
			}
		}
	}
}
