/*
 * Wraps the Java MenuNavigator request class over JNI. Both constructors pass an int menu bit set
 * and a CRN, and the second also passes a custom TLV byte array. Decode turns a TLVContainer into
 * a MenuNavigator through a static Java method, and Encode returns the Java object's TLVContainer.
 * GetEncodeHandler and n_Encode let a Java call to encode reach a managed override.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request
{
	[global::Android.Runtime.Register("com/ellevia/psconnector/messages/request/MenuNavigator", DoNotGenerateAcw=true)]
	public class MenuNavigator : BaseRequest, IMessage {
		/// <summary>
		/// Delegate for n_Encode, built lazily by GetEncodeHandler.
		/// </summary>
		static Delegate cb_encode;

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		/// <summary>
		/// Create a MenuNavigator message.
		/// </summary>
		/// <param name="itemMenu">A common::MenuItemCode bit set indicates which page will be displayed in POSLink App. Choose <see cref="com::ellevia::psconnector::common::MenuItemCode::SETTING"/> will bring to APP's setting page.</param>
		/// <param name="crn">Reference number</param>
		[Register (".ctor", "(IJ)V", "")]
		public unsafe MenuNavigator (int itemMenu, long crn) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when this peer already holds a Java handle.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (itemMenu);
			__args [1] = new JniArgumentValue (crn);

			// The (IJ)V signature fixes the argument order: the int itemMenu first, then the long
			// crn, matching the packed array.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(IJ)V", GetType (), __args);
			// Binding the handle before FinishCreateInstance means this object owns the new Java
			// reference while the constructor call completes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(IJ)V", this, __args);
		}

		/// <summary>
		/// Create a MenuNavigator message.
		/// </summary>
		/// <param name="itemMenu">A common::MenuItemCode bit set indicates which page will be displayed in POSLink App. Choose <see cref="com::ellevia::psconnector::common::MenuItemCode::SETTING"/> will bring to APP's setting page.</param>
		/// <param name="crn">Reference number</param>
		[Register (".ctor", "(IJ[B)V", "")]
		public unsafe MenuNavigator (int itemMenu, long crn, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Copies customTlv into a new Java byte array, which is passed as the third argument.
			IntPtr native_customTlv  = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (itemMenu);
				__args [1] = new JniArgumentValue (crn);
				__args [2] = new JniArgumentValue (native_customTlv);

				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(IJ[B)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IJ[B)V", this, __args);
			} finally {
				// Bytes are copied back from the Java array into customTlv and the local reference
				// is freed; with a null customTlv there is nothing to copy or free.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv alive until the JNI work is done.
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Decode a message from POSLink app.
		/// </summary>
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/MenuNavigator;", "")]
		public static unsafe MenuNavigator Decode (TLVContainer container)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null maps to a null Java reference; otherwise the container's handle is passed.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/MenuNavigator;", __args);
				return global::Java.Lang.Object.GetObject<MenuNavigator> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps container alive, and its handle valid, through the Java call.
				GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// Connector named in Encode's Register attribute; Java's encode is routed through this
		/// delegate to n_Encode.
		/// </summary>
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer without taking ownership and calls the virtual Encode, so
			// a managed override answers the Java call.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<MenuNavigator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}

		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe TLVContainer Encode ()
		{
			// Calls Java encode on this object and wraps the returned container.
			return global::Java.Lang.Object.GetObject<TLVContainer>( _members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Member table keyed by this Java class name; every JNI lookup in the class uses it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/MenuNavigator", typeof (MenuNavigator));
		// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='MenuNavigator']"
		protected MenuNavigator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

}
