/*
 * Binds the Java class pl/telbenex/smartsdk/PreauthorizationCompletion, which carries a currency,
 * a preauthorization code and a product amount, together with its nested Builder. Getters and
 * chaining setters forward through _members using "name.signature" ids. Reference arguments are
 * either created and deleted here (strings) or borrowed from managed wrappers that are kept alive
 * for the call (Currency, Double), and returned references are wrapped in managed peers. For each
 * virtual member a Get…Handler lazily builds a delegate so Java can reach an overriding C#
 * subclass through the matching n_… callback. The outer class takes the amount as a primitive
 * double, while the Builder takes a boxed java.lang.Double.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/PreauthorizationCompletion", DoNotGenerateAcw=true)]
	public class PreauthorizationCompletion : global::PL.Telbenex.Smartsdk.Base {
		/// <summary>
		/// Callback delegate caches for the three getters; each stays null until its Get…Handler is
		/// first called.
		/// </summary>
		static Delegate cb_getCurrency;
		static Delegate cb_getPreauthorizationCode;
		static Delegate cb_getProductAmount;

		/// <summary>
		/// JNI handle of the PreauthorizationCompletion Java class; new hides the one inherited
		/// from Base.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// This type's member table, so method ids are resolved against PreauthorizationCompletion
		/// rather than Base.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members; 
		}

		/// <summary>
		/// The boundary class used by Java.Interop to tell this binding apart from managed
		/// subclasses when choosing between virtual and nonvirtual dispatch.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle; 

		/// <summary>
		/// For a C# subclass, whose runtime type differs from this, InvokeVirtual… calls the Java
		/// method nonvirtually so that an override cannot recurse into itself through its n_…
		/// callback.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType; 

		/// <summary>
		/// Wraps an existing Java object; transfer states whether the wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected PreauthorizationCompletion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Connector named in the Currency getter's Register attribute; builds the delegate on
		/// first use and reuses it after that.
		/// </summary>
		static Delegate GetGetCurrencyHandler ()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrency);
			return cb_getCurrency;
		}

		/// <summary>
		/// Called by Java when a C# subclass overrides Currency; it returns a local reference to
		/// the Java object behind the managed Currency.
		/// </summary>
		static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.PreauthorizationCompletion __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Currency);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']/method[@name='getCurrency' and count(parameter)=0]"
		public virtual unsafe global::PL.Telbenex.Smartsdk.Currency Currency {
			[Register ("getCurrency", "()Lpl/telbenex/smartsdk/Currency;", "GetGetCurrencyHandler")]
			get {
				// Signature "()Lpl/telbenex/smartsdk/Currency;" means no parameters and a Currency
				// object result.
				const string __id = "getCurrency.()Lpl/telbenex/smartsdk/Currency;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned reference as a managed Currency peer and takes over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for the PreauthorizationCode getter, used only when a subclass overrides it.
		/// </summary>
		static Delegate GetGetPreauthorizationCodeHandler ()
		{
			if (cb_getPreauthorizationCode == null)
				cb_getPreauthorizationCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPreauthorizationCode);
			return cb_getPreauthorizationCode;
		}

		/// <summary>
		/// Java-to-C# path: finds the managed object for the borrowed this reference and returns
		/// its code as a new Java string.
		/// </summary>
		static IntPtr n_GetPreauthorizationCode (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.PreauthorizationCompletion __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PreauthorizationCode);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']/method[@name='getPreauthorizationCode' and count(parameter)=0]"
		public virtual unsafe string PreauthorizationCode {
			[Register ("getPreauthorizationCode", "()Ljava/lang/String;", "GetGetPreauthorizationCodeHandler")]
			get {
				const string __id = "getPreauthorizationCode.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string into C# and frees the returned local reference in the
				// same step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for the ProductAmount getter; its delegate type returns a double instead of a
		/// reference.
		/// </summary>
		static Delegate GetGetProductAmountHandler ()
		{
			if (cb_getProductAmount == null)
				cb_getProductAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetProductAmount);
			return cb_getProductAmount;
		}

		/// <summary>
		/// Returns the override's double directly, since a primitive needs no reference conversion
		/// across JNI.
		/// </summary>
		static double n_GetProductAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.PreauthorizationCompletion __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ProductAmount;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']/method[@name='getProductAmount' and count(parameter)=0]"
		public virtual unsafe double ProductAmount {
			[Register ("getProductAmount", "()D", "GetGetProductAmountHandler")]
			get {
				// "()D" is JNI for a method with no parameters returning a double.
				const string __id = "getProductAmount.()D";

				// The primitive result comes back by value, so, unlike the object getters, there
				// is no local reference to wrap or release.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder InvokeBuilder ()
		{
			// Static factory id; no instance is involved, so StaticMethods is used instead of
			// InstanceMethods.
			const string __id = "builder.()Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;";

			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Wraps the new Builder and takes ownership of its local reference.
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cache for the setCurrency callback delegate.
		/// </summary>
		static Delegate cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;

		/// <summary>
		/// Connector for SetCurrency; the runtime requests it when a C# subclass overrides that
		/// method.
		/// </summary>
		static Delegate GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler ()
		{
			if (cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ == null)
				cb_setCurrency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetCurrency_Lpl_telbenex_smartsdk_Currency_);
			return cb_setCurrency_Lpl_telbenex_smartsdk_Currency_;
		}

		/// <summary>
		/// Java-to-C# path for an overridden SetCurrency: wraps both borrowed references, calls the
		/// override and returns a local reference to its result.
		/// </summary>
		static IntPtr n_SetCurrency_Lpl_telbenex_smartsdk_Currency_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
		{
			global::PL.Telbenex.Smartsdk.PreauthorizationCompletion __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer, since the currency reference belongs to the Java caller; the wrapper
			// must not delete it.
			global::PL.Telbenex.Smartsdk.Currency currency = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (native_currency, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCurrency (currency));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']/method[@name='setCurrency' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Currency']]"
		[Register ("setCurrency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/PreauthorizationCompletion;", "GetSetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCompletion SetCurrency (global::PL.Telbenex.Smartsdk.Currency currency)
		{
			// Signature
			// "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/PreauthorizationCompletion;":
			// one Currency argument, returning the completion so calls chain.
			const string __id = "setCurrency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/PreauthorizationCompletion;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null currency is sent as a zero handle; otherwise the wrapper's own handle is
				// borrowed, so there is no local reference to delete afterwards.
				__args [0] = new JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed Currency reachable until the Java call has returned, so its
				// finalizer cannot release the handle while Java is still using it.
				global::System.GC.KeepAlive (currency);
			}
		}

		/// <summary>
		/// Cache for the setPreauthorizationCode callback delegate, filled by the handler below.
		/// </summary>
		static Delegate cb_setPreauthorizationCode_Ljava_lang_String_;
		static Delegate GetSetPreauthorizationCode_Ljava_lang_String_Handler ()
		{
			if (cb_setPreauthorizationCode_Ljava_lang_String_ == null)
				cb_setPreauthorizationCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetPreauthorizationCode_Ljava_lang_String_);
			return cb_setPreauthorizationCode_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-C# path: converts the borrowed Java string, calls the C# override and returns a
		/// local reference to the resulting object.
		/// </summary>
		static IntPtr n_SetPreauthorizationCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_preauthorizationCode)
		{
			global::PL.Telbenex.Smartsdk.PreauthorizationCompletion __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string preauthorizationCode = JNIEnv.GetString (native_preauthorizationCode, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPreauthorizationCode (preauthorizationCode));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']/method[@name='setPreauthorizationCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setPreauthorizationCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCompletion;", "GetSetPreauthorizationCode_Ljava_lang_String_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCompletion SetPreauthorizationCode (string preauthorizationCode)
		{
			const string __id = "setPreauthorizationCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCompletion;";
			// This method creates and owns this local string reference, and the finally block
			// deletes it even when the call throws.
			IntPtr native_preauthorizationCode = JNIEnv.NewString (preauthorizationCode);
			try {
				// Single stack-allocated slot matching the one String parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_preauthorizationCode);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned PreauthorizationCompletion, taking ownership of the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_preauthorizationCode);
			}
		}

		/// <summary>
		/// Cache for the setProductAmount callback delegate.
		/// </summary>
		static Delegate cb_setProductAmount_D;

		/// <summary>
		/// Connector for SetProductAmount; the delegate type takes a double argument and returns a
		/// reference.
		/// </summary>
		static Delegate GetSetProductAmount_DHandler ()
		{
			if (cb_setProductAmount_D == null)
				cb_setProductAmount_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetProductAmount_D);
			return cb_setProductAmount_D;
		}

		/// <summary>
		/// The double arrives by value from Java and is passed straight to the C# override.
		/// </summary>
		static IntPtr n_SetProductAmount_D (IntPtr jnienv, IntPtr native__this, double productAmount)
		{
			global::PL.Telbenex.Smartsdk.PreauthorizationCompletion __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetProductAmount (productAmount));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion']/method[@name='setProductAmount' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setProductAmount", "(D)Lpl/telbenex/smartsdk/PreauthorizationCompletion;", "GetSetProductAmount_DHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCompletion SetProductAmount (double productAmount)
		{
			// "(D)Lpl/telbenex/smartsdk/PreauthorizationCompletion;" means one double parameter
			// returning the completion; for example SetProductAmount(12.5) passes 12.5 unboxed.
			const string __id = "setProductAmount.(D)Lpl/telbenex/smartsdk/PreauthorizationCompletion;";

			// No try/finally is needed here, because a primitive argument creates no reference
			// that must be released.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (productAmount);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned completion so calls can be chained.
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Links the JNI class name to this managed type; every member above resolves its
		/// "name.signature" id through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/PreauthorizationCompletion", typeof (PreauthorizationCompletion));
		/// <java-name>
		/// PreauthorizationCompletion.Builder
		/// </java-name>
		[global::Android.Runtime.Register ("pl/telbenex/smartsdk/PreauthorizationCompletion$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::PL.Telbenex.Smartsdk.Base.BaseBuilder {
			/// <summary>
			/// Callback delegate caches for the Builder's three setters, each filled on first
			/// request.
			/// </summary>
			static Delegate cb_currency_Lpl_telbenex_smartsdk_Currency_;
			static Delegate cb_preauthorizationCode_Ljava_lang_String_;
			static Delegate cb_productAmount_Ljava_lang_Double_;

			/// <summary>
			/// Hides the inherited class_ref so that, through this Builder, it yields the
			/// PreauthorizationCompletion$Builder Java class handle.
			/// </summary>
			new internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Builder's own member table, so calls resolve against the nested Java class rather
			/// than BaseBuilder.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Boundary class for choosing virtual or nonvirtual dispatch on Builder subclasses.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type compared with the runtime type of this to detect C# subclasses of
			/// Builder.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Builder; transfer decides ownership of javaReference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion.Builder']/constructor[@name='PreauthorizationCompletion.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle already attached means this object is being bound to an existing Java
				// instance, so constructing another would leave two Java objects for one peer.
				if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
					return;

				const string __id = "()V";
				// Using the runtime type lets a C# subclass get its own Java counterpart instead
				// of a plain Builder.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java "()V" constructor only after SetHandle, so callbacks during
				// construction can find this peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Connector for the Builder's currency setter, used when a C# subclass overrides
			/// Currency(Currency).
			/// </summary>
			static Delegate GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler ()
			{
				if (cb_currency_Lpl_telbenex_smartsdk_Currency_ == null)
					cb_currency_Lpl_telbenex_smartsdk_Currency_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Currency_Lpl_telbenex_smartsdk_Currency_);
				return cb_currency_Lpl_telbenex_smartsdk_Currency_;
			}

			/// <summary>
			/// Java-to-C# path: wraps the borrowed Builder and Currency references, calls the
			/// override and returns a local reference to its Builder.
			/// </summary>
			static IntPtr n_Currency_Lpl_telbenex_smartsdk_Currency_ (IntPtr jnienv, IntPtr native__this, IntPtr native_currency)
			{
				global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer leaves the currency reference owned by the Java caller.
				global::PL.Telbenex.Smartsdk.Currency currency = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Currency> (native_currency, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Currency (currency));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion.Builder']/method[@name='currency' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Currency']]"
			[Register ("currency", "(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;", "GetCurrency_Lpl_telbenex_smartsdk_Currency_Handler")]
			public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder Currency (global::PL.Telbenex.Smartsdk.Currency currency)
			{
				// Signature: one Currency argument, returning the Builder so setters can be
				// chained.
				const string __id = "currency.(Lpl/telbenex/smartsdk/Currency;)Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null goes to Java as a zero handle; otherwise the wrapper's handle is
					// borrowed, not copied into a new reference.
					__args [0] = new JniArgumentValue ((currency == null) ? IntPtr.Zero : ((global::Java.Lang.Object) currency).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the Currency wrapper alive until Java has finished using its handle.
					global::System.GC.KeepAlive (currency);
				}
			}

			/// <summary>
			/// Connector for the Builder's preauthorizationCode setter.
			/// </summary>
			static Delegate GetPreauthorizationCode_Ljava_lang_String_Handler ()
			{
				if (cb_preauthorizationCode_Ljava_lang_String_ == null)
					cb_preauthorizationCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PreauthorizationCode_Ljava_lang_String_);
				return cb_preauthorizationCode_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the borrowed Java string to C# without taking ownership and calls the
			/// override.
			/// </summary>
			static IntPtr n_PreauthorizationCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_preauthorizationCode)
			{
				global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string preauthorizationCode = JNIEnv.GetString (native_preauthorizationCode, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.PreauthorizationCode (preauthorizationCode));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion.Builder']/method[@name='preauthorizationCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("preauthorizationCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;", "GetPreauthorizationCode_Ljava_lang_String_Handler")]
			public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder PreauthorizationCode (string preauthorizationCode)
			{
				const string __id = "preauthorizationCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;";
				// This local string reference is owned here; the finally block frees it.
				IntPtr native_preauthorizationCode = JNIEnv.NewString (preauthorizationCode);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_preauthorizationCode);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs even if the invocation throws, so no local reference is left behind.
					JNIEnv.DeleteLocalRef (native_preauthorizationCode);
				}
			}

			/// <summary>
			/// Connector for productAmount; unlike the outer class's double setter, its delegate
			/// takes an object reference, because the Java parameter is java.lang.Double.
			/// </summary>
			static Delegate GetProductAmount_Ljava_lang_Double_Handler ()
			{
				if (cb_productAmount_Ljava_lang_Double_ == null)
					cb_productAmount_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ProductAmount_Ljava_lang_Double_);
				return cb_productAmount_Ljava_lang_Double_;
			}

			/// <summary>
			/// The boxed amount arrives as a reference and is wrapped as Java.Lang.Double before
			/// the override is called.
			/// </summary>
			static IntPtr n_ProductAmount_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_productAmount)
			{
				global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer, because the Double reference belongs to the Java caller.
				global::Java.Lang.Double productAmount = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_productAmount, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ProductAmount (productAmount));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCompletion.Builder']/method[@name='productAmount' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
			[Register ("productAmount", "(Ljava/lang/Double;)Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;", "GetProductAmount_Ljava_lang_Double_Handler")]
			public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder ProductAmount (global::Java.Lang.Double productAmount)
			{
				// "(Ljava/lang/Double;)…" means a boxed Double, so callers pass e.g. new
				// Java.Lang.Double(12.5) instead of a C# double.
				const string __id = "productAmount.(Ljava/lang/Double;)Lpl/telbenex/smartsdk/PreauthorizationCompletion$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Double is sent as a zero handle; otherwise the wrapper's handle is
					// borrowed for the call.
					__args [0] = new JniArgumentValue ((productAmount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productAmount).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCompletion.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Prevents the Double wrapper from being collected, and its handle released,
					// before Java returns.
					global::System.GC.KeepAlive (productAmount);
				}
			}

			/// <summary>
			/// Binds the JNI name PreauthorizationCompletion$Builder to the managed Builder type
			/// for all lookups above.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/PreauthorizationCompletion$Builder", typeof (Builder));
		}
	}
}
