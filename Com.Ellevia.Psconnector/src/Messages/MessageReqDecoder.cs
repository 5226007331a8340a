/*
 * Exposes the Java MessageReqDecoder class to managed code. Its static Decode passes a
 * TLVContainer's handle to the Java decode method and wraps the returned Java Message as an
 * IMessage. The public constructor creates a new Java instance only when the base constructor has
 * not already attached a handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages {
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/MessageReqDecoder", DoNotGenerateAcw=true)]
	public sealed class MessageReqDecoder : global::Java.Lang.Object {
		/// <summary>
		/// Java class handle for this type, resolved through the shared _members table.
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

		internal MessageReqDecoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MessageReqDecoder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already attached a Java handle, return early so that no
			// second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Creation happens in two steps. StartCreateInstance builds the Java object through
			// its no-argument constructor, SetHandle takes ownership of the returned local
			// reference, and FinishCreateInstance then completes construction with this wrapper
			// attached.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/Message;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.IMessage? Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer? encoded)
		{
			// JNI lookup key made of the Java method name and its signature: it takes a
			// TLVContainer and returns a Message.
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/Message;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((encoded == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoded).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The local reference returned by Java is transferred to the wrapper, and a null
				// Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.IMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the container's managed wrapper reachable until the Java call has
				// returned, so the garbage collector cannot release its handle while the call is
				// in progress.
				global::System.GC.KeepAlive (encoded);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/MessageReqDecoder", typeof (MessageReqDecoder));
	}
}
