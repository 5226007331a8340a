// Stand-in for the Android framework: the Java side of JNI, with no JVM behind it.
// A Java object is a JavaObject in a handle table. A constructor, method or field of a bound Java class
// goes to the handler registered under that Java class and the member as the bindings write it:
//   "(Ljava/lang/String;I)V"                             a constructor
//   "start.(Lcom/a/Request;Lcom/a/Callback;)Lcom/a/Result;"  a method
//   "NoError.Lcom/a/Result;"                             a static or instance field (read: no argument; write: the value)
// A device stand-in registers its handlers here. A call that finds no handler throws
// java.lang.NoClassDefFoundError, as a missing class would on a device (NoSuchMethodError when the class
// has handlers but not that member).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;
using Java.Interop;

namespace Android.StandIn
{
	/// <summary>A Java object: its class, the state its handlers keep in it, and its managed peer.</summary>
	public sealed class JavaObject
	{
		internal JavaObject (IntPtr handle, string javaClass, object state)
		{
			Handle = handle;
			Class = javaClass;
			State = state;
		}

		public IntPtr Handle { get; }
		public string Class { get; }
		/// <summary>What the handlers keep: a string's text, an array's items, a device object's fields.</summary>
		public object State { get; set; }
		/// <summary>The managed object that wraps this Java object, or that this Java object stands for.</summary>
		public IJavaObject Peer { get; internal set; }
		/// <summary>True when this Java object stands for a managed class (a Java.Lang.Object subclass of the
		/// app's own): Java calls on it run the managed code.</summary>
		internal bool Managed;
	}

	/// <summary>One call from the bindings into Java, as a handler sees it.</summary>
	public sealed class JavaCall
	{
		public string Class { get; internal set; }
		public string Member { get; internal set; }
		/// <summary>The target; null for a static member.</summary>
		public JavaObject This { get; internal set; }
		/// <summary>Primitives boxed, references as JavaObject (or null).</summary>
		public object[] Args { get; internal set; }
	}

	/// <summary>Answers a call: null for void, a boxed primitive, or for a reference a JavaObject, string,
	/// array, Java peer or null.</summary>
	public delegate object JavaHandler (JavaCall call);

	public static class Jvm
	{
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, JavaObject> objects = new Dictionary<IntPtr, JavaObject> ();
		static readonly Dictionary<(string, string), JavaHandler> handlers = new Dictionary<(string, string), JavaHandler> ();
		static readonly Dictionary<string, JavaObject> classes = new Dictionary<string, JavaObject> ();
		static readonly List<(string, string)> methodIds = new List<(string, string)> ();
		static readonly Dictionary<string, Type> boundTypes = new Dictionary<string, Type> ();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();
		static long next = 0x1000;

		/// <summary>Answers calls on <paramref name="member"/> of <paramref name="javaClass"/> (a name such as
		/// "com/ellevia/psconnector/pos/PosModule") with <paramref name="handler"/>.</summary>
		public static void Register (string javaClass, string member, JavaHandler handler)
		{
			lock (gate)
				handlers [(javaClass, member)] = handler;
		}

		/// <summary>A new Java object. Objects live as long as the process: references are never freed.</summary>
		public static JavaObject New (string javaClass, object state = null)
		{
			lock (gate) {
				var created = new JavaObject ((IntPtr) next++, javaClass, state);
				objects [created.Handle] = created;
				return created;
			}
		}

		public static JavaObject Get (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				if (objects.TryGetValue (handle, out var found))
					return found;
			throw new ArgumentException ("No Java object has the handle 0x" + handle.ToString ("x"));
		}

		/// <summary>A Java call on <paramref name="target"/>, made by Java code (a handler): on a Java object
		/// that stands for a managed object it runs the managed method, through the native method its binding
		/// registers for Java; on any other it goes to the handler.</summary>
		public static object Call (JavaObject target, string member, params object [] args)
		{
			return target.Managed ? CallManaged (target, member, args) : Invoke (target.Class, target, member, args);
		}

		/// <summary>The Java object for a handler's answer or argument.</summary>
		public static JavaObject ToJava (object value)
		{
			switch (value) {
			case null:
				return null;
			case JavaObject java:
				return java;
			case string text:
				return New ("java/lang/String", text);
			case IJavaObject peer:
				return Get (peer.Handle);
			case Array items when items.GetType ().GetElementType ().IsPrimitive:
				return New ("[" + ArrayCode (items.GetType ().GetElementType ()), items.Clone ());
			case Array items:
				return New ("[Ljava/lang/Object;", items.Cast<object> ().Select (ToJava).ToArray ());
			default:
				throw new ArgumentException ("No Java form for " + value.GetType ());
			}
		}

		static string ArrayCode (Type element) => Type.GetTypeCode (element) switch {
			TypeCode.Boolean => "Z", TypeCode.Char => "C", TypeCode.Int16 => "S", TypeCode.Int32 => "I",
			TypeCode.Int64 => "J", TypeCode.Single => "F", TypeCode.Double => "D", _ => "B",
		};

		/// <summary>A call from the bindings: the handler of the object's own class, else of the declaring class.</summary>
		internal static object Invoke (string declaringClass, JavaObject target, string member, object [] args)
		{
			JavaHandler handler;
			bool classKnown;
			lock (gate) {
				if (!(target != null && handlers.TryGetValue ((target.Class, member), out handler)))
					handlers.TryGetValue ((declaringClass, member), out handler);
				classKnown = handler != null || handlers.Keys.Any (key => key.Item1 == declaringClass);
			}
			if (handler == null)
				throw classKnown
					? new Java.Lang.NoSuchMethodError (declaringClass.Replace ('/', '.') + "." + member)
					: new Java.Lang.NoClassDefFoundError (declaringClass);
			return handler (new JavaCall { Class = declaringClass, Member = member, This = target, Args = args });
		}

		static object CallManaged (JavaObject target, string member, object [] args)
		{
			int dot = member.IndexOf ('.');
			string name = member.Substring (0, dot), signature = member.Substring (dot + 1);
			string kinds = Kinds (member, out char returns);
			var searched = new List<Type> ();
			for (var type = target.Peer.GetType (); type != null; type = type.BaseType)
				searched.Add (type);
			searched.AddRange (target.Peer.GetType ().GetInterfaces ());
			foreach (var type in searched)
				foreach (var candidate in type.GetMembers (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					var register = candidate.GetCustomAttribute<RegisterAttribute> (false);
					if (register == null || register.Name != name || register.Signature != signature || string.IsNullOrEmpty (register.Connector))
						continue;
					// The connector names the static method that hands out the native method: "GetXHandler",
					// or "GetXHandler:Type.Name, Assembly" when it sits on another type (an interface's invoker).
					string [] connector = register.Connector.Split (':');
					var owner = connector.Length > 1 ? FindType (connector [1].Split (',') [0].Trim ()) : type;
					var native = (Delegate) owner.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
					var values = new object [args.Length + 2];
					values [0] = IntPtr.Zero;
					values [1] = target.Handle;
					for (int i = 0; i < args.Length; i++)
						values [i + 2] = IsReference (kinds [i]) ? ToJava (args [i])?.Handle ?? IntPtr.Zero : args [i];
					object result;
					try {
						result = native.DynamicInvoke (values);
					} catch (TargetInvocationException e) {
						ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
						throw;
					}
					return IsReference (returns) ? Get ((IntPtr) result) : result;
				}
			throw new Java.Lang.NoSuchMethodError (target.Class.Replace ('/', '.') + "." + member);
		}

		internal static bool IsReference (char kind) => kind == 'L' || kind == '[';

		/// <summary>One letter per parameter of a member's JNI signature ('L' for any object, '[' for any
		/// array), and the return letter; a field has no parameters and returns its type.</summary>
		internal static string Kinds (string member, out char returns)
		{
			int open = member.IndexOf ('(');
			if (open < 0) {
				returns = Kind (member, member.IndexOf ('.') + 1, out _);
				return "";
			}
			var kinds = new System.Text.StringBuilder ();
			int at = open + 1;
			while (member [at] != ')')
				kinds.Append (Kind (member, at, out at));
			returns = Kind (member, at + 1, out _);
			return kinds.ToString ();
		}

		static char Kind (string signature, int at, out int end)
		{
			char first = signature [at];
			while (signature [at] == '[')
				at++;
			if (signature [at] == 'L')
				at = signature.IndexOf (';', at);
			end = at + 1;
			return first;
		}

		internal static unsafe object [] Arguments (string member, JniArgumentValue* args)
		{
			string kinds = Kinds (member, out _);
			var values = new object [kinds.Length];
			for (int i = 0; i < kinds.Length; i++)
				values [i] = args [i].Read (kinds [i]);
			return values;
		}

		/// <summary>The class object for a Java class name: what JniPeerType.PeerReference and GetObjectClass hand out.</summary>
		internal static JavaObject ClassObject (string javaClass)
		{
			lock (gate) {
				if (!classes.TryGetValue (javaClass, out var found))
					classes [javaClass] = found = New ("java/lang/Class", javaClass);
				return found;
			}
		}

		internal static IntPtr MethodId (IntPtr classRef, string member)
		{
			lock (gate) {
				methodIds.Add (((string) Get (classRef).State, member));
				return (IntPtr) methodIds.Count;
			}
		}

		internal static (string, string) Method (IntPtr methodId)
		{
			lock (gate)
				return methodIds [(int) methodId - 1];
		}

		/// <summary>The Java object of a managed object that the app creates itself (an object of its own
		/// Java.Lang.Object subclass, or of a framework stand-in class).</summary>
		internal static IntPtr NewPeer (IJavaObject peer, object state = null)
		{
			var register = peer.GetType ().GetCustomAttribute<RegisterAttribute> (false);
			var created = New (register?.Name ?? peer.GetType ().FullName.Replace ('.', '/'), state);
			created.Peer = peer;
			created.Managed = register == null;
			return created.Handle;
		}

		internal static void Attach (IJavaObject peer, IntPtr handle)
		{
			var java = Get (handle);
			if (java != null)
				lock (gate)
					java.Peer ??= peer;
		}

		internal static void MarkManaged (IntPtr handle) => Get (handle).Managed = true;

		/// <summary>The managed object for a Java object, as <paramref name="type"/>: its peer when that fits, else a
		/// new wrapper of the bound class of its Java class, of <paramref name="type"/>, or of its invoker.</summary>
		internal static object Peer (IntPtr handle, Type type)
		{
			var java = Get (handle);
			if (java == null)
				return null;
			if (type == typeof (string))
				return java.State;
			if (type.IsInstanceOfType (java.Peer))
				return java.Peer;
			var wrapper = WrapperType (java.Class, type);
			try {
				return Activator.CreateInstance (wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
						new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		static Type WrapperType (string javaClass, Type wanted)
		{
			var bound = BoundType (javaClass);
			if (bound != null && wanted.IsAssignableFrom (bound))
				return bound;
			if (!wanted.IsInterface && !wanted.IsAbstract)
				return wanted;
			// An interface's Register names its invoker; otherwise the invoker is the type's name + "Invoker".
			string invoker = wanted.IsInterface ? wanted.GetCustomAttribute<RegisterAttribute> (false)?.Connector : null;
			return (string.IsNullOrEmpty (invoker) ? null : FindType (invoker))
				?? wanted.Assembly.GetType (wanted.FullName + "Invoker", true);
		}

		/// <summary>The concrete managed class bound to a Java class name, from the Register attributes of
		/// the assemblies that use this one.</summary>
		static Type BoundType (string javaClass)
		{
			lock (gate) {
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
					if (!scanned.Add (assembly) || (assembly != typeof (Jvm).Assembly
							&& !assembly.GetReferencedAssemblies ().Any (name => name.Name == typeof (Jvm).Assembly.GetName ().Name)))
						continue;
					Type [] types;
					try {
						types = assembly.GetTypes ();
					} catch (ReflectionTypeLoadException e) {
						types = e.Types.Where (type => type != null).ToArray ();
					}
					foreach (var type in types)
						if (!type.IsInterface && !type.IsAbstract && type.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute register)
							boundTypes.TryAdd (register.Name, type);
				}
				return boundTypes.TryGetValue (javaClass, out var found) ? found : null;
			}
		}

		static Type FindType (string fullName)
		{
			return AppDomain.CurrentDomain.GetAssemblies ().Select (assembly => assembly.GetType (fullName)).FirstOrDefault (type => type != null);
		}

		/// <summary>Whether a Java object is an instance of a class: known only through the bound managed types;
		/// an object of a class with no binding is taken to be one.</summary>
		internal static bool IsInstanceOf (IntPtr handle, IntPtr classRef)
		{
			string javaClass = Get (handle).Class, wanted = (string) Get (classRef).State;
			if (javaClass == wanted)
				return true;
			var bound = BoundType (javaClass);
			var wantedType = BoundType (wanted);
			return bound == null || wantedType == null || wantedType.IsAssignableFrom (bound)
				|| bound.GetInterfaces ().Any (type => type.GetCustomAttribute<RegisterAttribute> (false)?.Name == wanted);
		}
	}
}
