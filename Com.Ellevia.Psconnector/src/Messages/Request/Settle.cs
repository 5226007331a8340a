/*
 * Binds the Java Settle request class, built from a crn alone or from a crn plus customTlv bytes,
 * with no getters of its own here. Decode builds one from a TLVContainer and Encode turns it back
 * into one. Encode is also reachable from Java through cb_encode and n_Encode.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request
{
	/// <summary>
	/// Binds the existing Java class of this name instead of producing a Java wrapper for it.
	/// </summary>
	[Register("com/ellevia/psconnector/messages/request/Settle", DoNotGenerateAcw = true)]
	public class Settle : BaseRequest, IMessage
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("com/ellevia/psconnector/messages/request/Settle", typeof(Settle));

		static Delegate cb_encode;

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		protected Settle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// (J)V takes one long and returns void, so args holds one slot, the crn.
		/// </summary>
		[Register(".ctor", "(J)V", "")]
		public unsafe Settle(long crn) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(crn);
			JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(J)V", GetType(), args);
			SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("(J)V", this, args);
		}

		[Register(".ctor", "(J[B)V", "")]
		public unsafe Settle(long crn, byte[] customTlv) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// NewArray copies customTlv into a fresh Java array; for null it yields a zero handle
			// and Java gets null.
			IntPtr nativeCustomTlv = JNIEnv.NewArray(customTlv);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(crn);
				args[1] = new JniArgumentValue(nativeCustomTlv);
				JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(J[B)V", GetType(), args);
				SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(J[B)V", this, args);
			}
			finally
			{
				// The copy back runs even if construction throws, so bytes Java wrote are not lost
				// before the local reference is deleted.
				if (customTlv != null)
				{
					JNIEnv.CopyArray(nativeCustomTlv, customTlv);
					JNIEnv.DeleteLocalRef(nativeCustomTlv);
				}
				GC.KeepAlive(customTlv);
			}
		}

		/// <summary>
		/// Builds a Settle from a container by calling the static Java decode; GetObject returns
		/// the existing peer for that Java object if one is registered.
		/// </summary>
		[Register("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Settle;", "")]
		public static unsafe Settle Decode(Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(container == null ? IntPtr.Zero : container.Handle);
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Settle;", args);
				return Java.Lang.Object.GetObject<Settle>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				GC.KeepAlive(container);
			}
		}

		/// <summary>
		/// Creates the delegate around n_Encode once; the Register attribute on Encode names this
		/// method.
		/// </summary>
		static Delegate GetEncodeHandler()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Encode));
			return cb_encode;
		}

		/// <summary>
		/// Called from Java: finds the managed peer without owning its reference, runs its Encode,
		/// and returns a new local reference to the result.
		/// </summary>
		static IntPtr n_Encode(IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Settle>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode());
		}

		/// <summary>
		/// Invokes Java encode and takes over the returned local reference when wrapping it.
		/// </summary>
		[Register("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode()
		{
			JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null);
			return Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
