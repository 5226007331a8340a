/*
 * Converts Java printer-document objects to and from a string form, one document at a time or a
 * whole list at once. Every conversion method is static and calls the Java class's static method
 * of the same name through the shared _members table. Arguments are marshalled to local references
 * that are released in finally blocks. Results are wrapped as managed peers, a managed list or a
 * string. Decode is marked obsolete, and DecodeList is the list-based counterpart that is not. The
 * public constructor only creates an empty Java instance, since no instance members appear here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Ecr.Printer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='ReceiptEncoder']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/printer/ReceiptEncoder", DoNotGenerateAcw=true)]
	public class ReceiptEncoder : global::Java.Lang.Object {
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
			// ThresholdClass and ThresholdType come from the same table, which keeps the call path
			// consistent for subclasses.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; `transfer` decides who owns the reference.
		/// </summary>
		protected ReceiptEncoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI class name used by every static call in this file.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/ecr/printer/ReceiptEncoder", typeof (ReceiptEncoder));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='ReceiptEncoder']/constructor[@name='ReceiptEncoder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReceiptEncoder ()
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// A handle already attached means this object is wrapping an existing Java instance,
			// so no new one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='ReceiptEncoder']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Obsolete ("deprecated")]
		[Register ("decode", "(Ljava/lang/String;)Lcom/ellevia/psconnector/ecr/printer/PrinterDocument;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument? Decode (string? json)
		{
			// The input text, in a parameter named json, crosses as a Java string. The result is
			// wrapped as a PrinterDocument peer.
			IntPtr native_json = JNIEnv.NewString (json);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_json);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Ljava/lang/String;)Lcom/ellevia/psconnector/ecr/printer/PrinterDocument;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_json);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='ReceiptEncoder']/method[@name='decodeList' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("decodeList", "(Ljava/lang/String;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument>? DecodeList (string? json)
		{
			// Same marshalling as Decode, but the Java result is a java.util.List.
			IntPtr native_json = JNIEnv.NewString (json);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_json);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decodeList.(Ljava/lang/String;)Ljava/util/List;", __args);
				// FromJniHandle wraps the Java list as a managed IList that takes over the
				// returned reference.
				return global::Android.Runtime.JavaList<global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_json);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='ReceiptEncoder']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psconnector.ecr.printer.PrinterDocument']]"
		[Register ("encode", "(Lcom/ellevia/psconnector/ecr/printer/PrinterDocument;)Ljava/lang/String;", "")]
		public static unsafe string? Encode (global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument? document)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null document is sent as a zero handle; whatever Java does with it reaches the
				// caller as the result or an exception.
				__args [0] = new JniArgumentValue ((document == null) ? IntPtr.Zero : ((global::Java.Lang.Object) document).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("encode.(Lcom/ellevia/psconnector/ecr/printer/PrinterDocument;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the document wrapper alive until the call returns, so its handle stays
				// valid during the JNI call.
				GC.KeepAlive (document);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='ReceiptEncoder']/method[@name='encodeList' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.ellevia.psconnector.ecr.printer.PrinterDocument&gt;']]"
		[Register ("encodeList", "(Ljava/util/List;)Ljava/lang/String;", "")]
		public static unsafe string? EncodeList (global::System.Collections.Generic.IList<global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument>? documents)
		{
			// ToLocalJniHandle gives a Java list reference for the managed list. That reference
			// belongs to this method and is deleted in the finally.
			IntPtr native_documents = global::Android.Runtime.JavaList<global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument>.ToLocalJniHandle (documents);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_documents);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("encodeList.(Ljava/util/List;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_documents);
				// The local list reference is deleted first, and then the managed list is kept
				// reachable until this point.
				GC.KeepAlive (documents);
			}
		}

	}
}
