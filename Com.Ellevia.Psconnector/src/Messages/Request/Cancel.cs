using System;
using Android.Runtime;
using Java.Interop;


namespace Com.Ellevia.Psconnector.Messages.Request
{
	/// <summary>
	/// <para>Cancel falls into the category of Request Message. Like all other Request Message class, 
	/// when Acquirer Client needs to create a Request Message, it should first instantiate the Request Message class (Cancel), 
	/// then invokes methods specific to Cancel to set parameters (if any), 
	/// then invoke encode() to generate as a <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> which is ready for transmission.</para>
	/// </summary>
	/// <example>
	/// <code>
	/// //this is a sample demonstrate how the SDK create an Cancel Request Message.
	/// TLVContainer c = new Cancel().encode();
	/// </code>
	/// </example>
	[Register ("com/ellevia/psconnector/messages/request/Cancel", DoNotGenerateAcw=true)]
	public class Cancel : Java.Lang.Object, IMessage
	{
		/// <summary>
		/// Cached after the first request. The Register attribute on Encode finds GetEncodeHandler
		/// by its name.
		/// </summary>
		static Delegate? cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// The this reference remains the JNI caller's. The result is handed back to Java as a
			// new local reference.
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Request.Cancel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}
#pragma warning restore 0169

		
		/// <summary>
		/// <para>Encode an object to <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> for transmission</para>
		/// </summary>
		/// <returns>The encoded <see cref="T:Com.ElleVia.PSECR.TLV.TLVContainer" /> to be transmitted.</returns>
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// The id is the Java method name followed by its JNI signature. A change to the Java
			// encode method must be mirrored here.
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapper takes ownership of the returned local reference.
				return Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// This must match the Java class named in the Register attribute, because all member ids
		/// are resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/ellevia/psconnector/messages/request/Cancel", typeof (Cancel));
		
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// These let the runtime tell a call on Cancel itself from one on a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used when wrapping an existing Java Cancel, such as one produced by Decode. No new Java
		/// object is created.
		/// </summary>
		protected Cancel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Cancel']/constructor[@name='Cancel' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Cancel () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when Java has already created the instance, so no second object
			// is made.
			if (Handle != IntPtr.Zero)
				return;

			// The Java constructor takes no arguments, so the argument list is null.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is bound before the Java constructor runs, so callbacks made during
			// construction reach this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Cancel']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Cancel;", "")]
		public static unsafe Com.Ellevia.Psconnector.Messages.Request.Cancel? Decode (Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container goes to Java as null. The Java decode decides the result.
				__args [0] = new JniArgumentValue (container == null ? IntPtr.Zero : ((Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Cancel;", __args);
				return Java.Lang.Object.GetObject<Com.Ellevia.Psconnector.Messages.Request.Cancel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the container alive until decode has returned.
				GC.KeepAlive (container);
			}
		}

	}
}
