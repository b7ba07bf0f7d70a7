// Stand-in for the Java library com.meldevel.leakcanary (its jar can't be had here): the Java classes
// that the binding calls, found by their [Register] names and signatures. This file: dumping the heap,
// analysing the dump and handing the result to the listener service.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Lang;
using File = Java.IO.File;

namespace Com.Meldevel.Leakcanary {
	[Register ("com/meldevel/leakcanary/HeapDump")]
	public sealed class HeapDump {
		internal readonly File File;
		internal readonly string ReferenceKey;
		internal readonly string ReferenceName;
		internal readonly long WatchDurationMs;
		internal readonly long GcDurationMs;
		internal readonly long HeapDumpDurationMs;

		[Register ("<init>", "(Ljava/io/File;Ljava/lang/String;Ljava/lang/String;JJJ)V", "")]
		public HeapDump (File heapDumpFile, string referenceKey, string referenceName, long watchDurationMs, long gcDurationMs, long heapDumpDurationMs)
		{
			File = heapDumpFile;
			ReferenceKey = referenceKey;
			ReferenceName = referenceName;
			WatchDurationMs = watchDurationMs;
			GcDurationMs = gcDurationMs;
			HeapDumpDurationMs = heapDumpDurationMs;
		}
	}

	[Register ("com/meldevel/leakcanary/AnalysisResult")]
	public sealed class AnalysisResult {
		internal readonly bool LeakFound;
		internal readonly string ClassName;
		internal readonly System.Exception Failure;
		internal readonly long AnalysisDurationMs;

		AnalysisResult (bool leakFound, string className, System.Exception failure, long analysisDurationMs)
		{
			LeakFound = leakFound;
			ClassName = className;
			Failure = failure;
			AnalysisDurationMs = analysisDurationMs;
		}

		/// <summary>
		/// A leak is found when the dump holds the reference key; a dump that can't be read is a failure.
		/// </summary>
		internal static AnalysisResult CheckForLeak (HeapDump heapDump)
		{
			var watch = Stopwatch.StartNew ();
			try {
				var line = System.IO.File.ReadLines (heapDump.File.Path).FirstOrDefault (l => l.StartsWith (heapDump.ReferenceKey + "\t", StringComparison.Ordinal));
				return new AnalysisResult (line != null, line?.Split ('\t') [1], null, watch.ElapsedMilliseconds);
			} catch (IOException e) {
				return new AnalysisResult (false, null, e, watch.ElapsedMilliseconds);
			}
		}
	}

	[Register ("com/meldevel/leakcanary/AndroidHeapDumper")]
	public sealed class AndroidHeapDumper {
		readonly object leakDirectoryProvider;

		[Register ("<init>", "(Landroid/content/Context;Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V", "")]
		public AndroidHeapDumper (Context context, object leakDirectoryProvider)
		{
			this.leakDirectoryProvider = leakDirectoryProvider;
		}

		/// <summary>
		/// Writes the dump (the key and class of each watched object still alive) to the provider's new
		/// file; null when the provider gives none.
		/// </summary>
		[Register ("dumpHeap", "()Ljava/io/File;", "")]
		public File DumpHeap ()
		{
			var heapDumpFile = (File) JNIEnv.Invoke (leakDirectoryProvider, "newHeapDumpFile", "()Ljava/io/File;");
			if (heapDumpFile != null)
				System.IO.File.WriteAllLines (heapDumpFile.Path, KeyedWeakReference.Alive ());
			return heapDumpFile;
		}
	}

	[Register ("com/meldevel/leakcanary/ServiceHeapDumpListener")]
	public sealed class ServiceHeapDumpListener {
		readonly Context context;
		readonly Class listenerServiceClass;

		[Register ("<init>", "(Landroid/content/Context;Ljava/lang/Class;)V", "")]
		public ServiceHeapDumpListener (Context context, Class listenerServiceClass)
		{
			this.context = context;
			this.listenerServiceClass = listenerServiceClass;
		}

		[Register ("analyze", "(Lcom/meldevel/leakcanary/HeapDump;)V", "")]
		public void Analyze (HeapDump heapDump)
		{
			AbstractAnalysisResultService.SendResultToListener (context, listenerServiceClass.Name, heapDump, AnalysisResult.CheckForLeak (heapDump));
		}
	}

	[Register ("com/meldevel/leakcanary/AbstractAnalysisResultService")]
	public class AbstractAnalysisResultService : IntentService {
		const string HeapDumpExtra = "heap_dump_extra";
		const string ResultExtra = "result_extra";

		[Register ("<init>", "()V", "")]
		public AbstractAnalysisResultService ()
		{
		}

		[Register ("sendResultToListener", "(Landroid/content/Context;Ljava/lang/String;Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V", "")]
		public static void SendResultToListener (Context context, string listenerServiceClassName, HeapDump heapDump, AnalysisResult result)
		{
			var intent = new Intent (listenerServiceClassName);
			intent.Extras [HeapDumpExtra] = heapDump;
			intent.Extras [ResultExtra] = result;
			context.StartService (intent);
		}

		[Register ("onHandleIntent", "(Landroid/content/Intent;)V", "")]
		protected override void OnHandleIntent (Intent intent)
		{
			JNIEnv.Invoke (this, "onHeapAnalyzed", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V",
				intent.Extras [HeapDumpExtra], intent.Extras [ResultExtra]);
		}

		/// <summary>
		/// Abstract in Java: each listener service implements it.
		/// </summary>
		[Register ("onHeapAnalyzed", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V", "")]
		protected virtual void OnHeapAnalyzed (HeapDump heapDump, AnalysisResult result)
		{
		}
	}

	[Register ("com/meldevel/leakcanary/DisplayLeakService")]
	public class DisplayLeakService : AbstractAnalysisResultService {
		[Register ("<init>", "()V", "")]
		public DisplayLeakService ()
		{
		}

		/// <summary>
		/// Logs the leak info; keeps the dump and saves the info beside it when a leak was found, else
		/// deletes the dump.
		/// </summary>
		protected override void OnHeapAnalyzed (HeapDump heapDump, AnalysisResult result)
		{
			var leakInfo = LeakCanary.LeakInfo (this, heapDump, result, true);
			Trace.WriteLine (leakInfo, "LeakCanary");
			if (result.LeakFound)
				System.IO.File.WriteAllText (Path.ChangeExtension (heapDump.File.Path, DisplayLeakActivity.ResultExtension), leakInfo);
			else
				System.IO.File.Delete (heapDump.File.Path);
			JNIEnv.Invoke (this, "afterDefaultHandling", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Ljava/lang/String;)V",
				heapDump, result, leakInfo);
		}

		[Register ("afterDefaultHandling", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Ljava/lang/String;)V", "")]
		protected virtual void AfterDefaultHandling (HeapDump heapDump, AnalysisResult result, string leakInfo)
		{
		}
	}
}
