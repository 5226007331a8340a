// Stand-in for the Android framework (Mono.Android's Android.Runtime): JNIEnv and the pieces of JNI the
// bindings call. There is no JVM: strings and arrays are Java objects in the handle table of
// Android.StandIn.Jvm, and method calls go to the handlers registered there.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.StandIn;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	/// <summary>One JNI argument, laid out as JniArgumentValue.</summary>
	public struct JValue
	{
		readonly JniArgumentValue value;

		public JValue (bool value) { this.value = new JniArgumentValue (value); }
		public JValue (int value) { this.value = new JniArgumentValue (value); }
		public JValue (long value) { this.value = new JniArgumentValue (value); }
		public JValue (double value) { this.value = new JniArgumentValue (value); }
		public JValue (IntPtr value) { this.value = new JniArgumentValue (value); }
		public JValue (IJavaObject value) { this.value = new JniArgumentValue (value == null ? IntPtr.Zero : value.Handle); }
	}

	public static class JNINativeWrapper
	{
		/// <summary>The native method Java calls; run as it is.</summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JNIEnv
	{
		/// <summary>References are never freed: a Java object lives as long as the process.</summary>
		public static void DeleteLocalRef (IntPtr handle) {}
		public static void DeleteGlobalRef (IntPtr handle) {}
		public static IntPtr NewGlobalRef (IntPtr handle) => handle;

		public static IntPtr NewString (string text) => Handle (text);
		public static string GetString (IntPtr handle, JniHandleOwnership transfer) => (string) Jvm.Get (handle)?.State;
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr NewArray (byte [] array) => Handle (array);
		public static IntPtr NewArray (int [] array) => Handle (array);
		public static void CopyArray (IntPtr src, byte [] dest) => CopyFrom (src, dest);
		public static void CopyArray (IntPtr src, int [] dest) => CopyFrom (src, dest);
		public static void CopyArray (byte [] src, IntPtr dest) => CopyTo (src, dest);
		public static void CopyArray (int [] src, IntPtr dest) => CopyTo (src, dest);

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var items = (Array) Jvm.Get (array_ptr)?.State;
			if (items == null || element_type.IsPrimitive)
				return (Array) items?.Clone ();
			var result = Array.CreateInstance (element_type, items.Length);
			for (int i = 0; i < items.Length; i++)
				result.SetValue (Jvm.Peer (((JavaObject) items.GetValue (i))?.Handle ?? IntPtr.Zero, element_type), i);
			return result;
		}

		public static bool IsInstanceOf (IntPtr handle, IntPtr klass) => Jvm.IsInstanceOf (handle, klass);
		public static string GetClassNameFromInstance (IntPtr handle) => Jvm.Get (handle).Class.Replace ('/', '.');
		public static IntPtr GetObjectClass (IntPtr handle) => Jvm.ClassObject (Jvm.Get (handle).Class).Handle;
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Jvm.MethodId (kls, name + "." + signature);

		public static unsafe void CallVoidMethod (IntPtr handle, IntPtr methodId) => Call (handle, methodId, null);
		public static unsafe void CallVoidMethod (IntPtr handle, IntPtr methodId, JValue* args) => Call (handle, methodId, args);
		public static unsafe IntPtr CallObjectMethod (IntPtr handle, IntPtr methodId) => Handle (Call (handle, methodId, null));
		public static unsafe IntPtr CallObjectMethod (IntPtr handle, IntPtr methodId, JValue* args) => Handle (Call (handle, methodId, args));
		public static unsafe bool CallBooleanMethod (IntPtr handle, IntPtr methodId, JValue* args) => Convert.ToBoolean (Call (handle, methodId, args));

		/// <summary>Allocates a Java object of a named class; a "mono/..." class is the Java side of a managed
		/// class (an implementor), whose constructor runs no Java code.</summary>
		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue [] constructorParameters)
		{
			var created = Jvm.New (jniClassName);
			if (jniClassName.StartsWith ("mono/", StringComparison.Ordinal))
				Jvm.MarkManaged (created.Handle);
			return created.Handle;
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, string signature, params JValue [] constructorParameters)
		{
			var created = Jvm.Get (instance);
			if (created.Managed)
				return;
			fixed (JValue* args = constructorParameters)
				Jvm.Invoke (created.Class, created, signature, Jvm.Arguments (signature, (JniArgumentValue*) args));
		}

		static unsafe object Call (IntPtr handle, IntPtr methodId, JValue* args)
		{
			var (javaClass, member) = Jvm.Method (methodId);
			return Jvm.Invoke (javaClass, Jvm.Get (handle), member, Jvm.Arguments (member, (JniArgumentValue*) args));
		}

		static IntPtr Handle (object value) => Jvm.ToJava (value)?.Handle ?? IntPtr.Zero;
		static void CopyFrom (IntPtr src, Array dest) => Array.Copy ((Array) Jvm.Get (src).State, dest, dest.Length);
		static void CopyTo (Array src, IntPtr dest) => Array.Copy (src, (Array) Jvm.Get (dest).State, src.Length);
	}
}
