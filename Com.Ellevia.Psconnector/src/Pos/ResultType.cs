/*
 * Mirrors the Java ResultType enum. Each static property reads the matching static field from the
 * Java class and wraps it. ValueOf finds a constant by name, and Values returns all constants as a
 * managed array. Every property access goes to Java again, because this class caches none of the
 * constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Ellevia.Psconnector.Pos {
	[global::Android.Runtime.Register ("com/ellevia/psconnector/pos/ResultType", DoNotGenerateAcw=true)]
	public sealed class ResultType : global::Java.Lang.Enum {
		/// <summary>
		/// Reads the static ConnectionError field by its name and type signature on each access,
		/// and transfers the local reference from that read to the returned wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("ConnectionError")]
		public static global::Com.Ellevia.Psconnector.Pos.ResultType? ConnectionError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (_members.StaticFields.GetObjectValue ("ConnectionError.Lcom/ellevia/psconnector/pos/ResultType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the InProgress field from the Java class each time and wraps the resulting local
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("InProgress")]
		public static global::Com.Ellevia.Psconnector.Pos.ResultType? InProgress {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (_members.StaticFields.GetObjectValue ("InProgress.Lcom/ellevia/psconnector/pos/ResultType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each access fetches the NoError field from Java; ownership of the fetched reference
		/// passes to the wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("NoError")]
		public static global::Com.Ellevia.Psconnector.Pos.ResultType? NoError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (_members.StaticFields.GetObjectValue ("NoError.Lcom/ellevia/psconnector/pos/ResultType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the PosBusy constant, fetched from Java's static field on every access.
		/// </summary>
		[global::Android.Runtime.Register ("PosBusy")]
		public static global::Com.Ellevia.Psconnector.Pos.ResultType? PosBusy {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (_members.StaticFields.GetObjectValue ("PosBusy.Lcom/ellevia/psconnector/pos/ResultType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Fetches the ResponseTimeout constant from Java on each read and wraps it, taking
		/// ownership of the local reference.
		/// </summary>
		[global::Android.Runtime.Register ("ResponseTimeout")]
		public static global::Com.Ellevia.Psconnector.Pos.ResultType? ResponseTimeout {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (_members.StaticFields.GetObjectValue ("ResponseTimeout.Lcom/ellevia/psconnector/pos/ResultType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each read fetches UnexpectedError from Java's static field, in the same way as the other
		/// constants.
		/// </summary>
		[global::Android.Runtime.Register ("UnexpectedError")]
		public static global::Com.Ellevia.Psconnector.Pos.ResultType? UnexpectedError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (_members.StaticFields.GetObjectValue ("UnexpectedError.Lcom/ellevia/psconnector/pos/ResultType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java class handle for ResultType, resolved through _members.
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

		/// <summary>
		/// The only constructor wraps an existing Java reference, so ResultType instances come from
		/// Java constants and are never created here.
		/// </summary>
		internal ResultType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		 [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/ellevia/psconnector/pos/ResultType;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Pos.ResultType? ValueOf (string? name)
		{
			// The name becomes a new Java string local reference, which the finally block deletes
			// whether or not the call throws. Java's enum valueOf throws for a name that matches
			// no constant, and that exception reaches the caller of this method.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/ellevia/psconnector/pos/ResultType;", __args);
				// The constant's local reference is transferred to the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Ellevia.Psconnector.Pos.ResultType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lcom/ellevia/psconnector/pos/ResultType;", "")]
		public static unsafe global::Com.Ellevia.Psconnector.Pos.ResultType[]? Values ()
		{
			// Calls the Java enum's static values method, which returns a new array of all
			// constants on each call.
			const string __id = "values.()[Lcom/ellevia/psconnector/pos/ResultType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// JNIEnv.GetArray takes over the array's local reference and builds a managed
			// ResultType array, one wrapper for each Java element.
			return (global::Com.Ellevia.Psconnector.Pos.ResultType[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Ellevia.Psconnector.Pos.ResultType));
		}

		/// <summary>
		/// Peer-member table that binds this type to its Java enum class; the field reads and
		/// static calls above all go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/ellevia/psconnector/pos/ResultType", typeof (ResultType));
	}
}
