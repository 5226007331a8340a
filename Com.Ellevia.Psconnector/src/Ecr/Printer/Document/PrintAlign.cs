/*
 * Exposes a Java enum with three alignment constants to .NET as a sealed wrapper over
 * Java.Lang.Enum. Each static property reads the matching static field of the Java class through
 * the shared peer-member table, so no constant is cached on the managed side. ValueOf and Values
 * call the Java enum's static methods of the same names and marshal strings and arrays across JNI.
 * The class_ref, JniPeerMembers and Threshold members all resolve through the same _members table,
 * which keeps every call bound to the one Java class.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Ecr.Printer.Document
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrintAlign']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/printer/document/PrintAlign", DoNotGenerateAcw=true)]
	public sealed class PrintAlign : global::Java.Lang.Enum {

		/// <summary>
		/// Peer-member table keyed by the JNI class name. Every field read and method call in this
		/// class goes through it, so the name must match the Java class exactly or lookups fail at
		/// run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/ecr/printer/document/PrintAlign", typeof (PrintAlign));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrintAlign']/field[@name='CENTER']"
		[Register ("CENTER")]
		public static global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign Center {
			get {
				// Looks the field up by name plus its JNI type descriptor. TransferLocalRef lets
				// GetObject take over and release the local reference, so nothing leaks. Every
				// access repeats the JNI lookup.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign> (_members.StaticFields.GetObjectValue ("CENTER.Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrintAlign']/field[@name='LEFT']"
		[Register ("LEFT")]
		public static global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign Left {
			get {
				// Same lookup as Center for the LEFT field. The descriptor after the dot must stay
				// the enum's own type.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign> (_members.StaticFields.GetObjectValue ("LEFT.Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrintAlign']/field[@name='RIGHT']"
		[Register ("RIGHT")]
		public static global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign Right {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign> (_members.StaticFields.GetObjectValue ("RIGHT.Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw handle of the Java class. `new` hides the inherited class_ref, so code naming this
		/// type gets this class and not java.lang.Object.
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
			// ThresholdClass and ThresholdType let the runtime tell this exact class apart from
			// managed subclasses when it picks a call path. Both come from _members, so they stay
			// consistent.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it wraps an existing Java object. It is internal, so managed
		/// code cannot mint new constants and instances only come from the Java side.
		/// </summary>
		internal PrintAlign (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrintAlign']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign? ValueOf (string? name)
		{
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// One stack slot, matching the single String parameter in the JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// For an unknown name, Java's enum valueOf throws, and that reaches the caller as
				// an exception. A name matching a constant, such as "LEFT", returns the same
				// constant Left reads.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the call throws, so the temporary Java string is always released.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer.document']/class[@name='PrintAlign']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign?[] Values ()
		{
			// Calls the static values() and converts the returned Java array into a managed array
			// of wrappers, with the array's local reference handed over for release.
			return (global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign?[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/ellevia/psconnector/ecr/printer/document/PrintAlign;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ellevia.Psconnector.Ecr.Printer.Document.PrintAlign));
		}

	}
}
