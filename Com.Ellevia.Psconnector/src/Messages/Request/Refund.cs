/*
 * Lets C# callers create a Refund request from amount, crn and currency, optionally with a
 * customTlv byte array, by building the matching Java object and binding it to this managed peer.
 * The Amount and Currency getters, Encode and the static Decode then forward to that Java object
 * through _members. _members caches the JNI class and method IDs for
 * com/ellevia/psconnector/messages/request/Refund. In the other direction, each Get...Handler
 * factory and its n_ method let Java call C# overrides of getAmount, getCurrency and encode in
 * managed subclasses.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Ellevia.Psconnector.Messages.Request
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Refund']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/Refund", DoNotGenerateAcw=true)]
	public partial class Refund : global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest, global::Com.Ellevia.Psconnector.Messages.IMessage {

		/// <summary>
		/// JNI handle of the Refund Java class; new hides the BaseRequest member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Called by the runtime to wrap an existing Java Refund; transfer decides who owns
		/// javaReference afterwards.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "This is required to satisfy the C# compiler")]
		protected Refund (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches JNI IDs for the Refund class, keyed by the descriptor strings used below; every
		/// member of this class looks methods up through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ellevia/psconnector/messages/request/Refund", typeof (Refund));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the JNI class handle from the same cached peer type as class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Refund']/constructor[@name='Refund' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(JJI)V", "")]
		public unsafe Refund (long amount, long crn, int currency)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already bound, so a peer never gets two Java
			// objects.
			if (Handle != IntPtr.Zero)
				return;

			// Two longs and an int, returning void; it must match the Java constructor's
			// parameters in order.
			const string __id = "(JJI)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (amount);
				__args [1] = new global::Java.Interop.JniArgumentValue (crn);
				__args [2] = new global::Java.Interop.JniArgumentValue (currency);
				// StartCreateInstance allocates the Java object for the actual runtime type,
				// SetHandle attaches it and takes ownership of the local reference, and
				// FinishCreateInstance then runs construction with this already bound. Reordering
				// these steps would leave this without a handle.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Refund']/constructor[@name='Refund' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(JJI[B)V", "")]
		public unsafe Refund (long amount, long crn, int currency, byte[] customTlv)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(JJI[B)V";
			// Copies the managed bytes into a fresh Java byte array before the Java constructor is
			// called.
			IntPtr native_customTlv = global::Android.Runtime.JNIEnv.NewArray (customTlv);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (amount);
				__args [1] = new global::Java.Interop.JniArgumentValue (crn);
				__args [2] = new global::Java.Interop.JniArgumentValue (currency);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// For a non-null customTlv, the Java copy is written back into the managed array
				// and its local reference freed; this runs even if construction throws.
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Prevents the managed array from being collected while native code still uses its
				// copy.
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Cached bridge delegate for getAmount, built lazily by GetGetAmountHandler.
		/// </summary>
		static Delegate cb_getAmount;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this by the name given in Amount's Register attribute when Java needs
		/// to reach a managed override.
		/// </summary>
		static Delegate GetGetAmountHandler ()
		{
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAmount);
			return cb_getAmount;
		}

		/// <summary>
		/// Java's entry into C#: it resolves native__this to the existing managed Refund without
		/// taking ownership of the reference and returns its Amount.
		/// </summary>
		static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.Refund __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Amount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getAmount() as a long. The call is virtual only when this is exactly Refund;
		/// for a managed subclass it is non-virtual, so base.Amount inside an override does not
		/// call itself again.
		/// </summary>
		public virtual unsafe long Amount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Refund']/method[@name='getAmount' and count(parameter)=0]"
			[Register ("getAmount", "()J", "GetGetAmountHandler")]
			get {
				const string __id = "getAmount.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getCurrency;
#pragma warning disable 0169
		static Delegate GetGetCurrencyHandler ()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrency);
			return cb_getCurrency;
		}

		/// <summary>
		/// Counterpart of n_GetAmount for getCurrency, returning the managed Currency.
		/// </summary>
		static int n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.Refund __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Currency;
		}
#pragma warning restore 0169

		public virtual unsafe int Currency {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Refund']/method[@name='getCurrency' and count(parameter)=0]"
			[Register ("getCurrency", "()I", "GetGetCurrencyHandler")]
			get {
				// Descriptor ()I: no arguments, an int return.
				const string __id = "getCurrency.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Refund']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Refund;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Request.Refund Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			// Static factory that turns a TLVContainer back into a Refund; Encode goes the other
			// way.
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Refund;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container becomes a zero handle, which is a Java null.
				__args [0] = new global::Java.Interop.JniArgumentValue (container == null ? IntPtr.Zero : container.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Takes ownership of the returned local reference and returns the matching managed
				// wrapper; ! does not check for null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Refund> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps container reachable so its Java reference is not released during the call.
				GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of encode that must reach a managed override.
		/// </summary>
		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.Refund __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Refund> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java expects a JNI reference, so the managed result is turned into a new local
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Refund']/method[@name='encode' and count(parameter)=0]"
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				// Calls encode() virtually or non-virtually, as Amount does, and wraps the
				// returned container.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

	}
}
