// Stand-in for the Xamarin.Android runtime's binding types (Mono.Android), which can't be had here:
// only the members that the binding, its tests and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Android.Runtime {
	/// <summary>
	/// Names the Java class, method, constructor or field that a managed member stands for; a method's
	/// connector names the GetXxxHandler method that makes its Java-to-managed delegate.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer,
		TransferLocalRef,
	}

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] internal bool z;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal IntPtr l;

		public JValue (bool value) : this () { z = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	public static class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}

	/// <summary>
	/// The package mappings that each assembly's Java.Interop.__TypeRegistrations registers.
	/// </summary>
	public static class TypeManager {
		static readonly List<(string package, Converter<string, Type> lookup)> packages = new List<(string, Converter<string, Type>)> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages)
				TypeManager.packages.AddRange (packages.Zip (lookups));
		}

		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			return mappings.FirstOrDefault (m => m.StartsWith (javaType + ":", StringComparison.Ordinal))?.Substring (javaType.Length + 1);
		}

		internal static Type Lookup (string javaType)
		{
			lock (packages)
				return javaType == null ? null : packages.Where (p => javaType.StartsWith (p.package + "/", StringComparison.Ordinal))
					.Select (p => p.lookup (javaType)).FirstOrDefault (t => t != null);
		}
	}

	/// <summary>
	/// A managed list crossing to Java as a copy, and a Java list coming back.
	/// </summary>
	public static class JavaList<T> {
		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			return JNIEnv.HandleOf (items == null ? null : new List<T> (items));
		}

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return ((IEnumerable) JNIEnv.JavaOf (handle))?.Cast<T> ().ToList ();
		}
	}
}
