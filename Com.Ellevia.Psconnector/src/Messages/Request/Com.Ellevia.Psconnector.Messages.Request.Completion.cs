/*
 * Lets managed code create a Java `com/ellevia/psconnector/messages/request/Completion` object
 * from an amount, a `crn` and a currency value, with an optional byte array. It can read Amount
 * and Currency back and turn the object into a TLVContainer and back. Each constructor creates the
 * Java instance over JNI and binds it to this managed object. The getters and Encode then call the
 * matching Java methods through the static _members table, and Decode wraps the object returned by
 * Java's static `decode`. Java calls to `getAmount`, `getCurrency` or `encode` on a managed
 * subclass return through the cached handler delegates and their n_ methods to the managed
 * overrides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Messages.Request {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Completion']"
	[global::Android.Runtime.Register ("com/ellevia/psconnector/messages/request/Completion", DoNotGenerateAcw=true)]
	public class Completion : global::Com.Ellevia.Psconnector.Messages.Request.BaseRequest, global::Com.Ellevia.Psconnector.Messages.IMessage {

		internal static IntPtr class_ref {
			get {
				// Returns the Java class handle held by _members, for use elsewhere in this
				// assembly.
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

		/// <summary>
		/// Lets the runtime wrap a Java Completion that already exists, for example the result of
		/// Decode, without running a Java constructor.
		/// </summary>
		protected Completion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// A single static table for this class, keyed by the JNI class name, through which each
		/// constructor, getter and method resolves and caches its JNI IDs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/messages/request/Completion", typeof (Completion));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Completion']/constructor[@name='Completion' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(JJI)V", "")]
		public unsafe Completion (long amount, long crn, int currency) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the runtime has already attached a Java object to this peer, a second one is not
			// created.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// The slots must follow the Java signature (JJI)V in order. For new Completion(1500,
			// 7, 1), slot 0 holds 1500 as a long, slot 1 holds 7 as a long and slot 2 holds 1 as
			// an int. Any other order would give the Java constructor the wrong values.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new global::Java.Interop.JniArgumentValue (amount);
			__args [1] = new global::Java.Interop.JniArgumentValue (crn);
			__args [2] = new global::Java.Interop.JniArgumentValue (currency);
			// The runtime type is passed so a managed subclass gets an instance of its own Java
			// class rather than Completion.
			var __r = _members.InstanceMethods.StartCreateInstance ("(JJI)V", ((object) this).GetType (), __args);
			// Storing the handle before FinishCreateInstance means the Java constructor can
			// already reach this managed object if it calls back into it.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JJI)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Completion']/constructor[@name='Completion' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='byte[]']]"
		[global::Android.Runtime.Register (".ctor", "(JJI[B)V", "")]
		public unsafe Completion (long amount, long crn, int currency, byte[] customTlv) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// The caller's bytes go into a new Java byte array that is passed as the fourth
			// argument.
			IntPtr native_customTlv = global::Android.Runtime.JNIEnv.NewArray (customTlv);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (amount);
				__args [1] = new global::Java.Interop.JniArgumentValue (crn);
				__args [2] = new global::Java.Interop.JniArgumentValue (currency);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_customTlv);
				var __r = _members.InstanceMethods.StartCreateInstance ("(JJI[B)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(JJI[B)V", this, __args);
			} finally {
				// Copies the Java array back into customTlv so any change made by the Java
				// constructor shows up in the caller's array, then frees the local reference. When
				// customTlv is null, this step does nothing.
				if (customTlv != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_customTlv, customTlv);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customTlv);
				}
				// Keeps customTlv reachable until the call and the copy-back are done.
				GC.KeepAlive (customTlv);
			}
		}

		static Delegate cb_getAmount;
#pragma warning disable 0169
		static Delegate GetGetAmountHandler ()
		{
			// Builds the delegate on first call and reuses it afterwards. The Register attribute
			// on Amount names this method as the handler for Java's `getAmount`.
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetAmount);
			return cb_getAmount;
		}

		static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer from the Java `this` without owning that reference and
			// returns its Amount, which may be a managed override.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Completion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Amount;
		}
#pragma warning restore 0169

		static Delegate cb_getCurrency;
#pragma warning disable 0169
		static Delegate GetGetCurrencyHandler ()
		{
			// Creates and caches the delegate that routes Java's `getCurrency` to n_GetCurrency.
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrency);
			return cb_getCurrency;
		}

		static int n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed peer of the Java `this`, without taking its reference, and
			// returns its Currency.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Completion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Currency;
		}
#pragma warning restore 0169

		public virtual unsafe long Amount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Completion']/method[@name='getAmount' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAmount", "()J", "GetGetAmountHandler")]
			get {
				// The id is the Java method name joined to its signature. ()J means no arguments
				// and a long result, which InvokeVirtualInt64Method returns as is.
				const string __id = "getAmount.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_encode;
#pragma warning disable 0169
		static Delegate GetEncodeHandler ()
		{
			// Builds the `encode` delegate once and keeps it in cb_encode for later calls.
			if (cb_encode == null)
				cb_encode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Encode);
			return cb_encode;
		}

		static IntPtr n_Encode (IntPtr jnienv, IntPtr native__this)
		{
			// Calls Encode on the managed peer and gives Java a new local reference to the
			// container it returns.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Completion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Encode ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Completion']/method[@name='encode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("encode", "()Lcom/ellevia/psecr/tlv/TLVContainer;", "GetEncodeHandler")]
		public virtual unsafe global::Com.Ellevia.Psecr.Tlv.TLVContainer Encode ()
		{
			// The wrapper takes over the local reference returned by the Java call.
			return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psecr.Tlv.TLVContainer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("encode.()Lcom/ellevia/psecr/tlv/TLVContainer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Completion']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='com.ellevia.psecr.tlv.TLVContainer']]"
		[global::Android.Runtime.Register ("decode", "(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Completion;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Messages.Request.Completion Decode (global::Com.Ellevia.Psecr.Tlv.TLVContainer container)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null container becomes a null Java reference.
				__args [0] = new global::Java.Interop.JniArgumentValue (container == null ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decode.(Lcom/ellevia/psecr/tlv/TLVContainer;)Lcom/ellevia/psconnector/messages/request/Completion;", __args);
				// Wraps the Completion returned by Java, taking ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Messages.Request.Completion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the container's handle valid until the static call returns.
				GC.KeepAlive (container);
			}
		}

		public virtual unsafe int Currency {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ellevia.psconnector.messages.request']/class[@name='Completion']/method[@name='getCurrency' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCurrency", "()I", "GetGetCurrencyHandler")]
			get {
				const string __id = "getCurrency.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

	}
}
