/*
 * Gives managed code a type for Java objects that implement an interface with no methods, such as
 * the items a print document holds, so they can be stored and passed back to Java.
 * IIncomingHandler-style wrapping applies here too: IPrintableInvoker checks that a handle's
 * object implements the Java interface, then wraps it. It keeps a global reference to the object's
 * concrete class, which Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using System;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.ellevia.psconnector.ecr.printer']/interface[@name='Printable']"
namespace Com.Ellevia.Psconnector.Ecr.Printer
{
	/// <summary>
	/// The third Register argument names the invoker used when a Java Printable reaches managed
	/// code without an existing peer.
	/// </summary>
	[Register ("com/ellevia/psconnector/ecr/printer/Printable", "", "Com.Ellevia.Psconnector.Ecr.Printer.IPrintableInvoker")]
	public interface IPrintable : IJavaObject
	{
	}

	[global::Android.Runtime.Register ("com/ellevia/psconnector/ecr/printer/Printable", DoNotGenerateAcw=true)]
	internal class IPrintableInvoker : global::Java.Lang.Object, global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/ecr/printer/Printable", typeof (IPrintableInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Ecr.Printer.IPrintable> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle; an object that does not implement the
		/// interface throws InvalidCastException naming both types.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.ellevia.psconnector.ecr.printer.Printable"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference at most once and zeroes the field before base disposal.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPrintableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Promotes the local class reference from GetObjectClass to a global one and deletes
			// the local, so ThresholdClass stays valid after this frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

	}
}
