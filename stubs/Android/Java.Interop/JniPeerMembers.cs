// Stand-in for the Android framework (Java.Interop): the members through which the bindings reach Java.
// There is no JVM: each constructor, method and field access goes to the handler registered in
// Android.StandIn.Jvm under the Java class and the member's JNI name and signature.
using System;
using System.Runtime.InteropServices;
using Android.StandIn;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	/// <summary>One JNI argument; which field holds it follows from the member's signature.</summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] sbyte b;
		[FieldOffset (0)] char c;
		[FieldOffset (0)] short s;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (sbyte value) : this () { b = value; }
		public JniArgumentValue (char value) : this () { c = value; }
		public JniArgumentValue (short value) : this () { s = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }

		internal object Read (char kind) => kind switch {
			'Z' => z, 'B' => b, 'C' => c, 'S' => s, 'I' => i, 'J' => j, 'F' => f, 'D' => d,
			_ => Jvm.Get (l),
		};
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string [] TypeParameters { get; }
	}

	public sealed class JniType
	{
		internal JniType (string name)
		{
			Name = name;
		}

		public string Name { get; }
		public JniObjectReference PeerReference => new JniObjectReference (Jvm.ClassObject (Name).Handle);
	}

	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		internal unsafe object Invoke (string member, IJavaPeerable self, JniArgumentValue* args)
		{
			return Invoke (member, self, Jvm.Arguments (member, args));
		}

		internal object Invoke (string member, IJavaPeerable self, object [] args)
		{
			return Jvm.Invoke (JniPeerTypeName, self == null ? null : Jvm.Get (self.PeerReference.Handle), member, args);
		}

		internal static JniObjectReference Reference (object answer) => new JniObjectReference (Jvm.ToJava (answer)?.Handle ?? IntPtr.Zero);
	}

	/// <summary>
	/// Virtual and abstract calls take the same path to the handler in this stub, and there are no
	/// non-virtual calls or calls for most primitive return types; Java.Interop's
	/// JniInstanceMethods offers InvokeNonvirtual… methods and every primitive return type.
	/// </summary>
	public sealed class JniInstanceMethods
	{
		readonly JniPeerMembers members;

		internal JniInstanceMethods (JniPeerMembers members)
		{
			this.members = members;
		}

		/// <summary>Allocates the Java object. For a managed subclass of the bound class, Java calls on it
		/// run the managed overrides.</summary>
		public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			var created = Jvm.New (members.JniPeerTypeName);
			if (declaringType != members.ManagedPeerType)
				Jvm.MarkManaged (created.Handle);
			return new JniObjectReference (created.Handle);
		}

		/// <summary>Runs the Java constructor: the handler of the bound class for this signature.</summary>
		public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
		{
			members.Invoke (constructorSignature, self, parameters);
		}

		public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Invoke (encodedMember, self, parameters);
		public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToBoolean (members.Invoke (encodedMember, self, parameters));
		public unsafe short InvokeVirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt16 (members.Invoke (encodedMember, self, parameters));
		public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32 (members.Invoke (encodedMember, self, parameters));
		public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64 (members.Invoke (encodedMember, self, parameters));
		public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToDouble (members.Invoke (encodedMember, self, parameters));
		public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JniPeerMembers.Reference (members.Invoke (encodedMember, self, parameters));
		public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Invoke (encodedMember, self, parameters);
		public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToBoolean (members.Invoke (encodedMember, self, parameters));
		public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32 (members.Invoke (encodedMember, self, parameters));
		public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JniPeerMembers.Reference (members.Invoke (encodedMember, self, parameters));
	}

	/// <summary>
	/// Only void, boolean and object returns are offered in this stub; Java.Interop's
	/// JniStaticMethods also has the other primitive return types, such as Int32, Int64 and Double.
	/// </summary>
	public sealed class JniStaticMethods
	{
		readonly JniPeerMembers members;

		internal JniStaticMethods (JniPeerMembers members)
		{
			this.members = members;
		}

		public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => members.Invoke (encodedMember, null, parameters);
		public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => Convert.ToBoolean (members.Invoke (encodedMember, null, parameters));
		public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => JniPeerMembers.Reference (members.Invoke (encodedMember, null, parameters));
	}

	/// <summary>A field read is a call with no argument, a write one with the value.</summary>
	public sealed class JniInstanceFields
	{
		readonly JniPeerMembers members;

		internal JniInstanceFields (JniPeerMembers members)
		{
			this.members = members;
		}

		/// <summary>
		/// Only int fields can be read and written in this stub, as handler calls rather than JNI
		/// field accesses; Java.Interop's JniInstanceFields has getters and setters for each
		/// primitive type and for objects.
		/// </summary>
		public int GetInt32Value (string encodedMember, IJavaPeerable self) => Convert.ToInt32 (members.Invoke (encodedMember, self, new object [0]));
		public void SetValue (string encodedMember, IJavaPeerable self, int value) => members.Invoke (encodedMember, self, new object [] { value });
	}

	public sealed class JniStaticFields
	{
		readonly JniPeerMembers members;

		internal JniStaticFields (JniPeerMembers members)
		{
			this.members = members;
		}

		public JniObjectReference GetObjectValue (string encodedMember) => JniPeerMembers.Reference (members.Invoke (encodedMember, null, new object [0]));
		public void SetValue (string encodedMember, JniObjectReference value) => members.Invoke (encodedMember, null, new object [] { Jvm.Get (value.Handle) });
	}
}
