/*
 * Wraps the Java Preauth request class over JNI, carrying an amount in minor units, a CRN and a
 * numeric currency code. The constructors create the Java object from these values, optionally
 * with a custom TLV byte array. Amount and Currency read the values back through Java getters,
 * Decode builds a Preauth from a TLVContainer, and Encode returns the Java object's TLVContainer.
 * Each Java-facing method has a cached delegate and an n_ handler, so Java calls to getAmount,
 * getCurrency or encode reach managed overrides.
 */
using System;
using Android.Runtime;
using Com.Ellevia.Psecr.Tlv;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request
{
	[global::Android.Runtime.Register("com/ellevia/psconnector/messages/request/Preauth", DoNotGenerateAcw=true)]
	public class Preauth : BaseRequest, IMessage {
		/// <summary>
		/// Delegates for the n_ handlers below, each built on first request and then reused.
		/// </summary>
		static Delegate cb_getAmount;
		static Delegate cb_getCurrency;
		static Delegate cb_encode;

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Create a preauth message.
		/// </summary>
		/// <param name="amount">The Amount in minor unit for the Preauth (e.g. 1 cent). Forexample, USD $1.01, set "amount" to 101 and "currency" to 840.</param>
		/// <param name="crn">The reference number</param>
		/// <param name="currency">The ISO 4217 number for the Preauth's currency. Forexample, JPY, set "amount" to 12345 and "currency" to 392 indicates yen 12,345.</param>
		[Register (".ctor", "(JJI)V", "")]
		public unsafe Preauth (long amount, long crn, int currency) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the peer is already bound to a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// The order must follow the (JJI)V signature: amount, then crn, then currency. Since
			// amount and crn are both long, swapping them compiles but sends the wrong values. For
			// 12.50 euros, amount is 1250 and currency is 978.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (amount);
			__args [1] = new JniArgumentValue (crn);
			__args [2] = new JniArgumentValue (currency);

			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(JJI)V", GetType (), __args);
			// The handle is bound between the two creation steps so this object owns the Java
			// reference before the constructor finishes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JJI)V", this, __args);
		}

		/// <summary>
		/// Create a preauth message
		/// </summary>
		/// <param name="amount">The Amount in minor unit for the Preauth (e.g. 1 cent). Forexample, USD $1.01, set "amount" to 101 and "currency" to 840.</param>
		/// <param name="crn">The reference number</param>
		/// <param name="currency">The ISO 4217 number for the Preauth's currency. Forexample, JPY, set "amount" to 12345 and "currency" to 392 indicates yen 12,345.</param>
		[Register (".ctor", "(JJI[B)V", "")]
		public unsafe Preauth (long amount, long crn, int currency, byte[] customTlv) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// customTlv is copied into a new Java byte array, which becomes the fourth constructor
			// argument.
			IntPtr native_customTlv  = JNIEnv.NewArray (customTlv);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue (crn);
				__args [2] = new JniArgumentValue (currency);
				__args [3] = new JniArgumentValue (native_customTlv);

				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(JJI[B)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JJI[B)V", this, __args);
			} finally {
				// Copies Java's bytes back into customTlv and deletes the local reference; a null
				// customTlv skips both steps.
				if (customTlv != null) {
					JNIEnv.CopyArray (native_customTlv, customTlv);
					JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv alive through the JNI calls.
				GC.KeepAlive (customTlv);
			}
		}

		static Delegate GetGetAmountHandler ()
		{
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAmount);
			return cb_getAmount;
		}

		/// <summary>
		/// Finds the managed peer and returns its virtual Amount, so a managed override answers
		/// Java's getAmount.
		/// </summary>
		static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Preauth> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount;
		}

		public virtual unsafe long Amount {
			[Register ("getAmount", "()J", "GetGetAmountHandler")]
			get {
				// Returns the Java object's amount unchanged, as a long in minor units.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getAmount.()J", this, null);
			}
		}

		static Delegate GetGetCurrencyHandler ()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrency);
			return cb_getCurrency;
		}

		/// <summary>
		/// Resolves the managed peer and returns its virtual Currency for Java's getCurrency call.
		/// </summary>
		static int n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Preauth> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Currency;
		}

		public virtual unsafe int Currency {
			[Register ("getCurrency", "()I", "GetGetCurrencyHandler")]
			get {
				// Returns the numeric currency code stored in the Java object, such as 978 for
				// euros.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getCurrency.()I", this, null);
			}
		}

		/// <summary>
		/// Decoe a message from POSLink app
		/// </summary>
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Preauth;", "")]
		public static unsafe Preauth Decode (TLVContainer container)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container becomes a null Java reference.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Preauth;", __args);
				// Wraps the returned Preauth and takes its local reference; a null result gives
				// null.
				return global::Java.Lang.Object.GetObject<Preauth> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (container);
			}
		}

		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// Calls the managed peer's virtual Encode, so a managed override answers Java's
			// encode, and returns a local JNI reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Preauth> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}

		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe TLVContainer Encode ()
		{
			// Calls Java encode and wraps the returned container, taking over its local reference.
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
		/// Member table for this Java class, used by every JNI lookup here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/Preauth", typeof (Preauth));
		// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Preauth']"
		protected Preauth (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
