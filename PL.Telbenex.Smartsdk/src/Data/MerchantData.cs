/*
 * Wraps a Java object of the class registered below so that C# code can read and write its string
 * fields and its footer-type int, and convert it to or from an Android Bundle through JNI. Each C#
 * getter or setter uses an __id string (the method name plus its JNI signature) to look up the
 * Java method in the shared static _members table. It invokes that method on this object's handle,
 * converts strings and Bundles between the two runtimes, and frees the temporary local references
 * it creates. The static n_ methods carry calls the other way: when Java calls a method on a
 * managed subclass, the handler named in the Register attribute sends the call to the matching
 * virtual C# member. A constructor must attach the handle before any member is used.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk.Data {
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/data/MerchantData", DoNotGenerateAcw=true)]
	public class MerchantData : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Returns the JNI class handle held by _members. The 'new' keyword hides the base member
		/// of the same name, so code that reads class_ref on this type gets this Java class and not
		/// java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example one returned
		/// from a Java call. The transfer value says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected MerchantData (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One table shared by every instance. It ties the JNI class name to this managed type and
		/// caches each method ID the first time its __id string is looked up, so later calls skip
		/// the lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/data/MerchantData", typeof (MerchantData));
		/// <summary>
		/// The base Java.Lang.Object makes its own JNI calls through this table, so it must return
		/// the same _members instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class the Java class and the managed type
		/// that this binding stands for, both read from _members so they always agree with the
		/// table used for calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/constructor[@name='MerchantData' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2055:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		public unsafe MerchantData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already tied to this wrapper, and
			// creating a second one would replace it. The body therefore returns early.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() is passed instead of typeof(MerchantData), so a managed subclass gets an
			// instance of its own Java class. The "()V" signature selects the Java constructor
			// that takes no arguments.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is attached before FinishCreateInstance. For a subclass, the Java
			// constructor runs in that call, and any callback it makes into an n_ method can
			// already find this wrapper. TransferLocalRef lets the wrapper take over the local
			// reference it was given.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		/// <summary>
		/// Cached delegate for the Java-to-C# path of getAddressLine1. It stays null until the
		/// runtime first asks for the handler.
		/// </summary>
		static Delegate cb_getAddressLine1;
#pragma warning disable 0169
		/// <summary>
		/// This method is named as the third argument of the getter's Register attribute. The
		/// runtime calls it when it registers native methods for a managed subclass. The delegate
		/// is created on the first call and reused on every later one.
		/// </summary>
		static Delegate GetGetAddressLine1Handler ()
		{
			if (cb_getAddressLine1 == null)
				cb_getAddressLine1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAddressLine1);
			return cb_getAddressLine1;
		}

		/// <summary>
		/// Runs when Java calls getAddressLine1 on a managed subclass. It finds the C# wrapper for
		/// native__this and reads the virtual property, so the subclass override supplies the
		/// value. It returns a new local Java string, or a zero handle for a null result, which JNI
		/// hands back to the Java caller.
		/// </summary>
		static IntPtr n_GetAddressLine1 (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference to the Java object belongs to the JNI
			// call frame, and the wrapper must not delete it. The ! only silences the nullable
			// warning and checks nothing.
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.AddressLine1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java-to-C# path of setAddressLine1. It is filled lazily, in the
		/// same way as cb_getAddressLine1.
		/// </summary>
		static Delegate cb_setAddressLine1_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the setter's Register attribute. The null check means CreateDelegate runs only
		/// when no delegate is cached yet.
		/// </summary>
		static Delegate GetSetAddressLine1_Ljava_lang_String_Handler ()
		{
			if (cb_setAddressLine1_Ljava_lang_String_ == null)
				cb_setAddressLine1_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAddressLine1_Ljava_lang_String_);
			return cb_setAddressLine1_Ljava_lang_String_;
		}

		/// <summary>
		/// Incoming direction of setAddressLine1. It turns the Java string argument into a C#
		/// string and assigns it through the virtual property, so a subclass override of the setter
		/// receives it.
		/// </summary>
		static void n_SetAddressLine1_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_addressLine1)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer is used because the argument reference is owned by the caller's frame.
			// A null Java string becomes null, and the ! on the next line does not stop null from
			// reaching the setter.
			string? addressLine1 = JNIEnv.GetString (native_addressLine1, JniHandleOwnership.DoNotTransfer);
			__this.AddressLine1 = addressLine1!;
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/field[@name='ADDRESS_LINE_1_KEY']"
		[Register ("ADDRESS_LINE_1_KEY")]
		public const string AddressLine1Key = "AddressLine1";

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getAddressLine1' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe string? AddressLine1 {
			// The Register values give the Java method name, its JNI signature (no arguments,
			// returns java.lang.String) and the handler method used for calls coming from Java.
			[Register ("getAddressLine1", "()Ljava/lang/String;", "GetGetAddressLine1Handler")]
			get {
				// __id is the method name and the signature joined by a dot. _members looks up the
				// method ID by this exact text, so both parts must match the Java method, or the
				// lookup fails at run time.
				const string __id = "getAddressLine1.()Ljava/lang/String;";
				// A virtual invoke, so a Java-side override of getAddressLine1 is the method that
				// runs. The result comes back as a local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// With TransferLocalRef, GetString copies the characters into a C# string and
				// deletes the local reference. A null Java result gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setAddressLine1", "(Ljava/lang/String;)V", "GetSetAddressLine1_Ljava_lang_String_Handler")]
			set {
				const string __id = "setAddressLine1.(Ljava/lang/String;)V";
				// Creates a new local Java string, or a zero handle when value is null. It must be
				// freed after the call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// A one-slot argument array on the stack, matching the single parameter in the
					// signature. It is valid only until the setter returns, which is long enough
					// for the synchronous Java call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs even when the Java call throws. Without it, each set would leave one
					// local reference behind in the limited local-reference table of the current
					// thread.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Starts the reverse-path plumbing for AddressLine2. The setter handler comes before the
		/// getter handler here, but the order has no effect because the runtime finds each one by
		/// the name in the Register attribute.
		/// </summary>
		static Delegate cb_setAddressLine2_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAddressLine2_Ljava_lang_String_Handler ()
		{
			if (cb_setAddressLine2_Ljava_lang_String_ == null)
				cb_setAddressLine2_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAddressLine2_Ljava_lang_String_);
			return cb_setAddressLine2_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives a setAddressLine2 call from Java and assigns the converted string to the
		/// virtual AddressLine2, which may be a subclass override.
		/// </summary>
		static void n_SetAddressLine2_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_addressLine2)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? addressLine2 = JNIEnv.GetString (native_addressLine2, JniHandleOwnership.DoNotTransfer);
			__this.AddressLine2 = addressLine2!;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for getAddressLine2. It is null until first requested.
		/// </summary>
		static Delegate cb_getAddressLine2;
#pragma warning disable 0169
		static Delegate GetGetAddressLine2Handler ()
		{
			if (cb_getAddressLine2 == null)
				cb_getAddressLine2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAddressLine2);
			return cb_getAddressLine2;
		}

		/// <summary>
		/// Returns a fresh local Java string built from the current AddressLine2, or a zero handle
		/// if that value is null.
		/// </summary>
		static IntPtr n_GetAddressLine2 (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.AddressLine2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/field[@name='ADDRESS_LINE_2_KEY']"
		[Register ("ADDRESS_LINE_2_KEY")]
		public const string AddressLine2Key = "AddressLine2";

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getAddressLine2' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe string? AddressLine2 {
			// Signature ()Ljava/lang/String; means no arguments and a java.lang.String result.
			// GetGetAddressLine2Handler serves the reverse path.
			[Register ("getAddressLine2", "()Ljava/lang/String;", "GetGetAddressLine2Handler")]
			get {
				// This text must stay identical to the Java method name and signature, because it
				// is the lookup key in _members.
				const string __id = "getAddressLine2.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the string and releases the local reference in one step. A null Java
				// value becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setAddressLine2", "(Ljava/lang/String;)V", "GetSetAddressLine2_Ljava_lang_String_Handler")]
			set {
				const string __id = "setAddressLine2.(Ljava/lang/String;)V";
				// The local reference created here is released in the finally block below, whether
				// or not the Java call succeeds.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					// Invokes setAddressLine2 on the Java object with the single string argument
					// prepared above.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for setBillingDescriptor calls that arrive from Java.
		/// </summary>
		static Delegate cb_setBillingDescriptor_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetBillingDescriptor_Ljava_lang_String_Handler ()
		{
			if (cb_setBillingDescriptor_Ljava_lang_String_ == null)
				cb_setBillingDescriptor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBillingDescriptor_Ljava_lang_String_);
			return cb_setBillingDescriptor_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java argument without taking ownership of it, then calls the virtual
		/// BillingDescriptor setter.
		/// </summary>
		static void n_SetBillingDescriptor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_billingDescriptor)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? billingDescriptor = JNIEnv.GetString (native_billingDescriptor, JniHandleOwnership.DoNotTransfer);
			__this.BillingDescriptor = billingDescriptor!;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for getBillingDescriptor calls that arrive from Java.
		/// </summary>
		static Delegate cb_getBillingDescriptor;
#pragma warning disable 0169
		static Delegate GetGetBillingDescriptorHandler ()
		{
			if (cb_getBillingDescriptor == null)
				cb_getBillingDescriptor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBillingDescriptor);
			return cb_getBillingDescriptor;
		}

		/// <summary>
		/// Reads BillingDescriptor through the virtual property and returns it to Java as a new
		/// local string reference.
		/// </summary>
		static IntPtr n_GetBillingDescriptor (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.BillingDescriptor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/field[@name='BILLING_DESCRIPTOR_KEY']"
		[Register ("BILLING_DESCRIPTOR_KEY")]
		public const string BillingDescriptorKey = "BillingDescriptor";

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getBillingDescriptor' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe string? BillingDescriptor {
			// The getter is registered under the Java name getBillingDescriptor with a
			// ()Ljava/lang/String; signature.
			[Register ("getBillingDescriptor", "()Ljava/lang/String;", "GetGetBillingDescriptorHandler")]
			get {
				const string __id = "getBillingDescriptor.()Ljava/lang/String;";
				// Calls the Java getter virtually. The returned handle is a local reference that
				// the next line consumes.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setBillingDescriptor", "(Ljava/lang/String;)V", "GetSetBillingDescriptor_Ljava_lang_String_Handler")]
			set {
				const string __id = "setBillingDescriptor.(Ljava/lang/String;)V";
				// A null value becomes a zero handle, which Java receives as a null String.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					// The Java setter runs synchronously here, so the argument slot and the native
					// string stay valid for the whole call.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Releases the native string created above, even when the Java call throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Reverse-path delegate cache for getCustomReceiptRow1. The two receipt-row properties
		/// each have their own pair of caches, and none of them is shared.
		/// </summary>
		static Delegate cb_getCustomReceiptRow1;
#pragma warning disable 0169
		static Delegate GetGetCustomReceiptRow1Handler ()
		{
			if (cb_getCustomReceiptRow1 == null)
				cb_getCustomReceiptRow1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomReceiptRow1);
			return cb_getCustomReceiptRow1;
		}

		/// <summary>
		/// Entry point for Java calls to getCustomReceiptRow1 on a managed subclass. The returned
		/// local reference is handed to JNI.
		/// </summary>
		static IntPtr n_GetCustomReceiptRow1 (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CustomReceiptRow1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reverse-path delegate cache for setCustomReceiptRow1.
		/// </summary>
		static Delegate cb_setCustomReceiptRow1_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCustomReceiptRow1_Ljava_lang_String_Handler ()
		{
			if (cb_setCustomReceiptRow1_Ljava_lang_String_ == null)
				cb_setCustomReceiptRow1_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomReceiptRow1_Ljava_lang_String_);
			return cb_setCustomReceiptRow1_Ljava_lang_String_;
		}

		/// <summary>
		/// Wraps the incoming string without taking over its reference, then assigns it to
		/// CustomReceiptRow1.
		/// </summary>
		static void n_SetCustomReceiptRow1_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_customReceiptRow1)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? customReceiptRow1 = JNIEnv.GetString (native_customReceiptRow1, JniHandleOwnership.DoNotTransfer);
			__this.CustomReceiptRow1 = customReceiptRow1!;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reverse-path delegate cache for getCustomReceiptRow2.
		/// </summary>
		static Delegate cb_getCustomReceiptRow2;
#pragma warning disable 0169
		static Delegate GetGetCustomReceiptRow2Handler ()
		{
			if (cb_getCustomReceiptRow2 == null)
				cb_getCustomReceiptRow2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomReceiptRow2);
			return cb_getCustomReceiptRow2;
		}

		/// <summary>
		/// Returns CustomReceiptRow2 as a new local Java string, or a zero handle when the value is
		/// null.
		/// </summary>
		static IntPtr n_GetCustomReceiptRow2 (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CustomReceiptRow2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reverse-path delegate cache for setCustomReceiptRow2.
		/// </summary>
		static Delegate cb_setCustomReceiptRow2_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCustomReceiptRow2_Ljava_lang_String_Handler ()
		{
			if (cb_setCustomReceiptRow2_Ljava_lang_String_ == null)
				cb_setCustomReceiptRow2_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomReceiptRow2_Ljava_lang_String_);
			return cb_setCustomReceiptRow2_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java argument and stores it through the virtual CustomReceiptRow2 setter.
		/// </summary>
		static void n_SetCustomReceiptRow2_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_customReceiptRow2)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? customReceiptRow2 = JNIEnv.GetString (native_customReceiptRow2, JniHandleOwnership.DoNotTransfer);
			__this.CustomReceiptRow2 = customReceiptRow2!;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getCustomReceiptRow1' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe string? CustomReceiptRow1 {
			[Register ("getCustomReceiptRow1", "()Ljava/lang/String;", "GetGetCustomReceiptRow1Handler")]
			get {
				// Lookup key for the Java getter. A typo here shows up only at run time, when the
				// method lookup fails.
				const string __id = "getCustomReceiptRow1.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Consumes the local reference returned by the call. A null Java string comes back
				// as null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCustomReceiptRow1", "(Ljava/lang/String;)V", "GetSetCustomReceiptRow1_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCustomReceiptRow1.(Ljava/lang/String;)V";
				// The native copy of value must be released after the call, which the finally
				// block does.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the argument's local reference on both the success path and the
					// exception path.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getCustomReceiptRow2' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe string? CustomReceiptRow2 {
			[Register ("getCustomReceiptRow2", "()Ljava/lang/String;", "GetGetCustomReceiptRow2Handler")]
			get {
				// Name and signature of the Java getter, used as the key for the cached method ID.
				const string __id = "getCustomReceiptRow2.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCustomReceiptRow2", "(Ljava/lang/String;)V", "GetSetCustomReceiptRow2_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCustomReceiptRow2.(Ljava/lang/String;)V";
				// Zero for a null value, otherwise a new local string that the finally block below
				// releases.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the local-reference count balanced for every call to this setter.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Reverse-path delegate cache for getMerchantID.
		/// </summary>
		static Delegate cb_getMerchantID;
#pragma warning disable 0169
		static Delegate GetGetMerchantIDHandler ()
		{
			if (cb_getMerchantID == null)
				cb_getMerchantID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMerchantID);
			return cb_getMerchantID;
		}

		/// <summary>
		/// Reads MerchantID through the virtual property and hands Java a new local string.
		/// </summary>
		static IntPtr n_GetMerchantID (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.MerchantID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reverse-path delegate cache for setMerchantID.
		/// </summary>
		static Delegate cb_setMerchantID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetMerchantID_Ljava_lang_String_Handler ()
		{
			if (cb_setMerchantID_Ljava_lang_String_ == null)
				cb_setMerchantID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMerchantID_Ljava_lang_String_);
			return cb_setMerchantID_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string and assigns it to MerchantID without taking over the argument
		/// reference.
		/// </summary>
		static void n_SetMerchantID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_merchantID)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? merchantID = JNIEnv.GetString (native_merchantID, JniHandleOwnership.DoNotTransfer);
			__this.MerchantID = merchantID!;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reverse-path delegate cache for getMerchantName.
		/// </summary>
		static Delegate cb_getMerchantName;
#pragma warning disable 0169
		static Delegate GetGetMerchantNameHandler ()
		{
			if (cb_getMerchantName == null)
				cb_getMerchantName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMerchantName);
			return cb_getMerchantName;
		}

		/// <summary>
		/// Returns MerchantName to Java, with null mapped to a zero handle.
		/// </summary>
		static IntPtr n_GetMerchantName (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.MerchantName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reverse-path delegate cache for setMerchantName.
		/// </summary>
		static Delegate cb_setMerchantName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetMerchantName_Ljava_lang_String_Handler ()
		{
			if (cb_setMerchantName_Ljava_lang_String_ == null)
				cb_setMerchantName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMerchantName_Ljava_lang_String_);
			return cb_setMerchantName_Ljava_lang_String_;
		}

		/// <summary>
		/// Incoming setMerchantName call: converts the argument and stores it through the virtual
		/// property.
		/// </summary>
		static void n_SetMerchantName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_merchantName)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? merchantName = JNIEnv.GetString (native_merchantName, JniHandleOwnership.DoNotTransfer);
			__this.MerchantName = merchantName!;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getMerchantID' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe string? MerchantID {
			[Register ("getMerchantID", "()Ljava/lang/String;", "GetGetMerchantIDHandler")]
			get {
				// Lookup key for the Java getMerchantID method.
				const string __id = "getMerchantID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string and deletes its local reference. A null value gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMerchantID", "(Ljava/lang/String;)V", "GetSetMerchantID_Ljava_lang_String_Handler")]
			set {
				const string __id = "setMerchantID.(Ljava/lang/String;)V";
				// The native argument is freed in the finally block below.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs whether or not setMerchantID throws on the Java side.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getMerchantName' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe string? MerchantName {
			[Register ("getMerchantName", "()Ljava/lang/String;", "GetGetMerchantNameHandler")]
			get {
				// Lookup key for the Java getMerchantName method.
				const string __id = "getMerchantName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Turns the returned local reference into a C# string and releases the reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMerchantName", "(Ljava/lang/String;)V", "GetSetMerchantName_Ljava_lang_String_Handler")]
			set {
				const string __id = "setMerchantName.(Ljava/lang/String;)V";
				// Creates the Java string argument. A null value gives a zero handle.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the argument reference after the Java setter returns or throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/field[@name='RECEIPT_FOOTER_CUSTOM']"
		[Register ("RECEIPT_FOOTER_CUSTOM")]
		public const int ReceiptFooterCustom = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/field[@name='RECEIPT_FOOTER_NONE']"
		[Register ("RECEIPT_FOOTER_NONE")]
		public const int ReceiptFooterNone = (int) 0;

		/// <summary>
		/// Reverse-path delegate cache for getReceiptFooterType. It uses an int-returning marshal
		/// type instead of the reference-returning one used by the string getters.
		/// </summary>
		static Delegate cb_getReceiptFooterType;
#pragma warning disable 0169
		static Delegate GetGetReceiptFooterTypeHandler ()
		{
			if (cb_getReceiptFooterType == null)
				cb_getReceiptFooterType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetReceiptFooterType);
			return cb_getReceiptFooterType;
		}

		/// <summary>
		/// Primitives cross JNI by value, so the int from the virtual property is returned as is,
		/// with no string or handle conversion.
		/// </summary>
		static int n_GetReceiptFooterType (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ReceiptFooterType;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reverse-path delegate cache for setReceiptFooterType, built with the int-argument
		/// marshal type.
		/// </summary>
		static Delegate cb_setReceiptFooterType_I;
#pragma warning disable 0169
		static Delegate GetSetReceiptFooterType_IHandler ()
		{
			if (cb_setReceiptFooterType_I == null)
				cb_setReceiptFooterType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetReceiptFooterType_I);
			return cb_setReceiptFooterType_I;
		}

		/// <summary>
		/// The int arrives by value, so there is no reference to wrap or release before it is
		/// assigned.
		/// </summary>
		static void n_SetReceiptFooterType_I (IntPtr jnienv, IntPtr native__this, int receiptFooterType)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ReceiptFooterType = receiptFooterType;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='getReceiptFooterType' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		public virtual unsafe int ReceiptFooterType {
			[Register ("getReceiptFooterType", "()I", "GetGetReceiptFooterTypeHandler")]
			get {
				const string __id = "getReceiptFooterType.()I";
				// The int comes back as a plain value, so unlike the string getters there is
				// nothing to release.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setReceiptFooterType", "(I)V", "GetSetReceiptFooterType_IHandler")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter type does not have matching annotation. The source value must declare at least the same requirements as those declared on the target location it is assigned to.", Justification = "Reflection fallback can't see MarshalMemberBuilder.JniInfo.ArgumentTypes")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Family calls this")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2064:Target method return type does not match return type of the source method.", Justification = "Family calls this")]
			set {
				// Signature (I)V means one int argument and no result.
				const string __id = "setReceiptFooterType.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is copied into the argument slot by value, so there is no local
				// reference and no try/finally. Any int is passed through unchecked; nothing here
				// limits it to ReceiptFooterNone (0) or ReceiptFooterCustom (1).
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Reverse-path delegate cache for asBundle.
		/// </summary>
		static Delegate cb_asBundle;
#pragma warning disable 0169
		static Delegate GetAsBundleHandler ()
		{
			if (cb_asBundle == null)
				cb_asBundle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AsBundle);
			return cb_asBundle;
		}

		/// <summary>
		/// Calls the virtual AsBundle, so a managed subclass override can supply the Bundle that
		/// Java receives.
		/// </summary>
		static IntPtr n_AsBundle (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives JNI a new local reference to the Bundle, or a zero handle for
			// null. JNI releases it when the native call returns.
			return JNIEnv.ToLocalJniHandle (__this.AsBundle ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='asBundle' and count(parameter)=0]"
		[Register ("asBundle", "()Landroid/os/Bundle;", "GetAsBundleHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter type does not have matching annotation. The source value must declare at least the same requirements as those declared on the target location it is assigned to.", Justification = "Reflection fallback can't see MarshalMemberBuilder.JniInfo.ArgumentTypes")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Family calls this")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2064:Target method return type does not match return type of the source method.", Justification = "Family calls this")]
		public virtual unsafe global::Android.OS.Bundle? AsBundle ()
		{
			// Signature ()Landroid/os/Bundle; means no arguments and an android.os.Bundle result.
			const string __id = "asBundle.()Landroid/os/Bundle;";
			// A virtual invoke, so a Java-side override of asBundle produces the result.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// With TransferLocalRef, the wrapper takes over the returned local reference. A null
			// Java result gives null, and an existing C# wrapper for the same Java object may be
			// returned instead of a new one.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Reverse-path delegate cache for parseFromBundle.
		/// </summary>
		static Delegate cb_parseFromBundle_Landroid_os_Bundle_;
#pragma warning disable 0169
		static Delegate GetParseFromBundle_Landroid_os_Bundle_Handler ()
		{
			if (cb_parseFromBundle_Landroid_os_Bundle_ == null)
				cb_parseFromBundle_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ParseFromBundle_Landroid_os_Bundle_);
			return cb_parseFromBundle_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Entry point for Java calls to parseFromBundle on a managed subclass. native_ret is the
		/// Bundle argument.
		/// </summary>
		static void n_ParseFromBundle_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ret)
		{
			global::PL.Telbenex.Smartsdk.Data.MerchantData __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Data.MerchantData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer is used because the Bundle reference belongs to the caller. A zero
			// handle gives null, which is passed on unchanged.
			global::Android.OS.Bundle? ret = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_ret, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a subclass override receives the Bundle.
			__this.ParseFromBundle (ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk.data']/class[@name='MerchantData']/method[@name='parseFromBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("parseFromBundle", "(Landroid/os/Bundle;)V", "GetParseFromBundle_Landroid_os_Bundle_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2060:Call to 'System.Type.MakeGenericType' can not be statically analyzed. It's not possible to guarantee the availability of requirements of the generic type.", Justification = "The code only runs on Mono and it's fine there")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:Target parameter type does not have matching annotation. The source value must declare at least the same requirements as those declared on the target location it is assigned to.", Justification = "Reflection fallback can't see MarshalMemberBuilder.JniInfo.ArgumentTypes")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Family calls this")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2075:UnrecognizedReflectionPattern", Justification = "Parameter 'klass' comes from [Register], which is always presented as a literal in trimmed assemblies.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL3051:'MakeGenericType' cannot be used on, unknown type, because this type may be trimmed. This is not supported.", Justification = "https://github.com/xamarin/xamarin-android/pull/6701")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2064:Target method return type does not match return type of the source method.", Justification = "Family calls this")]
		public virtual unsafe void ParseFromBundle (global::Android.OS.Bundle? ret)
		{
			// Signature (Landroid/os/Bundle;)V means one Bundle argument and no result.
			const string __id = "parseFromBundle.(Landroid/os/Bundle;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Bundle is sent as a zero handle, which Java sees as null. Otherwise the
				// wrapper's own handle is passed, and no new reference is created, so there is
				// nothing to delete afterwards.
				__args [0] = new JniArgumentValue ((ret == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ret).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the C# Bundle wrapper reachable until the Java call is over. Otherwise it
				// could be collected, and its Java reference released, while the raw handle taken
				// from it is still in use.
				GC.KeepAlive (ret);
			}
		}

	}
}
