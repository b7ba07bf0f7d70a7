// Stand-in for the Java framework types of the Xamarin.Android runtime (Mono.Android), which can't be
// had here: each is its own Java object, with only the members that are called.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IJavaObject {
		IntPtr handle;
		readonly bool own;

		/// <summary>
		/// A framework object, a Java class of the stand-in, or a managed class deriving from Object:
		/// its own Java object, which gets a handle when it first crosses JNI.
		/// </summary>
		public Object ()
		{
			own = true;
		}

		/// <summary>
		/// A wrapper of the Java object behind the handle, or of the one that SetHandle gives it next.
		/// </summary>
		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle {
			get { return handle == IntPtr.Zero && own ? handle = JNIEnv.HandleOf (this) : handle; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return JNIEnv.FindClass ("java/lang/Object"); }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Object); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			JNIEnv.SetPeer (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing)
		{
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			var java = JNIEnv.JavaOf (handle);
			return JNIEnv.PeerOf (java) as T ?? (T) Activator.CreateInstance (JNIEnv.WrapperType (java, typeof (T)),
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}
	}

	[Register ("java/lang/Class", DoNotGenerateAcw=true)]
	public sealed class Class : Object {
		static readonly ConcurrentDictionary<System.Type, Class> classes = new ConcurrentDictionary<System.Type, Class> ();
		internal readonly System.Type Type;

		Class (System.Type type)
		{
			Type = type;
		}

		/// <summary>
		/// A bound type's Java class; a managed class stands for its own, as its generated Java class does
		/// on a device.
		/// </summary>
		public static Class FromType (System.Type type)
		{
			return classes.GetOrAdd (JNIEnv.JavaType (type) ?? type, t => new Class (t));
		}

		public string Name {
			get { return (JNIEnv.JavaName (Type) ?? Type.FullName).Replace ('/', '.'); }
		}
	}
}

namespace Java.IO {
	[Register ("java/io/File", DoNotGenerateAcw=true)]
	public class File : Java.Lang.Object {
		public File (string path)
		{
			Path = path;
		}

		public string Path { get; }
	}

	[Register ("java/io/FilenameFilter", "", "")]
	public interface IFilenameFilter : IJavaObject {
		bool Accept (File dir, string name);
	}
}

namespace Java.Util.Concurrent {
	[Register ("java/util/concurrent/TimeUnit", DoNotGenerateAcw=true)]
	public sealed class TimeUnit : Java.Lang.Object {
		public static readonly TimeUnit Milliseconds = new TimeUnit (1);
		readonly long millis;

		TimeUnit (long millis)
		{
			this.millis = millis;
		}

		public long ToMillis (long duration)
		{
			return duration * millis;
		}
	}
}
