/*
 * Exposes the Java MessageRspDecoder class to managed code. Its static Decode sends a TLVContainer
 * handle to the Java decode method and returns the resulting Java Message wrapped as an IMessage.
 * The public constructor makes a Java instance only if the base constructor left the handle unset.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages {
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/MessageRspDecoder", DoNotGenerateAcw=true)]
	public sealed class MessageRspDecoder : global::Java.Lang.Object {
		/// <summary>
		/// Java class handle for this type, looked up through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal MessageRspDecoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MessageRspDecoder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already attached by the base constructor means the Java side exists, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// The Java object is built through its no-argument constructor, its local reference is
			// transferred to this wrapper by SetHandle, and FinishCreateInstance runs only after
			// that binding is in place.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/Message;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.IMessage? Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer? encoded)
		{
			// Method name plus JNI signature, used as the key for finding the static decode
			// method.
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/Message;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// When encoded is null, a zero handle is sent, which Java receives as null.
				__args [0] = new JniArgumentValue ((encoded == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoded).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Ownership of the returned local reference passes to the IMessage wrapper, and a
				// null Java result is returned as null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.IMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the argument's wrapper alive until Java returns, because only its raw
				// handle was placed in the argument buffer.
				global::System.GC.KeepAlive (encoded);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/MessageRspDecoder", typeof (MessageRspDecoder));
	}
}
