/*
 * Wraps a Java printable text line with an alignment and left and right margins, so .NET code can
 * build lines and read them back. The three constructors add alignment and then margins in turn.
 * Each passes its arguments to the matching JNI constructor and binds the new Java object to the
 * wrapper unless a handle already exists. The PrintAlign argument crosses as the handle of its
 * wrapper, with zero for null, and is kept alive until the call returns. Read-only properties call
 * the Java getters virtually. Cached delegates and n_ methods let Java reach managed overrides of
 * those getters. The class implements IPrintable like the font-metrics type.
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
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/printer/document/PrinterLine", DoNotGenerateAcw=true)]
	public class PrinterLine : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable {
		/// <summary>
		/// Raw handle of the Java class, hiding the inherited one.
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
			// ThresholdClass and ThresholdType both read _members, which keeps the call path for
			// this class and for managed subclasses consistent.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance. Subclasses chain to this constructor.
		/// </summary>
		protected PrinterLine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI name of the Java class. Every lookup in this file depends on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/ecr/printer/document/PrinterLine", typeof (PrinterLine));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']/constructor[@name='PrinterLine' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe PrinterLine (string? text)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the runtime is wrapping an existing Java object, so no
			// new one is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_text);
				// Create, bind, then finish. SetHandle must come before FinishCreateInstance so
				// the wrapper owns the reference when the Java constructor step completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']/constructor[@name='PrinterLine' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.ellevia.psconnector.ecr.printer.document.PrintAlign']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;)V", "")]
		public unsafe PrinterLine (string? text, global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign? printAlign)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Only the text needs a new Java string. The alignment already is a Java object and is
			// passed by handle.
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_text);
				// A null alignment becomes a zero handle, which Java receives as null. What the
				// Java constructor does with it is up to that side.
				__args [1] = new JniArgumentValue ((printAlign == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printAlign).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Keeps the alignment wrapper reachable until after the call, so its handle cannot
				// be released mid-call. The text string was created here and is released here; the
				// alignment's reference is not.
				GC.KeepAlive (printAlign);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']/constructor[@name='PrinterLine' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.ellevia.psconnector.ecr.printer.document.PrintAlign'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;II)V", "")]
		public unsafe PrinterLine (string? text, global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign? printAlign, int marginLeft, int marginRight)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_text = JNIEnv.NewString (text);
			try {
				// Slot order follows the signature (String, PrintAlign, int, int). marginLeft and
				// marginRight are both ints, so swapping them would compile silently.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_text);
				__args [1] = new JniArgumentValue ((printAlign == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printAlign).Handle);
				// Margins go across as plain ints with no range check here. For example, 2 and 0
				// reach Java unchanged.
				__args [2] = new JniArgumentValue (marginLeft);
				__args [3] = new JniArgumentValue (marginRight);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;II)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;II)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Same cleanup as the two-argument constructor: the text reference is released and
				// the alignment wrapper is kept alive.
				GC.KeepAlive (printAlign);
			}
		}

		/// <summary>
		/// Cached callback delegate, created on first use by GetGetMarginLeftHandler.
		/// </summary>
		static Delegate? cb_getMarginLeft;
#pragma warning disable 0169
		/// <summary>
		/// Named in MarginLeft's Register attribute. The runtime looks it up by that name when a
		/// managed subclass overrides the getter.
		/// </summary>
		static Delegate GetGetMarginLeftHandler ()
		{
			if (cb_getMarginLeft == null)
				cb_getMarginLeft = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMarginLeft);
			return cb_getMarginLeft;
		}

		static int n_GetMarginLeft (IntPtr jnienv, IntPtr native__this)
		{
			// Java-to-managed entry point. It finds the peer without taking ownership and returns
			// its MarginLeft as a JNI int.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MarginLeft;
		}
#pragma warning restore 0169

		static Delegate? cb_getMarginRight;
#pragma warning disable 0169
		static Delegate GetGetMarginRightHandler ()
		{
			if (cb_getMarginRight == null)
				cb_getMarginRight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMarginRight);
			return cb_getMarginRight;
		}

		static int n_GetMarginRight (IntPtr jnienv, IntPtr native__this)
		{
			// Same path as n_GetMarginLeft for the right margin.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MarginRight;
		}
#pragma warning restore 0169

		static Delegate? cb_getPrintAlign;
#pragma warning disable 0169
		static Delegate GetGetPrintAlignHandler ()
		{
			if (cb_getPrintAlign == null)
				cb_getPrintAlign = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrintAlign);
			return cb_getPrintAlign;
		}

		static IntPtr n_GetPrintAlign (IntPtr jnienv, IntPtr native__this)
		{
			// ToLocalJniHandle hands Java a new local reference to the alignment, so the caller on
			// the Java side owns it.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.PrintAlign);
		}
#pragma warning restore 0169

		static Delegate? cb_getText;
#pragma warning disable 0169
		static Delegate GetGetTextHandler ()
		{
			if (cb_getText == null)
				cb_getText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetText);
			return cb_getText;
		}

		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed Text as a new Java string, so a subclass override of Text is
			// what Java sees.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrinterLine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Text);
		}
#pragma warning restore 0169

		public virtual unsafe int MarginLeft {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']/method[@name='getMarginLeft' and count(parameter)=0]"
			[Register ("getMarginLeft", "()I", "GetGetMarginLeftHandler")]
			get {
				const string __id = "getMarginLeft.()I";

				// Virtual call, so a Java-side override runs. The int comes back directly.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		public virtual unsafe int MarginRight {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']/method[@name='getMarginRight' and count(parameter)=0]"
			[Register ("getMarginRight", "()I", "GetGetMarginRightHandler")]
			get {
				const string __id = "getMarginRight.()I";

				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		public virtual unsafe global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign? PrintAlign {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']/method[@name='getPrintAlign' and count(parameter)=0]"
			[Register ("getPrintAlign", "()Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;", "GetGetPrintAlignHandler")]
			get {
				const string __id = "getPrintAlign.()Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned enum reference with GetObject, which takes over and releases
				// the local reference.
				return GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe string? Text {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrinterLine']/method[@name='getText' and count(parameter)=0]"
			[Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler")]
			get {
				const string __id = "getText.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString converts the Java string and releases its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
