/*
 * xUnit tests for the LeakCanary Xamarin binding. Most tests start a fresh Application, build a
 * watcher whose listener service is Reporter, then create and destroy activities. Each test holds
 * on to some activities and checks what arrives in Reporter's static queue. FolderProvider hands
 * out heap dump files from a temporary folder and counts the requests. Listener captures direct
 * analysis results, and Retryable records the threads that run it. Every test depends on shared
 * static state, so the constructor drains leftover reports first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using Activity = Android.App.Activity;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Java.Lang;
using Java.Util.Concurrent;
using Square.LeakCanary;
using Xunit;
using LeakList = Com.Meldevel.Leakcanary.DisplayLeakActivity;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace LeakCanaryTests {
	public class JobTests {
		static int apps;

		/// <summary>
		/// xUnit builds a new instance for each test, so this loop empties reports left by an
		/// earlier test before assertions count them.
		/// </summary>
		public JobTests ()
		{
			while (Reporter.Reports.TryTake (out _)) {
			}
		}

		[Fact]
		public void InstallReportsADestroyedActivityStillReachable ()
		{
			var app = StartApp ();
			var provider = new FolderProvider ();
			LeakCanaryXamarin.SetDisplayLeakActivityDirectoryProvider (provider);
			Assert.False (LeakCanaryXamarin.IsInAnalyzerProcess (app));
			Assert.NotNull (LeakCanaryXamarin.Install (app));
			var kept = Destroy (app, new LeakyActivity ());
			// The loop polls every 50 ms, for up to 30 seconds, until a .result file appears in
			// the provider's folder.
			var watch = Stopwatch.StartNew ();
			while (!provider.Results ().Any () && watch.Elapsed < TimeSpan.FromSeconds (30))
				Thread.Sleep (50);
			Assert.Contains (typeof (LeakyActivity).FullName + " has leaked", Assert.Single (provider.Results ()));
			// Keeps the destroyed activity reachable until the end, so it really counts as leaked
			// and is not collected before the report arrives.
			GC.KeepAlive (kept);
		}

		[Fact]
		public void ActivityThatWasCollectedIsNoLeak ()
		{
			var app = StartApp ();
			var provider = new FolderProvider ();
			Build (app, provider);
			// The collectable activity is referenced only inside a non-inlined frame and can be
			// collected after it returns. The test expects exactly one report and one dump, both
			// for the leaky activity kept below.
			DestroyCollectable (app);
			var kept = Destroy (app, new LeakyActivity ());
			Assert.Contains (typeof (LeakyActivity).FullName + " has leaked", Next (Reporter.Reports).leakInfo);
			Thread.Sleep (300);
			Assert.Empty (Reporter.Reports);
			Assert.Equal (1, provider.Dumps);
			GC.KeepAlive (kept);
		}

		[Fact]
		public void ConfiguredWatcherUsesItsListenerDelayAndDumpLimit ()
		{
			var app = StartApp ();
			LeakCanaryXamarin.SetDisplayLeakActivityDirectoryProvider (null);
			LeakCanaryXamarin.EnableDisplayLeakActivity (app);
			LeakList.Open (app).DeleteAll ();
			// With a 300 ms watch delay, each report must arrive at least 300 ms after the
			// destroy. With one stored heap dump, two leaks leave a single entry in the leak list.
			LeakCanaryXamarin.RefWatcher (app).ListenerServiceClass (Class.FromType (typeof (Reporter)))
				.WatchDelay (300, TimeUnit.Milliseconds).MaxStoredHeapDumps (1).BuildAndInstall ();
			var kept = new List<Activity> ();
			for (int i = 0; i < 2; i++) {
				var watch = Stopwatch.StartNew ();
				kept.Add (Destroy (app, new LeakyActivity ()));
				Next (Reporter.Reports);
				Assert.InRange (watch.ElapsedMilliseconds, 300, 10000);
			}
			Assert.Single (LeakList.Open (app).Leaks);
		}

		[Fact]
		public void ResultsReachTheListenerServicesWithTheirLeakInfo ()
		{
			var app = StartApp ();
			// The dump content holds the reference key "key", which Analyze watches for, so this
			// result reports com.example.Leaky as leaked.
			var (heapDump, result) = Analyze (app, "key\tcom.example.Leaky");
			AbstractAnalysisResultService.SendResultToListener (app, Class.FromType (typeof (Reporter)).Name, heapDump, result);
			var report = Next (Reporter.Reports);
			Assert.Same (heapDump, report.heapDump);
			Assert.Same (result, report.result);
			Assert.Equal (LeakCanaryXamarin.LeakInfo (app, heapDump, result, true), report.leakInfo);
			Assert.Contains ("In " + app.PackageName + ": com.example.Leaky has leaked", report.leakInfo);
			Assert.Contains ("reference name: \"name\", key: key", report.leakInfo);
			Assert.Contains ("watch 1 ms, gc 2 ms, heap dump 3 ms", report.leakInfo);
			// With false as the last argument, the leak info omits the "heap dump: " part.
			Assert.DoesNotContain ("heap dump: ", LeakCanaryXamarin.LeakInfo (app, heapDump, result, false));
		}

		[Fact]
		public void LeakDirectoryProviderServesTheDumpsAndTheLeakList ()
		{
			var app = StartApp ();
			var provider = new FolderProvider ();
			Build (app, provider);
			// Opening the leak list fails until EnableDisplayLeakActivity has been called for the
			// app.
			Assert.Throws<InvalidOperationException> (() => LeakList.Open (app));
			var kept = Destroy (app, new LeakyActivity ());
			Next (Reporter.Reports);
			Assert.Equal (1, provider.Dumps);
			LeakCanaryXamarin.EnableDisplayLeakActivity (app);
			var leakList = LeakList.Open (app);
			Assert.Contains (typeof (LeakyActivity).FullName + " has leaked", Assert.Single (leakList.Leaks));
			leakList.DeleteAll ();
			Assert.Empty (leakList.Leaks);
			GC.KeepAlive (kept);
		}

		[Fact]
		public void ActivityRefWatcherWatchesAnAppsActivitiesUntilStopped ()
		{
			var watcher = Build (StartApp (), new FolderProvider ());
			// Three apps are watched in three ways: by hand, by Install and by the obsolete
			// InstallOnIcsPlus, whose warning 618 is suppressed.
			Application byHand = StartApp (), installed = StartApp (), icsPlus = StartApp ();
			var activityRefWatcher = new ActivityRefWatcher (byHand, watcher);
			activityRefWatcher.WatchActivities ();
			ActivityRefWatcher.Install (installed, watcher);
#pragma warning disable 618
			ActivityRefWatcher.InstallOnIcsPlus (icsPlus, watcher);
#pragma warning restore 618
			var kept = new [] { byHand, installed, icsPlus }.Select (app => Destroy (app, new LeakyActivity ())).ToList ();
			// Takes the text between "key: " and the next newline. Three distinct keys show three
			// separate watches.
			var keys = Enumerable.Range (0, 3).Select (_ => Next (Reporter.Reports).leakInfo.Split ("key: ") [1].Split ('\n') [0]);
			Assert.Equal (3, keys.Distinct ().Count ());
			// Once watching stops, another leak in byHand must produce no report within 300 ms.
			activityRefWatcher.StopWatchingActivities ();
			kept.Add (Destroy (byHand, new LeakyActivity ()));
			Thread.Sleep (300);
			Assert.Empty (Reporter.Reports);
		}

		[Fact]
		public void ExecutorRunsAfterTheDelayAndAgainWhileRetry ()
		{
			var retryable = new Retryable ();
			var watch = Stopwatch.StartNew ();
			// Run returns Retry twice and then Done. The delays 50, 100 and 200 ms add up to at
			// least 350 ms before Finished is set.
			new AndroidWatchExecutor (50).Execute (retryable);
			Assert.Empty (retryable.Runs);
			Assert.True (retryable.Finished.Wait (TimeSpan.FromSeconds (10)));
			Assert.InRange (watch.ElapsedMilliseconds, 50 + 100 + 200, 10000);
			// The pause confirms that nothing runs after Done, and that no run happened on the
			// test thread.
			Thread.Sleep (600);
			Assert.Equal (3, retryable.Runs.Count);
			Assert.DoesNotContain (Environment.CurrentManagedThreadId, retryable.Runs);
		}

		[Fact]
		public void HeapDumperWritesToTheProvidersFileAndTheListenerAnalysesIt ()
		{
			var app = StartApp ();
			// NoFileFor = 1 makes the first file request return null, so DumpHeap returns null.
			Assert.Null (new AndroidHeapDumper (app, new FolderProvider { NoFileFor = 1 }).DumpHeap ());
			var dump = new AndroidHeapDumper (app, new FolderProvider ()).DumpHeap ();
			Assert.True (File.Exists (dump.Path));
			Assert.Contains ("com.example.Leaky has leaked", LeakInfo (app, "key\tcom.example.Leaky"));
			// Content with key "other" gives no match, and a null dump leaves no file, so the
			// analysis fails.
			Assert.Contains ("no leak found", LeakInfo (app, "other\tcom.example.Leaky"));
			Assert.Contains ("analysis failed", LeakInfo (app, null));
			Assert.Equal (Debugger.IsAttached, new AndroidDebuggerControl ().IsDebuggerAttached);
		}

		[Fact]
		public void WatcherTriesAgainWhileTheProviderGivesNoFile ()
		{
			var app = StartApp ();
			var provider = new FolderProvider { NoFileFor = 2 };
			Build (app, provider);
			var kept = Destroy (app, new LeakyActivity ());
			Assert.Contains (typeof (LeakyActivity).FullName + " has leaked", Next (Reporter.Reports).leakInfo);
			// NoFileFor = 2: requests 1 and 2 get null and request 3 gets a file, so Dumps ends at
			// 3.
			Assert.Equal (3, provider.Dumps);
			GC.KeepAlive (kept);
		}

		[Fact]
		public void IsInAnalyzerProcessOnlyInTheAnalyzersProcess ()
		{
			// Only a process name ending in ":leakcanary" counts as the analyzer process.
			Assert.True (LeakCanaryXamarin.IsInAnalyzerProcess (Application.Start<Application> ("com.example.p", "com.example.p:leakcanary")));
			Assert.False (LeakCanaryXamarin.IsInAnalyzerProcess (Application.Start<Application> ("com.example.p")));
		}

		static Application StartApp ()
		{
			// Gives each call a distinct package name, for example com.example.app1 and then
			// com.example.app2.
			return Application.Start<Application> ("com.example.app" + Interlocked.Increment (ref apps));
		}

		static RefWatcher Build (Application app, ILeakDirectoryProvider provider)
		{
			LeakCanaryXamarin.SetDisplayLeakActivityDirectoryProvider (provider);
			// A 10 ms watch delay keeps the reports quick in tests.
			return LeakCanaryXamarin.RefWatcher (app).ListenerServiceClass (Class.FromType (typeof (Reporter)))
				.WatchDelay (10, TimeUnit.Milliseconds).BuildAndInstall ();
		}

		/// <summary>
		/// Returns the activity so the caller can keep it reachable.
		/// </summary>
		static Activity Destroy (Application app, Activity activity)
		{
			activity.Create (app);
			activity.Destroy ();
			return activity;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void DestroyCollectable (Application app)
		{
			Destroy (app, new Activity ());
		}

		static T Next<T> (BlockingCollection<T> items)
		{
			// Waits up to 30 seconds and fails with "nothing was reported" on a timeout.
			Assert.True (items.TryTake (out var item, TimeSpan.FromSeconds (30)), "nothing was reported");
			return item;
		}

		/// <summary>
		/// Analyses a dump of the given content (none: no dump file) for the reference key "key".
		/// </summary>
		static (HeapDump heapDump, AnalysisResult result) Analyze (Application app, string dump)
		{
			// GetTempFileName creates the file. For a null dump it is deleted so that the path
			// does not exist.
			var path = Path.GetTempFileName ();
			if (dump == null)
				File.Delete (path);
			else
				File.WriteAllText (path, dump);
			var heapDump = new HeapDump (new Java.IO.File (path), "key", "name", 1, 2, 3);
			new ServiceHeapDumpListener (app, Class.FromType (typeof (Listener))).Analyze (heapDump);
			// The test expects Listener.Received to be set by the time Analyze returns.
			Assert.Same (heapDump, Listener.Received.heapDump);
			return Listener.Received;
		}

		static string LeakInfo (Application app, string dump)
		{
			var (heapDump, result) = Analyze (app, dump);
			return LeakCanaryXamarin.LeakInfo (app, heapDump, result, false);
		}
	}

	public class LeakyActivity : Activity {
	}

	public class Reporter : DisplayLeakService {
		/// <summary>
		/// Static and shared across tests. AfterDefaultHandling adds each report, and Next takes
		/// them out.
		/// </summary>
		public static readonly BlockingCollection<(HeapDump heapDump, AnalysisResult result, string leakInfo)> Reports = new BlockingCollection<(HeapDump, AnalysisResult, string)> ();

		protected override void AfterDefaultHandling (HeapDump heapDump, AnalysisResult result, string leakInfo)
		{
			Reports.Add ((heapDump, result, leakInfo));
		}
	}

	public class Listener : AbstractAnalysisResultService {
		/// <summary>
		/// Overwritten on every analysis, so it holds only the latest result.
		/// </summary>
		public static (HeapDump heapDump, AnalysisResult result) Received;

		protected override void OnHeapAnalyzed (HeapDump heapDump, AnalysisResult result)
		{
			Received = (heapDump, result);
		}
	}

	public class Retryable : Java.Lang.Object, IRetryable {
		public readonly ConcurrentQueue<int> Runs = new ConcurrentQueue<int> ();
		public readonly ManualResetEventSlim Finished = new ManualResetEventSlim ();

		public RetryableResult Run ()
		{
			Runs.Enqueue (Environment.CurrentManagedThreadId);
			// Runs 1 and 2 return Retry. Run 3 sets Finished and returns Done.
			if (Runs.Count < 3)
				return RetryableResult.Retry;
			Finished.Set ();
			return RetryableResult.Done;
		}
	}

	/// <summary>
	/// A leak directory in a new temporary folder; it gives no file for the first NoFileFor dumps.
	/// </summary>
	public class FolderProvider : Java.Lang.Object, ILeakDirectoryProvider {
		/// <summary>
		/// Each instance gets its own new temporary folder.
		/// </summary>
		readonly string folder = Directory.CreateTempSubdirectory ("leaks").FullName;
		public int NoFileFor;
		public int Dumps;

		public Java.IO.File NewHeapDumpFile ()
		{
			// The counter is incremented before the comparison, so Dumps counts the null answers
			// as well.
			return Interlocked.Increment (ref Dumps) <= NoFileFor ? null : new Java.IO.File (Path.Combine (folder, Guid.NewGuid () + ".hprof"));
		}

		public IList<Java.IO.File> ListFiles (Java.IO.IFilenameFilter filter)
		{
			// The filter receives the folder as the directory and each bare file name.
			return Directory.GetFiles (folder).Where (f => filter.Accept (new Java.IO.File (folder), Path.GetFileName (f))).Select (f => new Java.IO.File (f)).ToList ();
		}

		public void ClearLeakDirectory ()
		{
			foreach (var file in Directory.GetFiles (folder))
				File.Delete (file);
		}

		public IEnumerable<string> Results ()
		{
			// Reads only files ending in .result and ignores the heap dumps.
			return Directory.GetFiles (folder, "*.result").Select (File.ReadAllText);
		}
	}
}
