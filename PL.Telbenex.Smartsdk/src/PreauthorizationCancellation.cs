/*
 * Wraps the Java class pl/telbenex/smartsdk/PreauthorizationCancellation and its nested Builder so
 * C# can call them through JNI, and so Java can call back into C# subclasses that override the
 * virtual members. Each managed member builds a "name.signature" id and hands it, with this
 * instance, to the per-type _members table, then wraps any returned Java reference in a managed
 * peer. The static Get…Handler methods, named in each Register attribute, lazily create delegates
 * that route Java calls to the n_… callbacks, which find the managed object and invoke its
 * overridable member. Builders come from InvokeBuilder or from the public Builder constructor.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCancellation']"
	[global::Android.Runtime.Register ("pl/telbenex/smartsdk/PreauthorizationCancellation", DoNotGenerateAcw=true)]
	public class PreauthorizationCancellation : global::PL.Telbenex.Smartsdk.Base {
		/// <summary>
		/// Holds the JNI callback delegate for the getPreauthorizationCode getter; it stays null
		/// until GetGetPreauthorizationCodeHandler is first asked for it.
		/// </summary>
		static Delegate cb_getPreauthorizationCode;

		/// <summary>
		/// Raw JNI handle of the Java class, read from _members; the new modifier hides the member
		/// of the same name inherited from Base, so code reaching it through this type gets this
		/// class rather than the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's own _members makes every Invoke… call below resolve method ids
		/// against the PreauthorizationCancellation Java class rather than against Base.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks where this binding ends and managed subclasses begin,
		/// which Java.Interop uses when choosing between virtual and nonvirtual dispatch.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// When the runtime type of this differs from ManagedPeerType, meaning it is a C# subclass,
		/// InvokeVirtual… calls the Java method nonvirtually so the Java implementation runs
		/// instead of looping back into the C# override through an n_… callback.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over javaReference or leaves it with the caller.
		/// </summary>
		protected PreauthorizationCancellation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Named as the connector in the getter's Register attribute; the runtime asks for it when
		/// a C# subclass overrides PreauthorizationCode so that Java calls reach
		/// n_GetPreauthorizationCode. The delegate is built on the first request and reused
		/// afterwards.
		/// </summary>
		static Delegate GetGetPreauthorizationCodeHandler ()
		{
			if (cb_getPreauthorizationCode == null)
				cb_getPreauthorizationCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPreauthorizationCode);
			return cb_getPreauthorizationCode;
		}

		/// <summary>
		/// Runs when Java calls getPreauthorizationCode on an object whose C# class overrides the
		/// property.
		/// </summary>
		static IntPtr n_GetPreauthorizationCode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming reference owned by the JNI caller, so this wrapper
			// lookup must not release it.
			global::PL.Telbenex.Smartsdk.PreauthorizationCancellation __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCancellation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The C# string result becomes a new Java string reference handed back to Java as the
			// return value.
			return JNIEnv.NewString (__this.PreauthorizationCode);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCancellation']/method[@name='getPreauthorizationCode' and count(parameter)=0]"
		public virtual unsafe string PreauthorizationCode {
			[Register ("getPreauthorizationCode", "()Ljava/lang/String;", "GetGetPreauthorizationCodeHandler")]
			get {
				// The id joins the Java method name and its JNI signature: "()Ljava/lang/String;"
				// means no parameters and a java.lang.String result.
				const string __id = "getPreauthorizationCode.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString copy the Java string into a C# string and
				// release the local reference returned by the call, so repeated reads do not
				// accumulate local references.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCancellation']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lpl/telbenex/smartsdk/PreauthorizationCancellation$Builder;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCancellation.Builder InvokeBuilder ()
		{
			// Static call, so no instance is passed; the return type in the signature is the
			// nested Builder class, written with $ as JNI names nested classes.
			const string __id = "builder.()Lpl/telbenex/smartsdk/PreauthorizationCancellation$Builder;";

			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Wraps the returned Builder reference in a managed peer that takes ownership of that
			// local reference.
			return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCancellation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the setPreauthorizationCode callback delegate, filled on first request by the
		/// handler below.
		/// </summary>
		static Delegate cb_setPreauthorizationCode_Ljava_lang_String_;
		static Delegate GetSetPreauthorizationCode_Ljava_lang_String_Handler ()
		{
			if (cb_setPreauthorizationCode_Ljava_lang_String_ == null)
				cb_setPreauthorizationCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetPreauthorizationCode_Ljava_lang_String_);
			return cb_setPreauthorizationCode_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-C# path for an overridden SetPreauthorizationCode: converts the Java string
		/// argument without taking ownership of it, calls the C# override, and returns a local
		/// reference to the Java object behind its result.
		/// </summary>
		static IntPtr n_SetPreauthorizationCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_preauthorizationCode)
		{
			global::PL.Telbenex.Smartsdk.PreauthorizationCancellation __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCancellation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string preauthorizationCode = JNIEnv.GetString (native_preauthorizationCode, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPreauthorizationCode (preauthorizationCode));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCancellation']/method[@name='setPreauthorizationCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setPreauthorizationCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCancellation;", "GetSetPreauthorizationCode_Ljava_lang_String_Handler")]
		public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCancellation SetPreauthorizationCode (string preauthorizationCode)
		{
			const string __id = "setPreauthorizationCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCancellation;";
			// This Java string is a local reference owned by this method; the finally block
			// deletes it whether or not the call throws, because local references are limited and
			// otherwise live until control returns to Java.
			IntPtr native_preauthorizationCode = JNIEnv.NewString (preauthorizationCode);
			try {
				// One-element argument array on the stack, matching the single String parameter in
				// the signature; it exists only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_preauthorizationCode);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java method returns a PreauthorizationCancellation, so calls can be chained;
				// the result is wrapped as a managed peer owning that local reference.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCancellation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_preauthorizationCode);
			}
		}

		/// <summary>
		/// Maps the JNI class name to this managed type; each member above reaches Java through
		/// this table, which looks up methods by their "name.signature" ids.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/PreauthorizationCancellation", typeof (PreauthorizationCancellation));

		/// <java-name>
		/// PreauthorizationCancellation.Builder
		/// </java-name>
		[global::Android.Runtime.Register ("pl/telbenex/smartsdk/PreauthorizationCancellation$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::PL.Telbenex.Smartsdk.Base.BaseBuilder {
			/// <summary>
			/// The Builder follows the same pattern as its outer class; its preauthorizationCode
			/// setter returns a Builder so calls chain. This field caches the callback delegate for
			/// that setter.
			/// </summary>
			static Delegate cb_preauthorizationCode_Ljava_lang_String_;

			/// <summary>
			/// Hides the inherited class_ref so that, through Builder, it yields the
			/// PreauthorizationCancellation$Builder Java class handle.
			/// </summary>
			new internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives Builder its own member table so invocations resolve against the nested Java
			/// class, not against BaseBuilder.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Required to bind members defined by derived classes")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Builder; transfer decides whether this peer owns
			/// javaReference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCancellation.Builder']/constructor[@name='PreauthorizationCancellation.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a peer handle is already attached, as when the runtime activates this C#
				// object for a Java object that already exists, no second Java object is created.
				if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
					return;

				const string __id = "()V";
				// Passing the runtime type lets StartCreateInstance allocate the Java counterpart
				// of a C# subclass instead of always a plain Builder.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The handle must be attached before FinishCreateInstance runs the Java "()V"
				// constructor, so callbacks made during construction find this managed object.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Connector for the preauthorizationCode setter, used when a C# subclass overrides
			/// PreauthorizationCode(string).
			/// </summary>
			static Delegate GetPreauthorizationCode_Ljava_lang_String_Handler ()
			{
				if (cb_preauthorizationCode_Ljava_lang_String_ == null)
					cb_preauthorizationCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PreauthorizationCode_Ljava_lang_String_);
				return cb_preauthorizationCode_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-C# callback: borrows the Java string argument without owning it, calls the
			/// C# override and returns a local reference to the resulting Builder's Java object.
			/// </summary>
			static IntPtr n_PreauthorizationCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_preauthorizationCode)
			{
				global::PL.Telbenex.Smartsdk.PreauthorizationCancellation.Builder __this = global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCancellation.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string preauthorizationCode = JNIEnv.GetString (native_preauthorizationCode, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.PreauthorizationCode (preauthorizationCode));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='pl.telbenex.smartsdk']/class[@name='PreauthorizationCancellation.Builder']/method[@name='preauthorizationCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("preauthorizationCode", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCancellation$Builder;", "GetPreauthorizationCode_Ljava_lang_String_Handler")]
			public virtual unsafe global::PL.Telbenex.Smartsdk.PreauthorizationCancellation.Builder PreauthorizationCode (string preauthorizationCode)
			{
				const string __id = "preauthorizationCode.(Ljava/lang/String;)Lpl/telbenex/smartsdk/PreauthorizationCancellation$Builder;";
				// Local Java string owned here and deleted in the finally block even if the
				// invocation throws.
				IntPtr native_preauthorizationCode = JNIEnv.NewString (preauthorizationCode);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_preauthorizationCode);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The returned Builder may or may not be this same object; it is wrapped as
					// whatever peer matches the returned reference.
					return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.PreauthorizationCancellation.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_preauthorizationCode);
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/PreauthorizationCancellation$Builder", typeof (Builder));
		}
	}
}
