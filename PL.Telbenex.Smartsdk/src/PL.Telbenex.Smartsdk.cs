/*
 * Exposes the Java classes of the pl.telbenex.smartsdk package to C#. Base holds a base color, a
 * foreign transaction id and two receipt-print values; BaseBuilder collects those values and
 * builds a Base; BuildConfig carries constants. Managed members call Java through each class's
 * static JniPeerMembers, finding the Java method by a "name.signature" id and wrapping the local
 * references it returns. Calls from Java come back through the static n_ methods. Each Register
 * attribute names a Get...Handler that caches a delegate, so a Java call runs the managed peer's
 * virtual member and a C# subclass can override it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']"
	[global::Android.Runtime.Register("pl/telbenex/smartsdk/Base", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"D extends pl.telbenex.smartsdk.Base"})]
	public class Base : global::Java.Lang.Object, global::Java.IO.ISerializable {
		// Binds the JNI class name "pl/telbenex/smartsdk/Base" to this managed type. Every
		// instance call, static call and constructor in Base resolves its Java method through this
		// one shared object.
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Base", typeof (Base));

		// Raw JNI handle of the Java Base class, read from the peer type that _members resolved.
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this class's own _members makes the Java.Lang.Object base dispatch against
			// pl/telbenex/smartsdk/Base rather than against java/lang/Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The runtime compares an instance's type against ThresholdClass and ThresholdType to
			// decide how to invoke Java. Both must name this same class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type paired with ThresholdClass; it is typeof(Base), as passed to the
			// XAPeerMembers constructor.
			get { return _members.ManagedPeerType; }
		}

		// Used when the runtime wraps a Java object that already exists instead of creating one.
		// transfer tells the base class whether it takes over javaReference or leaves it with the
		// caller.
		protected Base (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Builds the delegate for getBaseColor callbacks on first request and keeps it in
		// cb_getBaseColor for later requests. The Register attribute on the BaseColor getter names
		// this method.
		static Delegate GetGetBaseColorHandler ()
		{
			if (cb_getBaseColor == null)
				cb_getBaseColor = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetBaseColor));
			return cb_getBaseColor;
		}

		// Entry point when Java calls getBaseColor on an object that has a managed peer.
		// DoNotTransfer is used because the JNI reference to the instance belongs to the caller.
		// Reading the virtual BaseColor lets a C# override supply the value.
		static int n_GetBaseColor(IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BaseColor;
		}

		// Same lazy caching as the other handlers; the _PP_L shape means the callback takes env
		// and instance and returns a reference.
		static Delegate GetGetForeignTransactionIdHandler ()
		{
			if (cb_getForeignTransactionId == null)
				cb_getForeignTransactionId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetForeignTransactionId));
			return cb_getForeignTransactionId;
		}

		// Converts the managed string into a new Java string reference, which becomes the return
		// value handed back to Java.
		static IntPtr n_GetForeignTransactionId(IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (__this.ForeignTransactionId);
		}

		// Caches the delegate for getPrintCustomerReceipt callbacks, named by the Register
		// attribute on the PrintCustomerReceipt getter.
		static Delegate GetGetPrintCustomerReceiptHandler ()
		{
			if (cb_getPrintCustomerReceipt == null)
				cb_getPrintCustomerReceipt = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetPrintCustomerReceipt));
			return cb_getPrintCustomerReceipt;
		}

		// Resolves the managed peer without taking ownership and returns the int from the virtual
		// PrintCustomerReceipt property.
		static int n_GetPrintCustomerReceipt(IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PrintCustomerReceipt;
		}

		// Caches the delegate for getPrintMerchantReceipt callbacks, named by the Register
		// attribute on that getter.
		static Delegate GetGetPrintMerchantReceiptHandler ()
		{
			if (cb_getPrintMerchantReceipt == null)
				cb_getPrintMerchantReceipt = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetPrintMerchantReceipt));
			return cb_getPrintMerchantReceipt;
		}

		// Same as n_GetPrintCustomerReceipt, but it reads the merchant value.
		static int n_GetPrintMerchantReceipt(IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PrintMerchantReceipt;
		}

		// The _PPI_L shape matches a callback that takes env, instance and an int and returns a
		// reference, which is the (I)L... form of setBaseColor.
		static Delegate GetSetBaseColor_IHandler ()
		{
			if (cb_setBaseColor_I == null)
				cb_setBaseColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetBaseColor_I));
			return cb_setBaseColor_I;
		}

		// Java's setBaseColor arrives here and runs the virtual managed SetBaseColor. Its result
		// wrapper is converted with ToLocalJniHandle into a reference Java can receive.
		static IntPtr n_SetBaseColor_I(IntPtr jnienv, IntPtr native__this, int baseColor)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetBaseColor (baseColor));
		}

		// Caches the delegate for setForeignTransactionId callbacks, named by the Register
		// attribute on SetForeignTransactionId.
		static Delegate GetSetForeignTransactionId_Ljava_lang_String_Handler ()
		{
			if (cb_setForeignTransactionId_Ljava_lang_String_ == null)
				cb_setForeignTransactionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetForeignTransactionId_Ljava_lang_String_));
			return cb_setForeignTransactionId_Ljava_lang_String_;
		}

		// Runs when Java calls setForeignTransactionId on a peer-backed object.
		static IntPtr n_SetForeignTransactionId_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_foreignTransactionId)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java string is read with DoNotTransfer because the caller still owns
			// that reference.
			string? foreignTransactionId = JNIEnv.GetString (native_foreignTransactionId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetForeignTransactionId (foreignTransactionId));
		}

		// Caches the delegate for setPrintCustomerReceipt callbacks.
		static Delegate GetSetPrintCustomerReceipt_IHandler ()
		{
			if (cb_setPrintCustomerReceipt_I == null)
				cb_setPrintCustomerReceipt_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetPrintCustomerReceipt_I));
			return cb_setPrintCustomerReceipt_I;
		}

		// Runs the virtual SetPrintCustomerReceipt with the int from Java and returns its result
		// as a local JNI handle.
		static IntPtr n_SetPrintCustomerReceipt_I(IntPtr jnienv, IntPtr native__this, int printCustomerReceipt)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPrintCustomerReceipt (printCustomerReceipt));
		}

		// Caches the delegate for setPrintMerchantReceipt callbacks.
		static Delegate GetSetPrintMerchantReceipt_IHandler ()
		{
			if (cb_setPrintMerchantReceipt_I == null)
				cb_setPrintMerchantReceipt_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetPrintMerchantReceipt_I));
			return cb_setPrintMerchantReceipt_I;
		}

		// Same path as n_SetPrintCustomerReceipt, but it calls SetPrintMerchantReceipt.
		static IntPtr n_SetPrintMerchantReceipt_I(IntPtr jnienv, IntPtr native__this, int printMerchantReceipt)
		{
			global::PL.Telbenex.Smartsdk.Base __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPrintMerchantReceipt (printMerchantReceipt));
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/constructor[@name='Base' and count(parameter)=1 and parameter[1][@type='pl.telbenex.smartsdk.Base.BaseBuilder']]"
		[global::Android.Runtime.Register (".ctor", "(Lpl/telbenex/smartsdk/Base$BaseBuilder;)V", "")]
		protected unsafe Base (global::PL.Telbenex.Smartsdk.Base.BaseBuilder? builder) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object already exists for this peer. Creating another
			// here would leave two Java objects for one managed instance.
			if (Handle != IntPtr.Zero)
				return;

			// Java object creation happens in two steps, with the handle attached between them.
			try {
				// One argument slot; a null builder is passed to Java as a null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((builder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) builder).Handle);
				// Passing GetType() lets a C# subclass get its own Java class for the new object
				// instead of plain Base.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lpl/telbenex/smartsdk/Base$BaseBuilder;)V", GetType (), __args);
				// The peer takes over the new local reference here, before the Java constructor
				// runs. Callbacks made while the constructor runs can then find this managed
				// object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java Base(BaseBuilder) constructor on the object that now has its
				// handle set.
				_members.InstanceMethods.FinishCreateInstance ("(Lpl/telbenex/smartsdk/Base$BaseBuilder;)V", this, __args);
			} finally {
				// Keeps the builder wrapper reachable until the JNI call is done, so its handle
				// cannot be released during the call.
				GC.KeepAlive (builder);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='builder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("builder", "()Lpl/telbenex/smartsdk/Base$BaseBuilder;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.Base.BaseBuilder? Builder ()
		{
			// The id is "method name" + "." + JNI signature. Here, builder takes no arguments,
			// "()", and returns Base$BaseBuilder.
			const string __id = "builder.()Lpl/telbenex/smartsdk/Base$BaseBuilder;";
			try {
				// Static call with no arguments, so the argument pointer is null.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef gives the returned local reference to the wrapper, which then
				// owns releasing it.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base.BaseBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Holds the delegate cached by GetGetBaseColorHandler.
		static Delegate? cb_getBaseColor;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='getBaseColor' and count(parameter)=0]"
		public unsafe virtual int BaseColor {
			// Maps the getter to Java getBaseColor with signature ()I. The third value names the
			// handler method that supplies the callback delegate for Java-side calls.
			[global::Android.Runtime.Register ("getBaseColor", "()I", "GetGetBaseColorHandler")]
			get {
				const string __id = "getBaseColor.()I";
				try {
					// Virtual Java call with no arguments that returns a raw int, so the result
					// needs no conversion.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Holds the delegate cached by GetGetForeignTransactionIdHandler.
		static Delegate? cb_getForeignTransactionId;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='getForeignTransactionId' and count(parameter)=0]"
		public unsafe virtual string? ForeignTransactionId {
			[global::Android.Runtime.Register ("getForeignTransactionId", "()Ljava/lang/String;", "GetGetForeignTransactionIdHandler")]
			get {
				const string __id = "getForeignTransactionId.()Ljava/lang/String;";
				try {
					// Returns a local reference to a java.lang.String, or a null reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and, with
					// TransferLocalRef, releases the local reference afterwards.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Holds the delegate cached by GetGetPrintCustomerReceiptHandler.
		static Delegate? cb_getPrintCustomerReceipt;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='getPrintCustomerReceipt' and count(parameter)=0]"
		public unsafe virtual int PrintCustomerReceipt {
			[global::Android.Runtime.Register ("getPrintCustomerReceipt", "()I", "GetGetPrintCustomerReceiptHandler")]
			get {
				const string __id = "getPrintCustomerReceipt.()I";
				try {
					// Reads the int through the virtual Java getter named by __id.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Holds the delegate cached by GetGetPrintMerchantReceiptHandler.
		static Delegate? cb_getPrintMerchantReceipt;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='getPrintMerchantReceipt' and count(parameter)=0]"
		public unsafe virtual int PrintMerchantReceipt {
			[global::Android.Runtime.Register ("getPrintMerchantReceipt", "()I", "GetGetPrintMerchantReceiptHandler")]
			get {
				const string __id = "getPrintMerchantReceipt.()I";
				try {
					// Reads the int through the virtual Java getter named by __id.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Holds the delegate cached by GetSetBaseColor_IHandler.
		static Delegate? cb_setBaseColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='setBaseColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setBaseColor", "(I)Lpl/telbenex/smartsdk/Base;", "GetSetBaseColor_IHandler")]
		public unsafe virtual global::Java.Lang.Object? SetBaseColor (int baseColor)
		{
			// Decoding the id: name setBaseColor, one int parameter "(I)", and a return of
			// "Lpl/telbenex/smartsdk/Base;". The managed return type is still Java.Lang.Object.
			const string __id = "setBaseColor.(I)Lpl/telbenex/smartsdk/Base;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is wrapped as a JNI argument value.
				__args [0] = new JniArgumentValue (baseColor);
				// The virtual invoke resolves to a Java override if the runtime class provides
				// one.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned reference is wrapped as a plain Java.Lang.Object. A caller needing
				// Base members has to convert it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Holds the delegate cached by GetSetForeignTransactionId_Ljava_lang_String_Handler.
		static Delegate? cb_setForeignTransactionId_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='setForeignTransactionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setForeignTransactionId", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Base;", "GetSetForeignTransactionId_Ljava_lang_String_Handler")]
		public unsafe virtual global::Java.Lang.Object? SetForeignTransactionId (string? foreignTransactionId)
		{
			const string __id = "setForeignTransactionId.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Base;";
			// The Java string is created before the try block, so the finally block can release
			// it.
			var native_foreignTransactionId = JNIEnv.NewString (foreignTransactionId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_foreignTransactionId);
				// Passes the new Java string as the single argument to Java
				// setForeignTransactionId.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary string reference whether the call returns or throws.
				// Without this, each call would keep one local reference alive.
				JNIEnv.DeleteLocalRef (native_foreignTransactionId);
			}
		}

		// Holds the delegate cached by GetSetPrintCustomerReceipt_IHandler.
		static Delegate? cb_setPrintCustomerReceipt_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='setPrintCustomerReceipt' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setPrintCustomerReceipt", "(I)Lpl/telbenex/smartsdk/Base;", "GetSetPrintCustomerReceipt_IHandler")]
		public unsafe virtual global::Java.Lang.Object? SetPrintCustomerReceipt (int printCustomerReceipt)
		{
			// Name setPrintCustomerReceipt, takes int, returns Base; the result is surfaced as
			// Java.Lang.Object.
			const string __id = "setPrintCustomerReceipt.(I)Lpl/telbenex/smartsdk/Base;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (printCustomerReceipt);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Holds the delegate cached by GetSetPrintMerchantReceipt_IHandler.
		static Delegate? cb_setPrintMerchantReceipt_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base']/method[@name='setPrintMerchantReceipt' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setPrintMerchantReceipt", "(I)Lpl/telbenex/smartsdk/Base;", "GetSetPrintMerchantReceipt_IHandler")]
		public unsafe virtual global::Java.Lang.Object? SetPrintMerchantReceipt (int printMerchantReceipt)
		{
			// Name setPrintMerchantReceipt, takes int, returns Base; the result is surfaced as
			// Java.Lang.Object.
			const string __id = "setPrintMerchantReceipt.(I)Lpl/telbenex/smartsdk/Base;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (printMerchantReceipt);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base.BaseBuilder']"
		[global::Android.Runtime.Register ("pl/telbenex/smartsdk/Base$BaseBuilder", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends pl.telbenex.smartsdk.Base.BaseBuilder<T>"})]
		public class BaseBuilder : global::Java.Lang.Object, global::Java.IO.ISerializable {
			// The nested builder binds its own JNI class, "Base$BaseBuilder". Its calls go through
			// this _members, not Base's.
			static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Base$BaseBuilder", typeof (BaseBuilder));

			internal static IntPtr class_ref {
				// Raw JNI handle of the Java Base$BaseBuilder class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Makes inherited dispatch target Base$BaseBuilder.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Used together with ThresholdType when the runtime chooses how to invoke Java for
				// a builder instance.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// typeof(BaseBuilder), as registered in this class's _members.
				get { return _members.ManagedPeerType; }
			}

			// Wraps an existing Java builder; transfer decides who owns javaReference.
			protected BaseBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Caches the delegate for baseColor(int) callbacks from Java.
			static Delegate GetBaseColor_IHandler ()
			{
				if (cb_baseColor_I == null)
					cb_baseColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_BaseColor_I));
				return cb_baseColor_I;
			}

			// Finds the managed builder for the Java instance and runs the virtual BaseColor(int)
			// method. The result is returned to Java as a local handle.
			static IntPtr n_BaseColor_I (IntPtr jnienv, IntPtr native__this, int baseColor)
			{
				// The null-forgiving operator assumes the Java instance has a managed peer.
				global::PL.Telbenex.Smartsdk.Base.BaseBuilder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base.BaseBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.BaseColor (baseColor));
			}

			// Caches the delegate for build() callbacks.
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_Build));
				return cb_build;
			}

			// Java's build() reaches the virtual managed Build, so an override can supply the Base
			// that Java receives.
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::PL.Telbenex.Smartsdk.Base.BaseBuilder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base.BaseBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			// Caches the delegate for foreignTransactionId(String) callbacks.
			static Delegate GetForeignTransactionId_Ljava_lang_String_Handler ()
			{
				if (cb_foreignTransactionId_Ljava_lang_String_ == null)
					cb_foreignTransactionId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_ForeignTransactionId_Ljava_lang_String_));
				return cb_foreignTransactionId_Ljava_lang_String_;
			}

			static IntPtr n_ForeignTransactionId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_foreignTransactionId)
			{
				global::PL.Telbenex.Smartsdk.Base.BaseBuilder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base.BaseBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				// The caller keeps ownership of the incoming string reference, so DoNotTransfer is
				// used.
				string? foreignTransactionId = JNIEnv.GetString (native_foreignTransactionId, JniHandleOwnership.DoNotTransfer);
				// The managed method's result goes back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.ForeignTransactionId (foreignTransactionId));
			}

			// Caches the delegate for printCustomerReceipt(int) callbacks.
			static Delegate GetPrintCustomerReceipt_IHandler ()
			{
				if (cb_printCustomerReceipt_I == null)
					cb_printCustomerReceipt_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_PrintCustomerReceipt_I));
				return cb_printCustomerReceipt_I;
			}

			static IntPtr n_PrintCustomerReceipt_I (IntPtr jnienv, IntPtr native__this, int printCustomerReceipt)
			{
				global::PL.Telbenex.Smartsdk.Base.BaseBuilder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base.BaseBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				// Forwards the int from Java to the virtual managed method.
				return JNIEnv.ToLocalJniHandle (__this.PrintCustomerReceipt (printCustomerReceipt));
			}

			// Caches the delegate for printMerchantReceipt(int) callbacks.
			static Delegate GetPrintMerchantReceipt_IHandler ()
			{
				if (cb_printMerchantReceipt_I == null)
					cb_printMerchantReceipt_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_PrintMerchantReceipt_I));
				return cb_printMerchantReceipt_I;
			}

			static IntPtr n_PrintMerchantReceipt_I (IntPtr jnienv, IntPtr native__this, int printMerchantReceipt)
			{
				global::PL.Telbenex.Smartsdk.Base.BaseBuilder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base.BaseBuilder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				// Forwards the int from Java to the virtual managed method.
				return JNIEnv.ToLocalJniHandle (__this.PrintMerchantReceipt (printMerchantReceipt));
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base.BaseBuilder']/constructor[@name='Base.BaseBuilder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe BaseBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips Java creation when the peer already has a handle, as happens when Java
				// created the object first.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// The no-argument constructor "()V" needs no argument buffer, so null is
					// passed.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					// The handle is attached before the Java constructor runs so the peer can be
					// found during that constructor.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java no-argument constructor on the object whose handle is now set.
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			// Holds the delegate cached by GetBaseColor_IHandler.
			static Delegate? cb_baseColor_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base.BaseBuilder']/method[@name='baseColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("baseColor", "(I)Lpl/telbenex/smartsdk/Base$BaseBuilder;", "GetBaseColor_IHandler")]
			public unsafe virtual global::Java.Lang.Object? BaseColor (int baseColor)
			{
				// Takes an int and returns Base$BaseBuilder, so calls can be chained on the same
				// builder in Java.
				const string __id = "baseColor.(I)Lpl/telbenex/smartsdk/Base$BaseBuilder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (baseColor);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The builder returned by Java is wrapped as Java.Lang.Object, not as
					// BaseBuilder.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Holds the delegate cached by GetBuildHandler.
			static Delegate? cb_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base.BaseBuilder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lpl/telbenex/smartsdk/Base;", "GetBuildHandler")]
			public unsafe virtual global::PL.Telbenex.Smartsdk.Base? Build ()
			{
				// build takes no arguments and returns a Base.
				const string __id = "build.()Lpl/telbenex/smartsdk/Base;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Unlike the chained setters, this result is typed as Base. A null Java result
					// gives null.
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Base> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Holds the delegate cached by GetForeignTransactionId_Ljava_lang_String_Handler.
			static Delegate? cb_foreignTransactionId_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base.BaseBuilder']/method[@name='foreignTransactionId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("foreignTransactionId", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Base$BaseBuilder;", "GetForeignTransactionId_Ljava_lang_String_Handler")]
			public unsafe virtual global::Java.Lang.Object? ForeignTransactionId (string? foreignTransactionId)
			{
				const string __id = "foreignTransactionId.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Base$BaseBuilder;";
				// Creates a temporary Java string, released in the finally block below.
				var native_foreignTransactionId = JNIEnv.NewString (foreignTransactionId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_foreignTransactionId);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps the returned builder reference as Java.Lang.Object.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary string whether or not the Java call throws.
					JNIEnv.DeleteLocalRef (native_foreignTransactionId);
				}
			}

			// Holds the delegate cached by GetPrintCustomerReceipt_IHandler.
			static Delegate? cb_printCustomerReceipt_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base.BaseBuilder']/method[@name='printCustomerReceipt' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("printCustomerReceipt", "(I)Lpl/telbenex/smartsdk/Base$BaseBuilder;", "GetPrintCustomerReceipt_IHandler")]
			public unsafe virtual global::Java.Lang.Object? PrintCustomerReceipt (int printCustomerReceipt)
			{
				const string __id = "printCustomerReceipt.(I)Lpl/telbenex/smartsdk/Base$BaseBuilder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (printCustomerReceipt);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Returns the builder from Java for chaining, wrapped as Java.Lang.Object.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Holds the delegate cached by GetPrintMerchantReceipt_IHandler.
			static Delegate? cb_printMerchantReceipt_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Base.BaseBuilder']/method[@name='printMerchantReceipt' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("printMerchantReceipt", "(I)Lpl/telbenex/smartsdk/Base$BaseBuilder;", "GetPrintMerchantReceipt_IHandler")]
			public unsafe virtual global::Java.Lang.Object? PrintMerchantReceipt (int printMerchantReceipt)
			{
				const string __id = "printMerchantReceipt.(I)Lpl/telbenex/smartsdk/Base$BaseBuilder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (printMerchantReceipt);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Returns the builder from Java for chaining, wrapped as Java.Lang.Object.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}

namespace PL.Telbenex.Smartsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		// The following are fields from: pl.telbenex.smartsdk.BuildConfig

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = "pl.telbenex.smartsdk";

		/// <summary>
		/// The constants above are compiled into C# and need no JNI. This binding serves only the
		/// constructor and peer identity.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/BuildConfig", typeof (BuildConfig));

		internal static IntPtr class_ref {
			// Raw JNI handle of the Java BuildConfig class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Makes inherited dispatch target pl/telbenex/smartsdk/BuildConfig.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Used with ThresholdType when the runtime picks how to invoke Java.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// typeof(BuildConfig), as registered in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only code in this assembly can wrap an existing Java BuildConfig reference.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The class is sealed, so GetType() here is BuildConfig itself.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor after the handle is attached.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
