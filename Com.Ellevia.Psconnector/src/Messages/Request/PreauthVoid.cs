/*
 * Lets C# code create a PreauthVoid request in the Java library, read back its amount and
 * currency, and convert it to and from a TLVContainer. Each member works through the shared
 * _members table, which ties the Java class com/ellevia/psconnector/messages/request/PreauthVoid
 * to this type and caches JNI method IDs keyed by the descriptor strings below. The constructors
 * create the Java object and bind it to this managed peer, and the getters, Encode and the static
 * Decode then call into that object. The n_ callbacks carry calls the other way, so Java can reach
 * C# overrides of the getters and Encode in managed subclasses.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Ellevia.Psconnector.Messages.Request
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='PreauthVoid']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/PreauthVoid", DoNotGenerateAcw=true)]
	public partial class PreauthVoid : global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest, global::Com.Ellevia.Psconnector.Messages.IMessage {

		/// <summary>
		/// JNI class handle taken from the cached peer type; new hides the BaseRequest member so
		/// code here resolves to the PreauthVoid class rather than the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this peer takes over the passed reference or leaves it with the caller.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "This is required to satisfy the C# compiler")]
		protected PreauthVoid (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by every member below: it pairs the JNI class name with this managed type and
		/// caches constructor and method IDs per descriptor string, so each lookup happens once.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/ellevia/psconnector/messages/request/PreauthVoid", typeof (PreauthVoid));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type at which this
		/// binding sits, both read from the same _members table the Invoke calls use.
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

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='PreauthVoid']/constructor[@name='PreauthVoid' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(JJI)V", "")]
		public unsafe PreauthVoid (long amount, long crn, int currency)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this peer, for example
			// through a subclass, so a second one is not created.
			if (Handle != IntPtr.Zero)
				return;

			// JNI descriptor for two longs (J J), an int (I) and a void return (V); it has to
			// match the Java constructor exactly or the lookup fails at run time.
			const string __id = "(JJI)V";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (amount);
				__args [1] = new global::Java.Interop.JniArgumentValue (crn);
				__args [2] = new global::Java.Interop.JniArgumentValue (currency);
				// The order is required: StartCreateInstance creates the Java object for the
				// runtime type, SetHandle binds it to this peer and takes over the local
				// reference, and FinishCreateInstance then completes construction, which needs the
				// handle already set.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='PreauthVoid']/constructor[@name='PreauthVoid' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(JJI[B)V", "")]
		public unsafe PreauthVoid (long amount, long crn, int currency, byte[] customTlv)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(JJI[B)V";
			// customTlv is copied into a new Java byte array, so the Java constructor works on
			// that copy rather than on the managed array.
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
				// Only a non-null customTlv is copied back and released, so any change the Java
				// side made to its copy shows up in the caller's array. The temporary local
				// reference is then deleted.
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps the managed array reachable until the native calls have finished.
				GC.KeepAlive (customTlv);
			}
		}

		/// <summary>
		/// Delegate for Java-to-C# calls of getAmount, created on first request and reused after
		/// that.
		/// </summary>
		static Delegate cb_getAmount;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on Amount; the runtime asks for it when
		/// a managed subclass overrides Amount and Java needs a native method to bind.
		/// </summary>
		static Delegate GetGetAmountHandler ()
		{
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAmount);
			return cb_getAmount;
		}

		/// <summary>
		/// Runs when Java calls getAmount on an object backed by a managed subclass. It looks up
		/// the managed peer for native__this without taking ownership of that reference, then
		/// returns Amount, which may be overridden.
		/// </summary>
		static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Amount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getAmount() with descriptor ()J. InvokeVirtualInt64Method makes a virtual
		/// call when this is exactly PreauthVoid and a non-virtual call for a managed subclass, so
		/// an override that reads base.Amount gets the Java value instead of calling itself again.
		/// </summary>
		public virtual unsafe long Amount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='PreauthVoid']/method[@name='getAmount' and count(parameter)=0]"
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
		/// Same bridge as n_GetAmount, for getCurrency: it returns the int from the managed
		/// Currency property.
		/// </summary>
		static int n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Currency;
		}
#pragma warning restore 0169

		public virtual unsafe int Currency {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='PreauthVoid']/method[@name='getCurrency' and count(parameter)=0]"
			[Register ("getCurrency", "()I", "GetGetCurrencyHandler")]
			get {
				// Descriptor ()I, an int return; it follows the same choice between a virtual and
				// a non-virtual call as Amount.
				const string __id = "getCurrency.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='PreauthVoid']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/PreauthVoid;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer? container)
		{
			// Calls the static Java decode, which builds a PreauthVoid from a TLVContainer; it is
			// the reverse of Encode.
			const string __id = "decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/PreauthVoid;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container is passed as a zero handle, which Java receives as null.
				__args [0] = new global::Java.Interop.JniArgumentValue (container == null ? IntPtr.Zero : container.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject reuses or creates the managed wrapper and takes over the returned
				// local reference. The ! only silences the nullable warning, so a null from Java
				// comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps container alive until the call returns so its handle stays valid while
				// Java reads it.
				GC.KeepAlive (container);
			}
		}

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
			global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid __this = global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.PreauthVoid> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the managed Encode, which may be overridden, and hands Java a new local
			// reference to the container it returns.
			return JNIEnv.ToLocalJniHandle (__this.Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='PreauthVoid']/method[@name='encode' and count(parameter)=0]"
		[Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// Calls Java encode() and wraps the TLVContainer it returns, taking ownership of its
			// local reference; a null result is passed on as null.
			const string __id = "encode.()Lcom/ellevia/psecr/tlv/TLVContainer;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

	}
}
