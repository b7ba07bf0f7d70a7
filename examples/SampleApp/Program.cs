// SampleApp: an app using the binding as a Xamarin app would, on the stand-in host. The app builds its
// watcher in OnCreate; Main plays Android: starts the app, opens two activities, keeps a reference to
// one of them (the leak), destroys both, waits for the report, then opens the leak list.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Runtime;
using Java.Util.Concurrent;
using Square.LeakCanary;
using LeakList = Com.Meldevel.Leakcanary.DisplayLeakActivity;

namespace SampleApp {
	public class App : Application {
		/// <summary>
		/// Wraps an existing Java object, passing the handle and ownership to the base unchanged.
		/// </summary>
		public App (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public override void OnCreate ()
		{
			base.OnCreate ();
			// In the analyzer process this returns before any folder or watcher is made.
			if (LeakCanaryXamarin.IsInAnalyzerProcess (this))
				return;
			// CreateTempSubdirectory makes a new, uniquely named folder on each start, so dumps
			// from earlier runs are never listed.
			LeakCanaryXamarin.SetDisplayLeakActivityDirectoryProvider (new LeakFolder (Directory.CreateTempSubdirectory ("sampleapp-leaks").FullName));
			// Results go to LeakReporter, with a 500 ms watch delay and at most 5 stored heap
			// dumps.
			LeakCanaryXamarin.RefWatcher (this)
				.ListenerServiceClass (Java.Lang.Class.FromType (typeof (LeakReporter)))
				.WatchDelay (500, TimeUnit.Milliseconds)
				.MaxStoredHeapDumps (5)
				.BuildAndInstall ();
		}
	}

	public class LeakReporter : DisplayLeakService {
		/// <summary>
		/// Static and blocking, so Main can wait on reports without a reference to the service
		/// instance.
		/// </summary>
		internal static readonly BlockingCollection<string> Reports = new BlockingCollection<string> ();

		protected override void AfterDefaultHandling (HeapDump heapDump, AnalysisResult result, string leakInfo)
		{
			Console.WriteLine ("Leak report:\n" + leakInfo + "\n");
			Reports.Add (leakInfo);
		}
	}

	/// <summary>
	/// The app's leak directory: a folder of its own.
	/// </summary>
	class LeakFolder : Java.Lang.Object, ILeakDirectoryProvider {
		readonly string folder;

		public LeakFolder (string folder)
		{
			this.folder = folder;
		}

		public Java.IO.File NewHeapDumpFile ()
		{
			return new Java.IO.File (Path.Combine (folder, Guid.NewGuid () + ".hprof"));
		}

		public IList<Java.IO.File> ListFiles (Java.IO.IFilenameFilter filter)
		{
			// Only files directly in the folder are offered to the filter, each by its bare name
			// with the folder as its directory.
			return Directory.GetFiles (folder).Where (f => filter.Accept (new Java.IO.File (folder), Path.GetFileName (f))).Select (f => new Java.IO.File (f)).ToList ();
		}

		public void ClearLeakDirectory ()
		{
			// Deletes the files but keeps the folder, so later dumps can still be written there.
			foreach (var file in Directory.GetFiles (folder))
				File.Delete (file);
		}
	}

	public class MainActivity : Activity {
	}

	public class SettingsActivity : Activity {
	}

	static class Program {
		static void Main ()
		{
			var app = Application.Start<App> ("com.example.sampleapp");
			// Stays reachable after Destroy through the GC.KeepAlive at the end; this is the leak
			// to be reported.
			var kept = new MainActivity ();
			kept.Create (app);
			OpenAndCloseSettings (app);
			kept.Destroy ();
			Console.WriteLine ("Destroyed " + typeof (MainActivity).FullName + " (still referenced) and " + typeof (SettingsActivity).FullName + " (released).\n");

			// Waits up to 30 seconds for a first report; with none, the process exits with code 1.
			if (!LeakReporter.Reports.TryTake (out _, TimeSpan.FromSeconds (30))) {
				Console.WriteLine ("No leak was reported.");
				Environment.Exit (1);
			}
			// Drains further reports until 2 seconds pass with none.
			while (LeakReporter.Reports.TryTake (out _, TimeSpan.FromSeconds (2))) {
			}
			Console.WriteLine ("No other leak was reported.\n");

			LeakCanaryXamarin.EnableDisplayLeakActivity (app);
			var leaks = LeakList.Open (app).Leaks;
			Console.WriteLine ("Leak list (" + leaks.Count + "):");
			foreach (var leak in leaks)
				Console.WriteLine (leak);
			GC.KeepAlive (kept);
		}

		/// <summary>
		/// Not inlined, so the SettingsActivity reference lives only in a frame that has already
		/// returned; if it were kept in Main, it could stay reachable and be reported too.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		static void OpenAndCloseSettings (Application app)
		{
			var settings = new SettingsActivity ();
			settings.Create (app);
			settings.Destroy ();
		}
	}
}
