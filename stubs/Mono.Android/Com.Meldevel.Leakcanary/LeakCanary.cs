// Stand-in for the Java library com.meldevel.leakcanary (its jar can't be had here): the Java classes
// that the binding calls, found by their [Register] names and signatures. This file: the entry points,
// the watcher's builder, and watching objects and activities.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Lang;
using Java.Util.Concurrent;
using Activity = Android.App.Activity;

namespace Com.Meldevel.Leakcanary {
	[Register ("com/meldevel/leakcanary/LeakCanary")]
	public static class LeakCanary {
		/// <summary>
		/// The analyzer's process is the app's package name with this suffix.
		/// </summary>
		const string AnalyzerProcessSuffix = ":leakcanary";

		static readonly ConcurrentDictionary<string, bool> leakListEnabled = new ConcurrentDictionary<string, bool> ();
		static object directoryProvider;

		[Register ("install", "(Landroid/app/Application;)Lcom/meldevel/leakcanary/RefWatcher;", "")]
		public static RefWatcher Install (Application application)
		{
			return RefWatcher (application).ListenerServiceClass (Class.FromType (typeof (DisplayLeakService))).BuildAndInstall ();
		}

		[Register ("refWatcher", "(Landroid/content/Context;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public static AndroidRefWatcherBuilder RefWatcher (Context context)
		{
			return new AndroidRefWatcherBuilder (context);
		}

		[Register ("isInAnalyzerProcess", "(Landroid/content/Context;)Z", "")]
		public static bool IsInAnalyzerProcess (Context context)
		{
			return context.ProcessName == context.PackageName + AnalyzerProcessSuffix;
		}

		[Register ("enableDisplayLeakActivity", "(Landroid/content/Context;)V", "")]
		public static void EnableDisplayLeakActivity (Context context)
		{
			leakListEnabled [context.PackageName] = true;
		}

		internal static bool IsLeakListEnabled (Context context)
		{
			return leakListEnabled.ContainsKey (context.PackageName);
		}

		[Register ("setDisplayLeakActivityDirectoryProvider", "(Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V", "")]
		public static void SetDisplayLeakActivityDirectoryProvider (object provider)
		{
			directoryProvider = provider;
		}

		/// <summary>
		/// The directory that the leak list and the default heap dumper use: the one set, else the default.
		/// </summary>
		internal static object DirectoryProvider (Context context, int maxStoredHeapDumps)
		{
			return directoryProvider ?? new DefaultLeakDirectoryProvider (context, maxStoredHeapDumps);
		}

		[Register ("leakInfo", "(Landroid/content/Context;Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Z)Ljava/lang/String;", "")]
		public static string LeakInfo (Context context, HeapDump heapDump, AnalysisResult result, bool detailed)
		{
			var info = "In " + context.PackageName + ": " + (result.Failure != null ? "analysis failed: " + result.Failure.Message
					: result.LeakFound ? result.ClassName + " has leaked" : "no leak found")
				+ "\n* reference name: \"" + heapDump.ReferenceName + "\", key: " + heapDump.ReferenceKey
				+ "\n* durations: watch " + heapDump.WatchDurationMs + " ms, gc " + heapDump.GcDurationMs + " ms, heap dump "
				+ heapDump.HeapDumpDurationMs + " ms, analysis " + result.AnalysisDurationMs + " ms";
			return detailed ? info + "\n* heap dump: " + heapDump.File.Path : info;
		}
	}

	[Register ("com/meldevel/leakcanary/AndroidRefWatcherBuilder")]
	public sealed class AndroidRefWatcherBuilder {
		readonly Context context;
		Class listenerServiceClass;
		long watchDelayMillis = 5000;
		int maxStoredHeapDumps = 7;

		internal AndroidRefWatcherBuilder (Context context)
		{
			this.context = context;
		}

		[Register ("listenerServiceClass", "(Ljava/lang/Class;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public AndroidRefWatcherBuilder ListenerServiceClass (Class listenerServiceClass)
		{
			this.listenerServiceClass = listenerServiceClass;
			return this;
		}

		[Register ("watchDelay", "(JLjava/util/concurrent/TimeUnit;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public AndroidRefWatcherBuilder WatchDelay (long delay, TimeUnit unit)
		{
			watchDelayMillis = unit.ToMillis (delay);
			return this;
		}

		[Register ("maxStoredHeapDumps", "(I)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public AndroidRefWatcherBuilder MaxStoredHeapDumps (int maxStoredHeapDumps)
		{
			this.maxStoredHeapDumps = maxStoredHeapDumps;
			return this;
		}

		[Register ("buildAndInstall", "()Lcom/meldevel/leakcanary/RefWatcher;", "")]
		public RefWatcher BuildAndInstall ()
		{
			var refWatcher = new RefWatcher (new AndroidWatchExecutor (watchDelayMillis), new AndroidDebuggerControl (),
				new AndroidHeapDumper (context, LeakCanary.DirectoryProvider (context, maxStoredHeapDumps)),
				new ServiceHeapDumpListener (context, listenerServiceClass));
			ActivityRefWatcher.Install ((Application) context, refWatcher);
			return refWatcher;
		}
	}

	[Register ("com/meldevel/leakcanary/RefWatcher")]
	public sealed class RefWatcher {
		readonly AndroidWatchExecutor watchExecutor;
		readonly AndroidDebuggerControl debuggerControl;
		readonly AndroidHeapDumper heapDumper;
		readonly ServiceHeapDumpListener heapDumpListener;

		internal RefWatcher (AndroidWatchExecutor watchExecutor, AndroidDebuggerControl debuggerControl, AndroidHeapDumper heapDumper, ServiceHeapDumpListener heapDumpListener)
		{
			this.watchExecutor = watchExecutor;
			this.debuggerControl = debuggerControl;
			this.heapDumper = heapDumper;
			this.heapDumpListener = heapDumpListener;
		}

		/// <summary>
		/// Watches the object weakly under a new key; after the executor's delay, an object still
		/// reachable after a GC is dumped and handed to the listener.
		/// </summary>
		internal void Watch (object watched, string referenceName)
		{
			var reference = new KeyedWeakReference (watched, referenceName);
			var watch = Stopwatch.StartNew ();
			watchExecutor.Execute (new Check (() => EnsureGone (reference, watch.ElapsedMilliseconds)));
		}

		RetryableResult EnsureGone (KeyedWeakReference reference, long watchDurationMs)
		{
			if (debuggerControl.IsDebuggerAttached ())
				return RetryableResult.Retry;
			var gc = Stopwatch.StartNew ();
			GC.Collect ();
			GC.WaitForPendingFinalizers ();
			GC.Collect ();
			var gcDurationMs = gc.ElapsedMilliseconds;
			if (reference.Collect ())
				return RetryableResult.Done;
			var dump = Stopwatch.StartNew ();
			var heapDumpFile = heapDumper.DumpHeap ();
			if (heapDumpFile == null)
				return RetryableResult.Retry;
			heapDumpListener.Analyze (new HeapDump (heapDumpFile, reference.Key, reference.Name, watchDurationMs, gcDurationMs, dump.ElapsedMilliseconds));
			return RetryableResult.Done;
		}

		sealed class Check : IRetryable {
			readonly Func<RetryableResult> run;

			internal Check (Func<RetryableResult> run)
			{
				this.run = run;
			}

			public RetryableResult Run ()
			{
				return run ();
			}
		}
	}

	/// <summary>
	/// A watched object and its key; all of them make up what a heap dump sees.
	/// </summary>
	sealed class KeyedWeakReference : WeakReference {
		static readonly ConcurrentDictionary<string, KeyedWeakReference> watched = new ConcurrentDictionary<string, KeyedWeakReference> ();
		internal readonly string Key = Guid.NewGuid ().ToString ();
		internal readonly string Name;
		readonly string className;

		internal KeyedWeakReference (object referent, string name) : base (referent)
		{
			Name = name;
			className = Class.FromType (referent.GetType ()).Name;
			watched [Key] = this;
		}

		/// <summary>
		/// Whether the object is gone; then it is no longer watched.
		/// </summary>
		internal bool Collect ()
		{
			return !IsAlive && watched.TryRemove (Key, out _);
		}

		/// <summary>
		/// A line for each watched object still alive: its key and class.
		/// </summary>
		internal static IEnumerable<string> Alive ()
		{
			return watched.Values.Where (r => r.IsAlive).Select (r => r.Key + "\t" + r.className);
		}
	}

	[Register ("com/meldevel/leakcanary/ActivityRefWatcher")]
	public sealed class ActivityRefWatcher {
		readonly Application application;
		readonly RefWatcher refWatcher;

		[Register ("<init>", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", "")]
		public ActivityRefWatcher (Application application, RefWatcher refWatcher)
		{
			this.application = application;
			this.refWatcher = refWatcher;
		}

		[Register ("install", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", "")]
		public static void Install (Application application, RefWatcher refWatcher)
		{
			new ActivityRefWatcher (application, refWatcher).WatchActivities ();
		}

		[Register ("installOnIcsPlus", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", "")]
		public static void InstallOnIcsPlus (Application application, RefWatcher refWatcher)
		{
			Install (application, refWatcher);
		}

		[Register ("watchActivities", "()V", "")]
		public void WatchActivities ()
		{
			StopWatchingActivities ();
			application.ActivityDestroyed += OnActivityDestroyed;
		}

		[Register ("stopWatchingActivities", "()V", "")]
		public void StopWatchingActivities ()
		{
			application.ActivityDestroyed -= OnActivityDestroyed;
		}

		void OnActivityDestroyed (Activity activity)
		{
			refWatcher.Watch (activity, "");
		}
	}

	[Register ("com/meldevel/leakcanary/Retryable")]
	public interface IRetryable {
		[Register ("run", "()Lcom/meldevel/leakcanary/Retryable$Result;", "")]
		RetryableResult Run ();
	}

	[Register ("com/meldevel/leakcanary/Retryable$Result")]
	public sealed class RetryableResult {
		[Register ("DONE", "Lcom/meldevel/leakcanary/Retryable$Result;", "")]
		public static readonly RetryableResult Done = new RetryableResult ();

		[Register ("RETRY", "Lcom/meldevel/leakcanary/Retryable$Result;", "")]
		public static readonly RetryableResult Retry = new RetryableResult ();

		RetryableResult ()
		{
		}
	}

	[Register ("com/meldevel/leakcanary/AndroidWatchExecutor")]
	public sealed class AndroidWatchExecutor {
		readonly long delayMillis;

		[Register ("<init>", "(J)V", "")]
		public AndroidWatchExecutor (long delayMillis)
		{
			this.delayMillis = delayMillis;
		}

		/// <summary>
		/// Runs the retryable after the delay, off the caller's thread, and again after a growing delay
		/// while it asks to retry.
		/// </summary>
		[Register ("execute", "(Lcom/meldevel/leakcanary/Retryable;)V", "")]
		public void Execute (object retryable)
		{
			Execute (retryable, delayMillis);
		}

		void Execute (object retryable, long delay)
		{
			Task.Delay (TimeSpan.FromMilliseconds (delay)).ContinueWith (_ => {
				if (JNIEnv.Invoke (retryable, "run", "()Lcom/meldevel/leakcanary/Retryable$Result;") == RetryableResult.Retry)
					Execute (retryable, delay * 2);
			});
		}
	}

	[Register ("com/meldevel/leakcanary/AndroidDebuggerControl")]
	public sealed class AndroidDebuggerControl {
		[Register ("<init>", "()V", "")]
		public AndroidDebuggerControl ()
		{
		}

		[Register ("isDebuggerAttached", "()Z", "")]
		public bool IsDebuggerAttached ()
		{
			return Debugger.IsAttached;
		}
	}
}
