/*
 * Wraps the Java Language enum for managed code. Each static property reads one constant from the
 * Java class's static fields through the shared _members table and wraps the returned reference as
 * a Language peer. Lang calls the Java getLang method on a constant, ValueOf looks a constant up
 * by its name, and Values returns every constant as a managed array. Each JNI result is a local
 * reference whose ownership passes to the wrapper or string built from it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Telbenex.Smartsdk {
	/// <summary>
	/// Managed view of the Java enum pl.telbenex.smartsdk.Language. Constants are read from the Java
	/// class on each access, not stored here.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("pl/telbenex/smartsdk/Language", DoNotGenerateAcw=true)]
	public sealed class Language : global::Java.Lang.Enum {

		/// <summary>
		/// Register ties this property to the Java static field BULGARIAN; every constant below
		/// pairs its attribute name with its field name in the same way.
		/// </summary>
		[global::Android.Runtime.Register ("BULGARIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Bulgarian {
			get {
				// __id joins the Java field name and its JNI type signature with a dot, the key
				// format that _members.StaticFields expects. Here the field name BULGARIAN is
				// followed by the signature of this enum type.
				const string __id = "BULGARIAN.Lpl/telbenex/smartsdk/Language;";
				// If the Java class has no such field, the lookup raises a Java exception rather
				// than returning a default.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from GetObjectValue to the new
				// wrapper, so it is not deleted here. A field holding null gives a zero handle and
				// a null result.
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("CROATIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Croatian {
			get {
				// Same steps as Bulgarian; only the field name differs. The text before the dot
				// must match the Java constant exactly, letter case included.
				const string __id = "CROATIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("CZECH")]
		public static global::PL.Telbenex.Smartsdk.Language? Czech {
			get {
				const string __id = "CZECH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DANISH")]
		public static global::PL.Telbenex.Smartsdk.Language? Danish {
			get {
				const string __id = "DANISH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DUTCH")]
		public static global::PL.Telbenex.Smartsdk.Language? Dutch {
			get {
				const string __id = "DUTCH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ENGLISH")]
		public static global::PL.Telbenex.Smartsdk.Language? English {
			get {
				const string __id = "ENGLISH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("FRENCH")]
		public static global::PL.Telbenex.Smartsdk.Language? French {
			get {
				const string __id = "FRENCH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("GERMAN")]
		public static global::PL.Telbenex.Smartsdk.Language? German {
			get {
				const string __id = "GERMAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("GREEK")]
		public static global::PL.Telbenex.Smartsdk.Language? Greek {
			get {
				const string __id = "GREEK.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("HUNGARIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Hungarian {
			get {
				const string __id = "HUNGARIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The first use of any of these properties makes _members resolve the Java class, so that
		/// first access can cost more than later ones.
		/// </summary>
		[global::Android.Runtime.Register ("ICELANDIC")]
		public static global::PL.Telbenex.Smartsdk.Language? Icelandic {
			get {
				const string __id = "ICELANDIC.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ITALIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Italian {
			get {
				const string __id = "ITALIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LATVIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Latvian {
			get {
				const string __id = "LATVIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("LITHUANIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Lithuanian {
			get {
				const string __id = "LITHUANIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("NORWEGIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Norwegian {
			get {
				const string __id = "NORWEGIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java enum constants are singletons, so two reads of this property refer to the same Java
		/// object.
		/// </summary>
		[global::Android.Runtime.Register ("POLISH")]
		public static global::PL.Telbenex.Smartsdk.Language? Polish {
			get {
				const string __id = "POLISH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("PORTUGUESE")]
		public static global::PL.Telbenex.Smartsdk.Language? Portuguese {
			get {
				const string __id = "PORTUGUESE.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ROMANIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Romanian {
			get {
				const string __id = "ROMANIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SLOVENIAN")]
		public static global::PL.Telbenex.Smartsdk.Language? Slovenian {
			get {
				const string __id = "SLOVENIAN.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SPANISH")]
		public static global::PL.Telbenex.Smartsdk.Language? Spanish {
			get {
				const string __id = "SPANISH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the last constant property. A constant added on the Java side has no property
		/// until one like this is written, though Values and ValueOf still return it.
		/// </summary>
		[global::Android.Runtime.Register ("SWEDISH")]
		public static global::PL.Telbenex.Smartsdk.Language? Swedish {
			get {
				const string __id = "SWEDISH.Lpl/telbenex/smartsdk/Language;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Resolves the Java enum class and caches the field and method IDs named by the __id keys
		/// in this class; typeof(Language) links it to this managed type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("pl/telbenex/smartsdk/Language", typeof (Language));

		/// <summary>
		/// Handle of the Java enum class as resolved by _members, which keeps the reference;
		/// ThresholdClass returns the same handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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

		/// <summary>
		/// Reached when wrapping an existing Java reference, as GetObject does in the getters
		/// above; transfer decides whether this wrapper takes ownership of javaReference.
		/// </summary>
		internal Language (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public unsafe string Lang {
			[global::Android.Runtime.Register ("getLang", "()Ljava/lang/String;", "")]
			get {
				// Per the signature after the dot, getLang takes no arguments and returns
				// java.lang.String.
				const string __id = "getLang.()Ljava/lang/String;";
				// Invoked as a virtual call on this constant, so a constant whose Java class
				// overrides getLang runs its own version.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The local string reference is released after conversion. A null Java result
				// would reach callers as null despite the non-nullable return type.
				return Android.Runtime.JNIEnv.GetString (__rm.Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lpl/telbenex/smartsdk/Language;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.Language? ValueOf (string? name)
		{
			// A null name becomes a zero handle, which Java's valueOf receives as null.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Java's valueOf matches constant names exactly, for example "POLISH", and throws
				// for a name that matches no constant; that exception propagates out of this call.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lpl/telbenex/smartsdk/Language;", __args);
				return global::Java.Lang.Object.GetObject<global::PL.Telbenex.Smartsdk.Language> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether valueOf returns or throws, so the Java string made for the name is
				// always freed.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lpl/telbenex/smartsdk/Language;", "")]
		public static unsafe global::PL.Telbenex.Smartsdk.Language?[]? Values ()
		{
			const string __id = "values.()[Lpl/telbenex/smartsdk/Language;";
			// Java's values() returns the constants in declaration order; a null argument array
			// fits its empty parameter list.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray turns the Java array into a managed array of Language wrappers and takes
			// ownership of the array's local reference.
			return (global::PL.Telbenex.Smartsdk.Language?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::PL.Telbenex.Smartsdk.Language));
		}

	}
}
