/*
 * Lets C# code read and set four values on a Java object from the SDK: an auth code string, a
 * date-time string, an int STAN and a boolean flag. It can also build such an object through the
 * nested Builder. Each getter and setter forwards to the matching Java method through the static
 * _members table, turning strings into JNI local references and back. In the other direction, each
 * Register attribute names a handler factory whose delegate lets Java call into a managed subclass
 * that overrides the member; the n_ callbacks find the managed peer for Java's this and call the
 * virtual member. Setters and builder methods return the object Java hands back, so calls can be
 * chained.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	/// <summary>
	/// Wraps the SDK's Java class pl.telbenex.smartsdk.Void. DoNotGenerateAcw is set because the Java
	/// class already exists in the SDK, so no Java-side wrapper class is emitted for it.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("pl/telbenex/smartsdk/Void", DoNotGenerateAcw=true)]
	public class Void : global::PL.Telbenex.Smartsdk.Base {

		/// <summary>
		/// Handle of the Java class held by _members. The new modifier hides Base's class_ref, so
		/// this type reports the Void class rather than its parent's.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own _members means inherited code that looks up method IDs
		/// through JniPeerMembers resolves them against the Void Java class, not Base.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1421:This property is overridden by 'Java.Lang.Object.JniPeerMembers'", Justification = "<Pending>")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class for this binding level, taken from class_ref, so both describe
		/// the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type recorded in _members, which is Void itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether this peer takes over the
		/// given reference or leaves it with the caller.
		/// </summary>
		protected Void (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached callback delegate, created on first request so later requests for the getAuthCode
		/// handler reuse the same instance.
		/// </summary>
		static global::System.Delegate cb_getAuthCode;
		static global::System.Delegate GetGetAuthCodeHandler ()
		{
			// Created lazily from n_GetAuthCode. JNINativeWrapper.CreateDelegate wraps it so it
			// can be handed to JNI as a native method.
			if (cb_getAuthCode == null)
				cb_getAuthCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAuthCode);
			return cb_getAuthCode;
		}

		/// <summary>
		/// Runs when Java calls getAuthCode on an object whose managed peer overrides AuthCode. It
		/// looks up the peer with DoNotTransfer because the this reference belongs to the caller's
		/// JNI frame, then returns the value as a new Java string for Java to own.
		/// </summary>
		static IntPtr n_GetAuthCode (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AuthCode);
		}

		public virtual unsafe string AuthCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void']/method[@name='getAuthCode' and count(parameter)=0]"
			[Register ("getAuthCode", "()Ljava/lang/String;", "GetGetAuthCodeHandler")]
			get {
				// Java method name plus JNI signature; ()Ljava/lang/String; means no arguments and
				// a String result. _members uses this key to look up the method ID and cache it.
				const string __id = "getAuthCode.()Ljava/lang/String;";
			
				// Virtual invocation, so a Java subclass override of getAuthCode is the one that
				// runs; the null argument pointer matches the empty parameter list.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString release the returned local reference after
				// copying the text, so repeated reads do not pile up local references.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static global::System.Delegate cb_getDateTime;
		static global::System.Delegate GetGetDateTimeHandler ()
		{
			if (cb_getDateTime == null)
				cb_getDateTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDateTime);
			return cb_getDateTime;
		}

		static IntPtr n_GetDateTime (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same flow as n_GetAuthCode: the peer is found without taking ownership, and the
			// managed string goes back to Java as a new local string reference.
			return JNIEnv.NewString (__this.DateTime);
		}

		public virtual unsafe string DateTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void']/method[@name='getDateTime' and count(parameter)=0]"
			[Register ("getDateTime", "()Ljava/lang/String;", "GetGetDateTimeHandler")]
			get {
				// Same shape as the AuthCode getter: no arguments and a String result, with the
				// local reference released by GetString.
				const string __id = "getDateTime.()Ljava/lang/String;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static global::System.Delegate cb_getSTAN;
		static global::System.Delegate GetGetSTANHandler ()
		{
			if (cb_getSTAN == null)
				cb_getSTAN = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSTAN);
			return cb_getSTAN;
		}

		/// <summary>
		/// An int crosses JNI as a plain value, so unlike the string callbacks this one creates no
		/// Java object for its result.
		/// </summary>
		static int n_GetSTAN (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.STAN;
		}

		public virtual unsafe int STAN {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void']/method[@name='getSTAN' and count(parameter)=0]"
			[Register ("getSTAN", "()I", "GetGetSTANHandler")]
			get {
				const string __id = "getSTAN.()I";
			
				// The int comes back directly, so there is no reference to release.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static global::System.Delegate cb_getVoidLastTransactionFlag;
		static global::System.Delegate GetGetVoidLastTransactionFlagHandler ()
		{
			if (cb_getVoidLastTransactionFlag == null)
				cb_getVoidLastTransactionFlag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetVoidLastTransactionFlag);
			return cb_getVoidLastTransactionFlag;
		}

		static bool n_GetVoidLastTransactionFlag (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool goes back to Java as a jboolean value; nothing is allocated.
			return __this.VoidLastTransactionFlag;
		}

		public virtual unsafe bool VoidLastTransactionFlag {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void']/method[@name='getVoidLastTransactionFlag' and count(parameter)=0]"
			[Register ("getVoidLastTransactionFlag", "()Z", "GetGetVoidLastTransactionFlagHandler")]
			get {
				// Z is the JNI type code for boolean.
				const string __id = "getVoidLastTransactionFlag.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lpl/telbenex/smartsdk/Void$Builder;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.Void.Builder InvokeBuilder ()
		{
			// The empty third Register argument means there is no callback handler: builder is
			// static in Java and cannot be overridden from managed code.
			const string __id = "builder.()Lpl/telbenex/smartsdk/Void$Builder;";
		
			// Static call through StaticMethods, so no instance is passed, only the signature key
			// and no arguments.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetObject returns a Builder peer for the handle and takes over the local reference.
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static global::System.Delegate cb_setAuthCode_Ljava_lang_String_;
		static global::System.Delegate GetSetAuthCode_Ljava_lang_String_Handler ()
		{
			if (cb_setAuthCode_Ljava_lang_String_ == null)
				cb_setAuthCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAuthCode_Ljava_lang_String_);
			return cb_setAuthCode_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls setAuthCode on an overriding managed subclass. It copies the
		/// incoming Java string without taking ownership, calls the managed SetAuthCode, and turns
		/// the Void it returns into a local handle for Java.
		/// </summary>
		static IntPtr n_SetAuthCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_authCode)
		{
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string authCode = JNIEnv.GetString (native_authCode, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAuthCode (authCode));
			return __ret;
		}

		[Register ("setAuthCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void;", "GetSetAuthCode_Ljava_lang_String_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Void SetAuthCode (string authCode)
		{
			const string __id = "setAuthCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void;";
		
			// NewString creates a local reference that this method owns; the finally block deletes
			// it whether the Java call returns or throws, because JNI local reference slots are
			// limited.
			IntPtr native_authCode = JNIEnv.NewString (authCode);
			try {
				// stackalloc keeps the one-element argument array on the stack, which is why the
				// method is unsafe; the array lasts only until the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_authCode);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java setter returns a Void, which may be this same object or another.
				// GetObject finds or creates the managed peer for it and takes over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_authCode);
			}
		}

		static global::System.Delegate cb_setDateTime_Ljava_lang_String_;
		static global::System.Delegate GetSetDateTime_Ljava_lang_String_Handler ()
		{
			if (cb_setDateTime_Ljava_lang_String_ == null)
				cb_setDateTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDateTime_Ljava_lang_String_);
			return cb_setDateTime_Ljava_lang_String_;
		}

		static IntPtr n_SetDateTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dateTime)
		{
			// Same flow as the setAuthCode callback: the borrowed string is copied, and the
			// managed result goes back to Java as a local handle.
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string dateTime = JNIEnv.GetString (native_dateTime, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDateTime (dateTime));
			return __ret;
		}

		[Register ("setDateTime", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void;", "GetSetDateTime_Ljava_lang_String_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Void SetDateTime (string dateTime)
		{
			const string __id = "setDateTime.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void;";
		
			// As in SetAuthCode, the string reference made here must outlive the Java call and is
			// freed in finally.
			IntPtr native_dateTime = JNIEnv.NewString (dateTime);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_dateTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_dateTime);
			}
		}

		static global::System.Delegate cb_setSTAN_I;
		static global::System.Delegate GetSetSTAN_IHandler ()
		{
			if (cb_setSTAN_I == null)
				cb_setSTAN_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetSTAN_I);
			return cb_setSTAN_I;
		}

		static IntPtr n_SetSTAN_I (IntPtr jnienv, IntPtr native__this, int STAN)
		{
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int argument arrives as a plain value, so only the returned object needs
			// converting to a JNI handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSTAN (STAN));
			return __ret;
		}

		[Register ("setSTAN", "(I)Lpl/telbenex/smartsdk/Void;", "GetSetSTAN_IHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Void SetSTAN (int STAN)
		{
			const string __id = "setSTAN.(I)Lpl/telbenex/smartsdk/Void;";
		
			// An int is passed by value, so there is no local reference to create or free and no
			// try/finally is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (STAN);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static global::System.Delegate cb_setVoidLastTransactionFlag_Z;
		static global::System.Delegate GetSetVoidLastTransactionFlag_ZHandler ()
		{
			if (cb_setVoidLastTransactionFlag_Z == null)
				cb_setVoidLastTransactionFlag_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetVoidLastTransactionFlag_Z);
			return cb_setVoidLastTransactionFlag_Z;
		}

		static IntPtr n_SetVoidLastTransactionFlag_Z (IntPtr jnienv, IntPtr native__this, bool voidLastTransactionFlag)
		{
			global::PL.Telbenex.Smartsdk.Void __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool argument needs no conversion; only the returned Void is turned into a local
			// handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetVoidLastTransactionFlag (voidLastTransactionFlag));
			return __ret;
		}

		[Register ("setVoidLastTransactionFlag", "(Z)Lpl/telbenex/smartsdk/Void;", "GetSetVoidLastTransactionFlag_ZHandler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.Void SetVoidLastTransactionFlag (bool voidLastTransactionFlag)
		{
			const string __id = "setVoidLastTransactionFlag.(Z)Lpl/telbenex/smartsdk/Void;";
		
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is packed into the argument slot as a jboolean; no reference is involved.
			__args [0] = new JniArgumentValue (voidLastTransactionFlag);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static member table shared by every member above: it ties the Java class name to this
		/// managed type and caches the class and method IDs looked up by the __id keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Void", typeof (global::PL.Telbenex.Smartsdk.Void));

		/// <summary>
		/// Managed peer for the nested Java class Void$Builder, where $ separates nested class
		/// names in JNI. It is sealed and its Register attributes name no handlers, so Java never
		/// calls back into managed overrides of its methods.
		/// </summary>
		[global::Android.Runtime.Register ("pl/telbenex/smartsdk/Void$Builder", DoNotGenerateAcw=true)]
    	public sealed class Builder : global::PL.Telbenex.Smartsdk.Base.BaseBuilder {

			/// <summary>
			/// Hides BaseBuilder's class_ref so this type reports the Void$Builder class.
			/// </summary>
			internal new static nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1421:This property is overridden by 'Java.Lang.Object.JniPeerMembers'", Justification = "<Pending>")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used to wrap an existing Java Builder, such as one returned by InvokeBuilder or by a
			/// chained call.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void.Builder']/constructor[@name='Void.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor gets a zero handle, so normally a new Java object is
				// created below; if a handle is already set, the constructor stops to avoid
				// creating a second Java object.
				if (Handle != global::System.IntPtr.Zero)
					return;

				const string __id = "()V";
				// The Java object is created in two steps around SetHandle, so this peer already
				// owns the handle when FinishCreateInstance runs the no-argument ()V constructor.
				// Passing the runtime type lets _members pick the Java class that matches it.
				var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void.Builder']/method[@name='STAN' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("STAN", "(I)Lpl/telbenex/smartsdk/Void$Builder;", "")]
			public unsafe global::PL.Telbenex.Smartsdk.Void.Builder STAN (int STAN)
			{
				// Builder methods return a Builder, so calls such as STAN(...).AuthCode(...) can
				// be chained on the returned peer.
				const string __id = "STAN.(I)Lpl/telbenex/smartsdk/Void$Builder;";
		
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (STAN);
				// Dispatched on the Java object's own class, like a virtual call; the int goes in
				// a single stack-allocated argument slot.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void.Builder']/method[@name='authCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("authCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void$Builder;", "")]
			public unsafe global::PL.Telbenex.Smartsdk.Void.Builder AuthCode (string authCode)
			{
				const string __id = "authCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void$Builder;";
		
				// The string reference is owned here and deleted in finally, even if the Java
				// method throws.
				IntPtr native_authCode = JNIEnv.NewString (authCode);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_authCode);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_authCode);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void.Builder']/method[@name='dateTime' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("dateTime", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void$Builder;", "")]
			public unsafe global::PL.Telbenex.Smartsdk.Void.Builder DateTime (string dateTime)
			{
				const string __id = "dateTime.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Void$Builder;";
		
				// Same reference handling as AuthCode: created for the call and deleted in
				// finally.
				IntPtr native_dateTime = JNIEnv.NewString (dateTime);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_dateTime);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_dateTime);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='Void.Builder']/method[@name='voidLastTransactionFlag' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("voidLastTransactionFlag", "(Z)Lpl/telbenex/smartsdk/Void$Builder;", "")]
			public unsafe global::PL.Telbenex.Smartsdk.Void.Builder VoidLastTransactionFlag (bool voidLastTransactionFlag)
			{
				const string __id = "voidLastTransactionFlag.(Z)Lpl/telbenex/smartsdk/Void$Builder;";
		
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The boolean is passed as a value, so there is no local reference to free.
				__args [0] = new JniArgumentValue (voidLastTransactionFlag);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Void.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// The Builder keeps its own member table because method IDs belong to a single Java
			/// class; its calls must resolve against Void$Builder, not Void.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Void$Builder", typeof (global::PL.Telbenex.Smartsdk.Void.Builder));
		}
	}
}
