// Stand-in for the Xamarin.Android runtime's JNIEnv (Mono.Android), which can't be had here. Behind it
// runs a small in-process Java VM:
// - every Java object that crosses JNI gets a handle (IntPtr.Zero is null); handles stay valid while
//   the VM runs, so local and global references need no managing;
// - the Java classes are this assembly's classes that carry a [Register] name (never the binding's
//   wrappers); methods, constructors and fields are found by their [Register] name and JNI signature,
//   superclasses and interfaces included;
// - a call on a Java object whose managed peer overrides the method, or implements it from a bound
//   interface, goes to managed code through the connector that the method's [Register] names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace Android.Runtime {
	public static unsafe class JNIEnv {
		const BindingFlags Declared = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		static readonly IntPtr jnienv = (IntPtr) 1;

		static readonly object gate = new object ();
		static readonly List<object> objects = new List<object> { null };
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, IJavaObject> peers = new Dictionary<IntPtr, IJavaObject> ();
		static readonly List<MemberInfo> members = new List<MemberInfo> { null };
		static readonly Dictionary<string, Type> classes = typeof (JNIEnv).Assembly.GetTypes ()
			.Where (t => JavaName (t) != null).ToDictionary (JavaName);

		/// <summary>
		/// The runtime starts: it registers each assembly's package mappings, and those of each
		/// assembly loaded later, as the runtime on a device does at start.
		/// </summary>
		static JNIEnv ()
		{
			AppDomain.CurrentDomain.AssemblyLoad += (sender, e) => RegisterPackages (e.LoadedAssembly);
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ())
				RegisterPackages (assembly);
		}

		static void RegisterPackages (Assembly assembly)
		{
			assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages")?.Invoke (null, null);
		}

		internal static IntPtr HandleOf (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			lock (gate) {
				if (!handles.TryGetValue (value, out var handle)) {
					handles.Add (value, handle = (IntPtr) objects.Count);
					objects.Add (value);
				}
				return handle;
			}
		}

		internal static object JavaOf (IntPtr handle)
		{
			lock (gate)
				return objects [(int) handle];
		}

		internal static void SetPeer (IntPtr handle, IJavaObject peer)
		{
			lock (gate)
				peers [handle] = peer;
		}

		/// <summary>
		/// The managed object that stands for a Java object: its peer, or the object itself when it is
		/// its own Java object.
		/// </summary>
		internal static IJavaObject PeerOf (object java)
		{
			lock (gate)
				return java != null && handles.TryGetValue (java, out var handle) && peers.TryGetValue (handle, out var peer) ? peer : java as IJavaObject;
		}

		internal static string JavaName (Type type)
		{
			return type.GetCustomAttribute<RegisterAttribute> (false)?.Name;
		}

		/// <summary>
		/// The Java class that a type's own [Register] names, or null.
		/// </summary>
		internal static Type JavaType (Type type)
		{
			return JavaName (type) is string name && classes.TryGetValue (name, out var java) ? java : null;
		}

		static IEnumerable<Type> Supertypes (Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				yield return t;
			foreach (var i in type.GetInterfaces ())
				yield return i;
		}

		/// <summary>
		/// A Java class by its name with dots: one of the Java classes, else a managed class, which
		/// stands for its generated Java class.
		/// </summary>
		internal static Type ClassForName (string name)
		{
			return classes.TryGetValue (name.Replace ('.', '/'), out var java) ? java
				: AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (name)).First (t => t != null);
		}

		/// <summary>
		/// The managed type that wraps a Java object: what the registered package mappings give for its
		/// Java class or a superclass, else the type wanted; an interface or abstract class by its Invoker.
		/// </summary>
		internal static Type WrapperType (object java, Type wanted)
		{
			var type = Supertypes (java.GetType ()).Select (t => TypeManager.Lookup (JavaName (t)))
				.FirstOrDefault (t => t != null && wanted.IsAssignableFrom (t)) ?? wanted;
			if (type.IsInterface)
				return type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ().Connector, true);
			return type.IsAbstract ? type.Assembly.GetType (type.FullName + "Invoker", true) : type;
		}

		public static IntPtr FindClass (string classname)
		{
			if (!classes.TryGetValue (classname, out var type))
				throw new TypeLoadException ("NoClassDefFoundError: " + classname);
			return Java.Lang.Class.FromType (type).Handle;
		}

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (className);
			return cachedJniClassHandle;
		}

		static Type ClassType (IntPtr jclass)
		{
			return ((Java.Lang.Class) JavaOf (jclass)).Type;
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return Java.Lang.Class.FromType (JavaOf (jobject).GetType ()).Handle;
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return Java.Lang.Class.FromType (JavaOf (jobject).GetType ()).Name;
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			return Supertypes (JavaOf (obj).GetType ()).Select (JavaName).Contains (JavaName (ClassType (clazz)));
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			return MemberId (kls, name, signature, false);
		}

		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string sig)
		{
			return MemberId (jclass, name, sig, true);
		}

		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string sig)
		{
			return MemberId (jclass, name, sig, true);
		}

		static IntPtr MemberId (IntPtr jclass, string name, string signature, bool isStatic)
		{
			var member = FindMember (ClassType (jclass), name, signature, isStatic);
			lock (gate) {
				var id = members.IndexOf (member);
				if (id < 0) {
					id = members.Count;
					members.Add (member);
				}
				return (IntPtr) id;
			}
		}

		static MemberInfo Member (IntPtr id)
		{
			lock (gate)
				return members [(int) id];
		}

		/// <summary>
		/// A method, constructor ("&lt;init&gt;") or field by its exact name and signature; none throws, as
		/// NoSuchMethodError would.
		/// </summary>
		static MemberInfo FindMember (Type type, string name, string signature, bool isStatic)
		{
			return Supertypes (type).SelectMany (t => t.GetMembers (Declared))
				.FirstOrDefault (m => m.GetCustomAttribute<RegisterAttribute> () is RegisterAttribute r && r.Name == name && r.Signature == signature
					&& (m is MethodBase method ? method.IsStatic : ((FieldInfo) m).IsStatic) == isStatic)
				?? throw new MissingMethodException ("NoSuchMethodError: " + JavaName (type) + "." + name + signature);
		}

		/// <summary>
		/// The kind of each parameter, then of the return value: Z, I, J, V, or L for an object or array.
		/// </summary>
		static string Kinds (string signature)
		{
			var kinds = new StringBuilder ();
			for (int i = 1; i < signature.Length; i++) {
				if (signature [i] == ')')
					continue;
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				kinds.Append (i > start ? 'L' : signature [i]);
			}
			return kinds.ToString ();
		}

		static object[] Arguments (string signature, JValue* args)
		{
			var kinds = Kinds (signature);
			var values = new object [kinds.Length - 1];
			for (int i = 0; i < values.Length; i++)
				values [i] = kinds [i] switch { 'Z' => args [i].z, 'I' => args [i].i, 'J' => args [i].j, _ => JavaOf (args [i].l) };
			return values;
		}

		static object Run (MethodBase method, object target, object[] args)
		{
			return method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>
		/// A call that Java code makes on an object that may have a managed peer.
		/// </summary>
		internal static object Invoke (object target, string name, string signature, params object[] args)
		{
			return Invoke (target, name, signature, args, null);
		}

		static object Invoke (object target, string name, string signature, object[] args, MethodBase method)
		{
			var connector = Connector (PeerOf (target), name, signature);
			if (connector != null)
				return CallManaged (connector, target, signature, args);
			return Run (method ?? (MethodBase) FindMember (target.GetType (), name, signature, false), target, args);
		}

		static object Call (IntPtr jobject, IntPtr jmethod, JValue* parms, bool nonvirtual)
		{
			var method = (MethodBase) Member (jmethod);
			var register = method.GetCustomAttribute<RegisterAttribute> ();
			var target = JavaOf (jobject);
			var args = Arguments (register.Signature, parms);
			return nonvirtual ? Run (method, target, args) : Invoke (target, register.Name, register.Signature, args, method);
		}

		/// <summary>
		/// The connector of a method that a managed peer overrides, or implements from a bound
		/// interface: the delegate that GetXxxHandler makes, on the type that declares the method or on
		/// the type named after the ':'.
		/// </summary>
		static Delegate Connector (IJavaObject peer, string name, string signature)
		{
			if (peer == null)
				return null;
			var type = peer.GetType ();
			var methods = type.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Select (m => (declared: m.GetBaseDefinition (), implementation: m))
				.Concat (type.GetInterfaces ().SelectMany (i => {
					var map = type.GetInterfaceMap (i);
					return map.InterfaceMethods.Zip (map.TargetMethods);
				}));
			foreach (var (declared, implementation) in methods) {
				var register = declared.GetCustomAttribute<RegisterAttribute> ();
				if (register?.Name != name || register.Signature != signature || string.IsNullOrEmpty (register.Connector)
						|| implementation.DeclaringType.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw == true)
					continue;
				var parts = register.Connector.Split (':', 2);
				var handlers = parts.Length == 2 ? Type.GetType (parts [1], true) : declared.DeclaringType;
				return (Delegate) handlers.GetMethod (parts [0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke (null, null);
			}
			return null;
		}

		static object CallManaged (Delegate connector, object target, string signature, object[] args)
		{
			var kinds = Kinds (signature);
			var values = new object [args.Length + 2];
			values [0] = jnienv;
			values [1] = HandleOf (target);
			for (int i = 0; i < args.Length; i++)
				values [i + 2] = kinds [i] == 'L' ? HandleOf (args [i]) : args [i];
			var result = Run (connector.Method, connector.Target, values);
			return kinds [^1] == 'L' ? JavaOf ((IntPtr) result) : result;
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
			Call (jobject, jmethod, null, false);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			Call (jobject, jmethod, parms, false);
		}

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			Call (jobject, jmethod, parms, true);
		}

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (bool) Call (jobject, jmethod, null, false);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod)
		{
			return HandleOf (Call (jobject, jmethod, null, false));
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return HandleOf (Call (jobject, jmethod, parms, false));
		}

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			Call (IntPtr.Zero, jmethod, parms, true);
		}

		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (bool) Call (IntPtr.Zero, jmethod, parms, true);
		}

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return HandleOf (Call (IntPtr.Zero, jmethod, parms, true));
		}

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID)
		{
			return HandleOf (((FieldInfo) Member (jfieldID)).GetValue (null));
		}

		/// <summary>
		/// Makes the Java object for a managed subclass: of the nearest base type's Java class. SetHandle
		/// then ties it to the managed instance, its peer, and FinishCreateInstance runs the constructor.
		/// </summary>
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			return HandleOf (RuntimeHelpers.GetUninitializedObject (Supertypes (type).Select (JavaType).First (t => t != null)));
		}

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				return StartCreateInstance (type, jniCtorSignature, p);
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			return HandleOf (RuntimeHelpers.GetUninitializedObject (ClassType (jclass)));
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				return StartCreateInstance (jclass, constructorId, p);
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
			var constructor = (MethodBase) FindMember (JavaOf (instance).GetType (), "<init>", jniCtorSignature, false);
			Run (constructor, JavaOf (instance), Arguments (jniCtorSignature, constructorParameters));
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jniCtorSignature, p);
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			var constructor = (MethodBase) Member (constructorId);
			Run (constructor, JavaOf (instance), Arguments (constructor.GetCustomAttribute<RegisterAttribute> ().Signature, constructorParameters));
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jclass, constructorId, p);
		}

		public static IntPtr NewString (string text)
		{
			return HandleOf (text);
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			return (string) JavaOf (value);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			return jobject;
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
		}
	}
}
