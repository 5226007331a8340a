/*
 * Wraps a Java font description made of a font name, a size kept as a string, and bold and italic
 * flags, so .NET code can create one and read it back. Each of the three constructors creates the
 * Java object through the matching JNI constructor signature, unless a handle is already attached,
 * and binds the new reference to the wrapper. Each read-only property calls its Java getter
 * virtually. For each getter, a lazily cached delegate and an n_ method let Java call back into a
 * managed subclass that overrides the property. The type also implements IPrintable, so it can go
 * anywhere that interface is accepted.
 */
using System;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Ecr.Printer.Document
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/printer/document/PrinterFontMetrics", DoNotGenerateAcw=true)]
	public class PrinterFontMetrics : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable {
		/// <summary>
		/// Raw handle of the Java class, hiding the inherited Java.Lang.Object one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType come from _members, so the runtime can tell calls
			// on this exact class from calls on a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; `transfer` says whether the wrapper takes over the
		/// reference. It is protected so subclasses can chain to it.
		/// </summary>
		protected PrinterFontMetrics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Its position after the members that read it does not matter, because static field
		/// initializers complete before any static member can use the table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/ecr/printer/document/PrinterFontMetrics", typeof (PrinterFontMetrics));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']/constructor[@name='PrinterFontMetrics' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PrinterFontMetrics ()
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the runtime is building this wrapper for an existing Java
			// object, so creating a second Java object would orphan one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() lets a managed subclass get its own Java counterpart. SetHandle sits
				// between Start and Finish so the wrapper owns the reference before the Java
				// constructor step completes.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']/constructor[@name='PrinterFontMetrics' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe PrinterFontMetrics (string? size)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The size goes across as a Java string, not a number, and is passed on unchanged.
			IntPtr native_size = JNIEnv.NewString (size);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_size);
				// Same create, bind and finish sequence as the parameterless constructor, with the
				// one string argument.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_size);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']/constructor[@name='PrinterFontMetrics' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;ZZ)V", "")]
		public unsafe PrinterFontMetrics (string? fontName, string? size, bool bold, bool italic)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are converted before the try, so the finally can release both whatever
			// happens.
			IntPtr native_fontName = JNIEnv.NewString (fontName);
			IntPtr native_size = JNIEnv.NewString (size);
			try {
				// The four slots follow the signature order (String, String, boolean, boolean).
				// Swapping fontName and size would compile but pass the wrong values to Java.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_fontName);
				__args [1] = new JniArgumentValue (native_size);
				__args [2] = new JniArgumentValue (bold);
				__args [3] = new JniArgumentValue (italic);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;ZZ)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;ZZ)V", this, __args);
			} finally {
				// Each Java string created above is released here, even if construction throws.
				JNIEnv.DeleteLocalRef (native_fontName);
				JNIEnv.DeleteLocalRef (native_size);
			}
		}

		/// <summary>
		/// Cached callback delegate, built on first request and reused after that.
		/// </summary>
		static Delegate? cb_getFontName;
#pragma warning disable 0169
		/// <summary>
		/// Named in FontName's Register attribute. The runtime calls it when it registers a managed
		/// subclass that overrides the getter, so renaming it breaks that link.
		/// </summary>
		static Delegate GetGetFontNameHandler ()
		{
			if (cb_getFontName == null)
				cb_getFontName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFontName);
			return cb_getFontName;
		}

		static IntPtr n_GetFontName (IntPtr jnienv, IntPtr native__this)
		{
			// Java-to-managed entry point. It finds the managed peer without taking ownership of
			// the incoming reference and returns FontName as a new Java string, so a managed
			// override is what Java sees.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterFontMetrics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.FontName);
		}
#pragma warning restore 0169

		static Delegate? cb_isBold;
#pragma warning disable 0169
		static Delegate GetIsBoldHandler ()
		{
			if (cb_isBold == null)
				cb_isBold = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsBold);
			return cb_isBold;
		}

		static bool n_IsBold (IntPtr jnienv, IntPtr native__this)
		{
			// Same path as n_GetFontName, but the boolean is returned directly with no string
			// conversion.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterFontMetrics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IsBold;
		}
#pragma warning restore 0169

		static Delegate? cb_isItalic;
#pragma warning disable 0169
		static Delegate GetIsItalicHandler ()
		{
			if (cb_isItalic == null)
				cb_isItalic = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsItalic);
			return cb_isItalic;
		}

		static bool n_IsItalic (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterFontMetrics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IsItalic;
		}
#pragma warning restore 0169

		static Delegate? cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSize);
			return cb_getSize;
		}

		static IntPtr n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed Size as a fresh Java string, running any subclass override.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterFontMetrics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Size);
		}
#pragma warning restore 0169

		public virtual unsafe string? FontName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']/method[@name='getFontName' and count(parameter)=0]"
			[Register ("getFontName", "()Ljava/lang/String;", "GetGetFontNameHandler")]
			get {
				const string __id = "getFontName.()Ljava/lang/String;";

				// Virtual invocation, so an override in a Java subclass runs. GetString converts
				// the result and releases the local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe bool IsBold {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']/method[@name='isBold' and count(parameter)=0]"
			[Register ("isBold", "()Z", "GetIsBoldHandler")]
			get {
				const string __id = "isBold.()Z";

				// Primitive boolean result, so there is no reference to release.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual unsafe bool IsItalic {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']/method[@name='isItalic' and count(parameter)=0]"
			[Register ("isItalic", "()Z", "GetIsItalicHandler")]
			get {
				const string __id = "isItalic.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual unsafe string? Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterFontMetrics']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()Ljava/lang/String;", "GetGetSizeHandler")]
			get {
				const string __id = "getSize.()Ljava/lang/String;";

				// Same call shape as FontName for the size text.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
