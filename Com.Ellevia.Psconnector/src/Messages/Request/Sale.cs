/*
 * Binds a Java sale request so managed code can build one from an amount, a crn and a currency,
 * with optional customTlv bytes. It can read back the amount and currency, and turn the request
 * into a TLVContainer or build one from it. Calls into Java go through the shared _members table,
 * while the cb_ delegates and n_ methods carry calls from Java back to managed overrides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request
{
	/// <summary>
	/// DoNotGenerateAcw means no Java wrapper class is emitted for this type; it binds the existing
	/// Java class named here.
	/// </summary>
	[Register("com/ellevia/psconnector/messages/request/Sale", DoNotGenerateAcw = true)]
	public class Sale : BaseRequest, IMessage
	{
		/// <summary>
		/// Caches JNI class and method IDs for the Java class; each member below looks its method
		/// up with a key of name, a dot, then the JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/ellevia/psconnector/messages/request/Sale", typeof(Sale));

		static Delegate cb_getAmount;
		static Delegate cb_getCurrency;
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

		protected Sale(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// The signature (JJI)V reads long, long, int, returning void, so the three args must stay
		/// in the order amount, crn, currency.
		/// </summary>
		[Register(".ctor", "(JJI)V", "")]
		public unsafe Sale(long amount, long crn, int currency) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer is already bound to a Java object, so a second
			// Java instance is not created.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* args = stackalloc JniArgumentValue[3];
			args[0] = new JniArgumentValue(amount);
			args[1] = new JniArgumentValue(crn);
			args[2] = new JniArgumentValue(currency);
			// SetHandle sits between start and finish so the new Java object is bound to this peer
			// before construction completes; TransferLocalRef lets this object take over the local
			// reference.
			JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(JJI)V", GetType(), args);
			SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("(JJI)V", this, args);
		}

		[Register(".ctor", "(JJI[B)V", "")]
		public unsafe Sale(long amount, long crn, int currency, byte[] customTlv) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A null customTlv gives a zero handle, so Java receives null; otherwise the bytes go
			// into a new Java array, not the managed one.
			IntPtr nativeCustomTlv = JNIEnv.NewArray(customTlv);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[4];
				args[0] = new JniArgumentValue(amount);
				args[1] = new JniArgumentValue(crn);
				args[2] = new JniArgumentValue(currency);
				args[3] = new JniArgumentValue(nativeCustomTlv);
				JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(JJI[B)V", GetType(), args);
				SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(JJI[B)V", this, args);
			}
			finally
			{
				// Copies any changes Java made to the array back into customTlv, then frees the
				// local reference; KeepAlive holds the managed array alive up to here.
				if (customTlv != null)
				{
					JNIEnv.CopyArray(nativeCustomTlv, customTlv);
					JNIEnv.DeleteLocalRef(nativeCustomTlv);
				}
				GC.KeepAlive(customTlv);
			}
		}

		static Delegate GetGetAmountHandler()
		{
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetAmount));
			return cb_getAmount;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer for native__this without taking its
		/// reference and returns its Amount, so a managed override answers.
		/// </summary>
		static long n_GetAmount(IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Sale>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount;
		}

		public virtual unsafe long Amount
		{
			[Register("getAmount", "()J", "GetGetAmountHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt64Method("getAmount.()J", this, null); }
		}

		static Delegate GetGetCurrencyHandler()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetCurrency));
			return cb_getCurrency;
		}

		static int n_GetCurrency(IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Sale>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Currency;
		}

		public virtual unsafe int Currency
		{
			[Register("getCurrency", "()I", "GetGetCurrencyHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt32Method("getCurrency.()I", this, null); }
		}

		/// <summary>
		/// Static factory; the returned local reference is handed to GetObject, which reuses an
		/// existing peer for that Java object if one exists.
		/// </summary>
		[Register("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Sale;", "")]
		public static unsafe Sale Decode(Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(container == null ? IntPtr.Zero : container.Handle);
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Sale;", args);
				return Java.Lang.Object.GetObject<Sale>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				GC.KeepAlive(container);
			}
		}

		static Delegate GetEncodeHandler()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Encode));
			return cb_encode;
		}

		static IntPtr n_Encode(IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<Sale>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode());
		}

		[Register("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode()
		{
			JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null);
			return Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
