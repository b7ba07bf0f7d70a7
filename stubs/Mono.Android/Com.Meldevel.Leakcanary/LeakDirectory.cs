// Stand-in for the Java library com.meldevel.leakcanary (its jar can't be had here): the Java classes
// that the binding calls, found by their [Register] names and signatures. This file: the leak directory
// and the leak list, which the host opens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.IO;
using File = Java.IO.File;

namespace Com.Meldevel.Leakcanary {
	[Register ("com/meldevel/leakcanary/LeakDirectoryProvider")]
	public interface ILeakDirectoryProvider {
		[Register ("listFiles", "(Ljava/io/FilenameFilter;)Ljava/util/List;", "")]
		IList ListFiles (IFilenameFilter filter);

		[Register ("newHeapDumpFile", "()Ljava/io/File;", "")]
		File NewHeapDumpFile ();

		[Register ("clearLeakDirectory", "()V", "")]
		void ClearLeakDirectory ();
	}

	/// <summary>
	/// A folder of the app's in the temporary directory, keeping at most maxStoredHeapDumps dumps.
	/// </summary>
	[Register ("com/meldevel/leakcanary/DefaultLeakDirectoryProvider")]
	public sealed class DefaultLeakDirectoryProvider : ILeakDirectoryProvider {
		readonly string directory;
		readonly int maxStoredHeapDumps;

		internal DefaultLeakDirectoryProvider (Context context, int maxStoredHeapDumps)
		{
			directory = Path.Combine (Path.GetTempPath (), "leakcanary", context.PackageName);
			this.maxStoredHeapDumps = maxStoredHeapDumps;
		}

		public IList ListFiles (IFilenameFilter filter)
		{
			Directory.CreateDirectory (directory);
			return Directory.GetFiles (directory).Where (f => filter.Accept (new File (directory), Path.GetFileName (f))).Select (f => new File (f)).ToList ();
		}

		/// <summary>
		/// A new dump file, named by the time so that the oldest sort first; the oldest dumps, with what
		/// was saved beside them, make room for it.
		/// </summary>
		public File NewHeapDumpFile ()
		{
			Directory.CreateDirectory (directory);
			foreach (var old in Directory.GetFiles (directory, "*.hprof").OrderBy (f => f, StringComparer.Ordinal).SkipLast (maxStoredHeapDumps - 1))
				foreach (var file in Directory.GetFiles (directory, Path.GetFileNameWithoutExtension (old) + ".*"))
					System.IO.File.Delete (file);
			return new File (Path.Combine (directory, DateTime.UtcNow.Ticks + ".hprof"));
		}

		public void ClearLeakDirectory ()
		{
			if (Directory.Exists (directory))
				Directory.Delete (directory, true);
		}
	}

	/// <summary>
	/// The leak list (an activity on a device), once EnableDisplayLeakActivity has enabled it for the
	/// app: shows the saved results of the leak directory and deletes them all.
	/// </summary>
	[Register ("com/meldevel/leakcanary/internal/DisplayLeakActivity")]
	public sealed class DisplayLeakActivity : Activity {
		internal const string ResultExtension = ".result";
		readonly object leakDirectoryProvider;

		DisplayLeakActivity (object leakDirectoryProvider)
		{
			this.leakDirectoryProvider = leakDirectoryProvider;
		}

		/// <summary>
		/// The host opens the leak list of the app; it can't be opened before it is enabled.
		/// </summary>
		public static DisplayLeakActivity Open (Context context)
		{
			if (!LeakCanary.IsLeakListEnabled (context))
				throw new InvalidOperationException ("ActivityNotFoundException: the leak list of " + context.PackageName + " is not enabled");
			return new DisplayLeakActivity (LeakCanary.DirectoryProvider (context, 0));
		}

		/// <summary>
		/// The saved leak info of each result in the leak directory.
		/// </summary>
		public IList<string> Leaks {
			get {
				var files = (IEnumerable) JNIEnv.Invoke (leakDirectoryProvider, "listFiles", "(Ljava/io/FilenameFilter;)Ljava/util/List;", new ResultFilter ());
				return files.Cast<File> ().Select (f => System.IO.File.ReadAllText (f.Path)).ToList ();
			}
		}

		public void DeleteAll ()
		{
			JNIEnv.Invoke (leakDirectoryProvider, "clearLeakDirectory", "()V");
		}

		sealed class ResultFilter : Java.Lang.Object, IFilenameFilter {
			public bool Accept (File dir, string name)
			{
				return name.EndsWith (ResultExtension, StringComparison.Ordinal);
			}
		}
	}
}
