// Stand-in for the Android framework types of the Xamarin.Android runtime (Mono.Android), which can't be
// had here: each is its own Java object. The host (the example, a test) plays Android: it starts the
// app, creates and destroys its activities; Android starts services by class name.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Runtime;

namespace Android.Content {
	[Register ("android/content/Context", DoNotGenerateAcw=true)]
	public class Context : Java.Lang.Object {
		public Context ()
		{
		}

		public Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public string PackageName { get; internal set; }

		/// <summary>
		/// The name of the process that the context runs in.
		/// </summary>
		public string ProcessName { get; internal set; }

		/// <summary>
		/// Starts the service that the intent names: Android creates it (a managed service through its
		/// own constructor) in this context's process and hands it the intent.
		/// </summary>
		public void StartService (Intent service)
		{
			var created = (IJavaObject) Activator.CreateInstance (JNIEnv.ClassForName (service.ClassName));
			var java = (Context) JNIEnv.JavaOf (created.Handle);
			java.PackageName = PackageName;
			java.ProcessName = ProcessName;
			JNIEnv.Invoke (java, "onHandleIntent", "(Landroid/content/Intent;)V", service);
		}
	}

	[Register ("android/content/Intent", DoNotGenerateAcw=true)]
	public class Intent : Java.Lang.Object {
		internal readonly string ClassName;
		internal readonly Dictionary<string, object> Extras = new Dictionary<string, object> ();

		internal Intent (string className)
		{
			ClassName = className;
		}
	}
}

namespace Android.App {
	using Android.Content;

	[Register ("android/app/Application", DoNotGenerateAcw=true)]
	public class Application : Context {
		public Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The activity lifecycle callbacks registered with the application, told of each destroyed activity.
		/// </summary>
		internal event Action<Activity> ActivityDestroyed;

		public virtual void OnCreate ()
		{
		}

		/// <summary>
		/// The host starts the app as Android does: makes its Java object, then its managed peer through
		/// the (IntPtr, JniHandleOwnership) constructor, then calls OnCreate.
		/// </summary>
		public static T Start<T> (string packageName, string processName = null) where T : Application
		{
			var app = (T) RuntimeHelpers.GetUninitializedObject (typeof (T));
			app.PackageName = packageName;
			app.ProcessName = processName ?? packageName;
			typeof (T).GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new [] { typeof (IntPtr), typeof (JniHandleOwnership) })
				.Invoke (app, new object [] { JNIEnv.HandleOf (app), JniHandleOwnership.DoNotTransfer });
			app.OnCreate ();
			return app;
		}

		internal void OnActivityDestroyed (Activity activity)
		{
			ActivityDestroyed?.Invoke (activity);
		}
	}

	[Register ("android/app/Activity", DoNotGenerateAcw=true)]
	public class Activity : Context {
		public Application Application { get; private set; }

		/// <summary>
		/// The host creates the activity in the application.
		/// </summary>
		public void Create (Application application)
		{
			Application = application;
		}

		/// <summary>
		/// The host destroys the activity; the application tells its lifecycle callbacks.
		/// </summary>
		public void Destroy ()
		{
			Application.OnActivityDestroyed (this);
		}
	}

	[Register ("android/app/IntentService", DoNotGenerateAcw=true)]
	public abstract class IntentService : Context {
		protected IntentService ()
		{
		}

		protected IntentService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected abstract void OnHandleIntent (Intent intent);
	}
}
