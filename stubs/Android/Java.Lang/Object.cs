// Stand-in for the Android framework (Mono.Android's Java.Lang, Java.IO and Java.Util): the base classes of the
// bindings. Each managed object is the peer of one Java object in the handle table of Android.StandIn.Jvm.
using System;
using Android.Runtime;
using Android.StandIn;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		IntPtr handle;

		/// <summary>A managed object of the app's own class: its Java object runs this object's methods
		/// when Java calls them.</summary>
		public Object ()
		{
			handle = Jvm.NewPeer (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// The transfer argument is ignored in this stub; in Xamarin.Android it decides whether the
		/// given JNI reference is deleted once the peer holds its own reference.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			Jvm.Attach (this, value);
		}

		/// <summary>
		/// Both overloads ignore transfer, and the second also ignores jnienv; in Xamarin.Android,
		/// transfer says whether the incoming reference is deleted after the peer is found or made.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => (T) Jvm.Peer (handle, typeof (T));
		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => (T) Jvm.Peer (handle, typeof (T));

		/// <summary>
		/// Dispose keeps the handle in this stub, so Handle returns the same value afterwards; in
		/// Xamarin.Android, disposing releases the Java reference and Handle becomes IntPtr.Zero.
		/// </summary>
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing) {}

		// Xamarin's conversions between .NET values and their boxed Java objects.
		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (long value) => new Long (value);
		public static implicit operator Object (bool value) => new Boolean (value);
		public static implicit operator Object (string value) => value == null ? null : new String (value);

		public static explicit operator int (Object value) => value is Integer integer ? integer.IntValue () : int.Parse (value.ToString ());
		public static explicit operator string (Object value) => value?.ToString ();
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));
		IntPtr handle;

		public Throwable (string message) : base (message)
		{
			handle = Jvm.NewPeer (this, message);
		}

		/// <summary>Wraps a Java exception; its Java object's state is its message.</summary>
		public Throwable (IntPtr javaReference, JniHandleOwnership transfer) : base (Jvm.Get (javaReference)?.State as string)
		{
			handle = javaReference;
			Jvm.Attach (this, javaReference);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => _members.ManagedPeerType;

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing) {}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception (string message) : base (message) {}
		protected Exception (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/Error", DoNotGenerateAcw = true)]
	public class Error : Throwable
	{
		public Error (string message) : base (message) {}
		protected Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>Thrown for a Java class that isn't there: here, one with no handler in Android.StandIn.Jvm.</summary>
	[Register ("java/lang/NoClassDefFoundError", DoNotGenerateAcw = true)]
	public class NoClassDefFoundError : Error
	{
		public NoClassDefFoundError (string message) : base (message) {}
	}

	[Register ("java/lang/NoSuchMethodError", DoNotGenerateAcw = true)]
	public class NoSuchMethodError : Error
	{
		public NoSuchMethodError (string message) : base (message) {}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract class Number : Object
	{
		protected Number () {}
		protected Number (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed class Double : Number
	{
		public Double (double value) : base (Jvm.New ("java/lang/Double", value).Handle, JniHandleOwnership.TransferLocalRef) {}

		internal Double (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Number
	{
		readonly int value;

		public Integer (int value)
		{
			this.value = value;
		}

		/// <summary>
		/// A wrapped Java Integer keeps value 0 in this stub, so IntValue, ToString, Equals and
		/// GetHashCode all see 0; in Xamarin.Android, IntValue reads the Java object's own value.
		/// </summary>
		internal Integer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public int IntValue () => value;
		public override string ToString () => value.ToString ();
		public override bool Equals (object obj) => obj is Integer other && other.value == value;
		public override int GetHashCode () => value;
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed class Long : Number
	{
		readonly long value;

		public Long (long value)
		{
			this.value = value;
		}

		public long LongValue () => value;
		public override string ToString () => value.ToString ();
		public override bool Equals (object obj) => obj is Long other && other.value == value;
		public override int GetHashCode () => value.GetHashCode ();
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		readonly bool value;

		public Boolean (bool value)
		{
			this.value = value;
		}

		public bool BooleanValue () => value;
		public override string ToString () => value ? "true" : "false";
		public override bool Equals (object obj) => obj is Boolean other && other.value == value;
		public override int GetHashCode () => value.GetHashCode ();
	}

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object, ICharSequence
	{
		readonly string value;

		public String (string value)
		{
			this.value = value;
		}

		public override string ToString () => value;
		public override bool Equals (object obj) => obj is String other && other.value == value;
		public override int GetHashCode () => value.GetHashCode ();
	}

	[Register ("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
	public interface ICharSequence : IJavaObject
	{
	}

	/// <summary>
	/// Exit ignores status in this stub; Java's System.exit ends the process with status as its
	/// exit code.
	/// </summary>
	public static class JavaSystem
	{
		/// <summary>Ends the app's process.</summary>
		public static void Exit (int status) => Host.End ();
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public class RuntimeException : Exception
	{
		public RuntimeException (string message) : base (message) {}
	}

	[Register ("java/lang/UnsupportedOperationException", DoNotGenerateAcw = true)]
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException (string message) : base (message) {}
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException (string message) : base (message) {}
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException (string message) : base (message) {}
	}

	[Register ("java/lang/ClassCastException", DoNotGenerateAcw = true)]
	public class ClassCastException : RuntimeException
	{
		public ClassCastException (string message) : base (message) {}
	}
}

namespace Java.IO
{
	[Register ("java/io/Serializable", "", "Java.IO.ISerializableInvoker")]
	public interface ISerializable : IJavaObject {}

	[Register ("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
	public class FileNotFoundException : Java.Lang.Exception
	{
		public FileNotFoundException (string message) : base (message) {}
	}

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object
	{
		public File (string pathname)
		{
			Path = pathname;
		}

		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public override string ToString () => Path;
	}
}

namespace Java.Util
{
	/// <summary>A locale. The default is the process's: the app sets it from its language preference.</summary>
	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed class Locale : Java.Lang.Object
	{
		public Locale (string language) : this (language, "") {}

		public Locale (string language, string country)
		{
			Language = language.ToLowerInvariant ();
			Country = country.ToUpperInvariant ();
		}

		public static Locale Default { get; set; } = new Locale ("en", "US");

		public string Language { get; }
		public string Country { get; }
		public override string ToString () => Country.Length == 0 ? Language : Language + "_" + Country;
	}
}
