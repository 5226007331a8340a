/*
 * Binds the Java SaleCashback request class, built from an amount, a cashback, a crn and a
 * currency, optionally with customTlv bytes. Getters expose the amount, cashback and currency by
 * calling Java, and Decode and Encode convert to and from a TLVContainer. Each getter and Encode
 * has a cached delegate and an n_ method so that Java calls reach a managed override, while
 * managed calls go out through _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request
{
	[Register("com/ellevia/psconnector/messages/request/SaleCashback", DoNotGenerateAcw = true)]
	public class SaleCashback : BaseRequest, IMessage
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("com/ellevia/psconnector/messages/request/SaleCashback", typeof(SaleCashback));

		/// <summary>
		/// Built lazily by the matching Get...Handler method on first request and reused on later
		/// ones.
		/// </summary>
		static Delegate cb_getAmount;
		static Delegate cb_getCashback;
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

		/// <summary>
		/// Both report the Java class handle and managed type this binding stands for, taken from
		/// the same _members table.
		/// </summary>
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

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this peer takes over the given reference.
		/// </summary>
		protected SaleCashback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// (JJJI)V reads long, long, long, int, returning void, matching amount, cashback, crn and
		/// currency; swapping cashback and crn in args would still compile but send each value to
		/// the other Java parameter.
		/// </summary>
		[Register(".ctor", "(JJJI)V", "")]
		public unsafe SaleCashback(long amount, long cashback, long crn, int currency) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* args = stackalloc JniArgumentValue[4];
			args[0] = new JniArgumentValue(amount);
			args[1] = new JniArgumentValue(cashback);
			args[2] = new JniArgumentValue(crn);
			args[3] = new JniArgumentValue(currency);
			JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(JJJI)V", GetType(), args);
			SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("(JJJI)V", this, args);
		}

		/// <summary>
		/// Same steps as the four-argument constructor, with customTlv as a fifth, byte-array
		/// argument, matching [B in the signature.
		/// </summary>
		[Register(".ctor", "(JJJI[B)V", "")]
		public unsafe SaleCashback(long amount, long cashback, long crn, int currency, byte[] customTlv) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr nativeCustomTlv = JNIEnv.NewArray(customTlv);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[5];
				args[0] = new JniArgumentValue(amount);
				args[1] = new JniArgumentValue(cashback);
				args[2] = new JniArgumentValue(crn);
				args[3] = new JniArgumentValue(currency);
				args[4] = new JniArgumentValue(nativeCustomTlv);
				// The key passed here must equal the Register signature exactly, or the Java
				// constructor lookup fails.
				JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(JJJI[B)V", GetType(), args);
				SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(JJJI[B)V", this, args);
			}
			finally
			{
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

		static long n_GetAmount(IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<SaleCashback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount;
		}

		public virtual unsafe long Amount
		{
			[Register("getAmount", "()J", "GetGetAmountHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt64Method("getAmount.()J", this, null); }
		}

		/// <summary>
		/// The Register attribute on Cashback names this method, which wraps n_GetCashback in a
		/// delegate Java can call.
		/// </summary>
		static Delegate GetGetCashbackHandler()
		{
			if (cb_getCashback == null)
				cb_getCashback = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetCashback));
			return cb_getCashback;
		}

		/// <summary>
		/// Resolves the managed peer for the Java object without owning its reference and reads
		/// Cashback, so a subclass override is what Java sees.
		/// </summary>
		static long n_GetCashback(IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<SaleCashback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Cashback;
		}

		/// <summary>
		/// ()J means Java getCashback takes nothing and returns a long.
		/// </summary>
		public virtual unsafe long Cashback
		{
			[Register("getCashback", "()J", "GetGetCashbackHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt64Method("getCashback.()J", this, null); }
		}

		static Delegate GetGetCurrencyHandler()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetCurrency));
			return cb_getCurrency;
		}

		static int n_GetCurrency(IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<SaleCashback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Currency;
		}

		public virtual unsafe int Currency
		{
			[Register("getCurrency", "()I", "GetGetCurrencyHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt32Method("getCurrency.()I", this, null); }
		}

		/// <summary>
		/// Passes the container's handle to Java decode and wraps the returned local reference;
		/// KeepAlive keeps container and its handle alive until the call returns.
		/// </summary>
		[Register("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/SaleCashback;", "")]
		public static unsafe SaleCashback Decode(Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// A null container is sent as a zero handle, so Java receives null.
				args[0] = new JniArgumentValue(container == null ? IntPtr.Zero : container.Handle);
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/SaleCashback;", args);
				return Java.Lang.Object.GetObject<SaleCashback>(result.Handle, JniHandleOwnership.TransferLocalRef);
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

		/// <summary>
		/// Converts the managed TLVContainer from Encode into a new local reference for Java to
		/// receive.
		/// </summary>
		static IntPtr n_Encode(IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<SaleCashback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode());
		}

		/// <summary>
		/// Managed callers land here; the result's local reference is handed to the wrapper
		/// returned by GetObject.
		/// </summary>
		[Register("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe Com.Ellevia.Psecr.Tlv.TLVContainer Encode()
		{
			JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null);
			return Java.Lang.Object.GetObject<Com.Ellevia.Psecr.Tlv.TLVContainer>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
