// Stand-in for the Android framework (Mono.Android's Android.Runtime): the attribute and types that the
// bindings are written against.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.StandIn;
using Java.Interop;

namespace Android.Runtime
{
	/// <summary>Names the Java class, method or field a managed member binds. On an interface the third
	/// argument names its invoker; on a method, the static method that hands out its native method.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	/// <summary>Marks an int the binding generator typed as an enum.</summary>
	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public class RaiseThrowableEventArgs : EventArgs
	{
		public bool Handled { get; set; }
		public Exception Exception { get; set; }
	}

	public interface IJavaObject : IJavaPeerable
	{
		IntPtr Handle { get; }
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType) {}
	}

	/// <summary>A java.util.List handed across JNI; its Java object holds the items' Java objects.</summary>
	public class JavaList<T> : List<T>
	{
		public static JavaList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var java = Jvm.Get (handle);
			if (java == null)
				return null;
			var list = new JavaList<T> ();
			foreach (JavaObject item in (IEnumerable<JavaObject>) java.State)
				list.Add ((T) Jvm.Peer (item?.Handle ?? IntPtr.Zero, typeof (T)));
			return list;
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			return items == null ? IntPtr.Zero : Jvm.New ("java/util/ArrayList", items.Select (item => Jvm.ToJava (item)).ToList ()).Handle;
		}
	}
}
