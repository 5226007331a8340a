/*
 * Wraps a Java-serializable document class that holds a list of printable items. Managed callers
 * can create it empty or from a list, read the list, and append items. Each call converts managed
 * arguments to JNI references, invokes the Java method through the shared member table, and
 * converts the result back to managed types. The static n_ methods serve calls from Java into a
 * managed subclass that overrides these members.
 */
using Android.Runtime;
using Java.Interop;
using System;

// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='PrinterDocument']"
namespace Com.Ellevia.Psconnector.Ecr.Printer
{
	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/printer/PrinterDocument", DoNotGenerateAcw=true)]
	public class PrinterDocument : global::Java.Lang.Object, global::Java.IO.ISerializable {

		/// <summary>
		/// Wraps an existing Java document handle; transfer decides ownership of the reference.
		/// </summary>
		protected PrinterDocument (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='PrinterDocument']/constructor[@name='PrinterDocument' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PrinterDocument () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already bound to this peer, so no second
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The Java no-argument constructor; null stands for the empty argument list.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='PrinterDocument']/constructor[@name='PrinterDocument' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.ellevia.psconnector.ecr.printer.Printable&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe PrinterDocument (global::System.Collections.Generic.IList<global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable?>? printables)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the no-argument constructor.
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed list into a new Java list held as a local reference. That
			// reference is only needed for the constructor call, so the finally deletes it whether
			// or not construction throws.
			IntPtr native_printables = JavaList<global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable>.ToLocalJniHandle (printables);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_printables);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_printables);
				// Keeps the managed list alive until the JNI call completes.
				GC.KeepAlive (printables);
			}
		}

		/// <summary>
		/// Cached delegate for getPrintables calls that come from Java.
		/// </summary>
		static Delegate? cb_getPrintables;
#pragma warning disable 0169
		static Delegate GetGetPrintablesHandler ()
		{
			if (cb_getPrintables is null)
				cb_getPrintables = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrintables);
			return cb_getPrintables;
		}

		/// <summary>
		/// Used when Java reads the list from a managed subclass.
		/// </summary>
		static IntPtr n_GetPrintables (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed list returned by the property is converted into a new Java list local
			// reference, which becomes the Java return value.
			return JavaList<global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable>.ToLocalJniHandle (__this.Printables);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable?>? Printables {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='PrinterDocument']/method[@name='getPrintables' and count(parameter)=0]"
			[Register ("getPrintables", "()Ljava/util/List;", "GetGetPrintablesHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPrintables.()Ljava/util/List;", this, null);
				// FromJniHandle takes over the local reference returned by Java and wraps the Java
				// list as a managed IList.
				return JavaList<global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for addPrintable calls that come from Java.
		/// </summary>
		static Delegate? cb_addPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_;
#pragma warning disable 0169
		static Delegate GetAddPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_Handler ()
		{
			if (cb_addPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_ is null)
				cb_addPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_);
			return cb_addPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_;
		}

		static void n_AddPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printable)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the item handle as an IPrintable peer without taking ownership, then calls the
			// virtual AddPrintable.
			var printable = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable> (native_printable, JniHandleOwnership.DoNotTransfer)!;
			__this.AddPrintable (printable);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/class[@name='PrinterDocument']/method[@name='addPrintable' and count(parameter)=1 and parameter[1][@type='com.ellevia.psconnector.ecr.printer.Printable']]"
		[Register ("addPrintable", "(Lcom/ellevia/psconnector/ecr/printer/Printable;)V", "GetAddPrintable_Lcom_ellevia_psconnector_ecr_printer_Printable_Handler")]
		public virtual unsafe void AddPrintable (global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable? printable)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null item is passed to Java as a null reference; otherwise its peer's handle
				// is passed.
				__args [0] = new JniArgumentValue ((object) printable == null ? IntPtr.Zero : ((global::Java.Lang.Object) printable).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addPrintable.(Lcom/ellevia/psconnector/ecr/printer/Printable;)V", this, __args);
			} finally {
				// Keeps the item's peer alive until the Java call returns, because only its raw
				// handle was copied into __args.
				GC.KeepAlive (printable);
			}
		}

		/// <summary>
		/// Member table for this Java class, shared by the constructors and instance calls above to
		/// resolve "name.signature" method strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/ecr/printer/PrinterDocument", typeof (global::Com.Ellevia.Psconnector.Ecr.Printer.PrinterDocument));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class and managed type, so calls made on a managed subclass
		/// dispatch virtually to its overrides.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
