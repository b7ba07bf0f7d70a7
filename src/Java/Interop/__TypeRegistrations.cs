/*
 * Maps Java class names in one Java package to managed wrapper types for the runtime's
 * TypeManager. RegisterPackages registers the package prefix together with a converter. When the
 * runtime needs a managed type for a Java class in that package, the converter searches a table of
 * "java/Name:Managed.Name" pairs that is built on first use.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {
		/// <summary>
		/// Stays null until the first lookup fills it, so registering the package does not build
		/// the table.
		/// </summary>
		static string[] package_com_meldevel_leakcanary_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[] {"com/meldevel/leakcanary"},
					new[] {
						new Converter<string, Type> (lookup_com_meldevel_leakcanary_package),
					});
		}

		/// <summary>
		/// Resolves the managed type name found for javaType into a Type. If the table has no
		/// entry, the result is null.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			return t == null ? null : Type.GetType (t);
		}

		static Type lookup_com_meldevel_leakcanary_package (string klass)
		{
			// Entries pair Java names, using slashes and $ for nested classes, with managed names.
			// This is where the Java class LeakCanary is linked to the differently named
			// LeakCanaryXamarin.
			if (package_com_meldevel_leakcanary_mappings == null) {
				package_com_meldevel_leakcanary_mappings = new string[] {
					"com/meldevel/leakcanary/AbstractAnalysisResultService:Square.LeakCanary.AbstractAnalysisResultService",
					"com/meldevel/leakcanary/ActivityRefWatcher:Square.LeakCanary.ActivityRefWatcher",
					"com/meldevel/leakcanary/AndroidDebuggerControl:Square.LeakCanary.AndroidDebuggerControl",
					"com/meldevel/leakcanary/AndroidExcludedRefs:Square.LeakCanary.AndroidExcludedRefs",
					"com/meldevel/leakcanary/AndroidHeapDumper:Square.LeakCanary.AndroidHeapDumper",
					"com/meldevel/leakcanary/AndroidRefWatcherBuilder:Square.LeakCanary.AndroidRefWatcherBuilder",
					"com/meldevel/leakcanary/AndroidWatchExecutor:Square.LeakCanary.AndroidWatchExecutor",
					"com/meldevel/leakcanary/CanaryLog:Square.LeakCanary.CanaryLog",
					"com/meldevel/leakcanary/CanaryLog$DefaultLogger:Square.LeakCanary.CanaryLog/DefaultLogger",
					"com/meldevel/leakcanary/DefaultLeakDirectoryProvider:Square.LeakCanary.DefaultLeakDirectoryProvider",
					"com/meldevel/leakcanary/DisplayLeakService:Square.LeakCanary.DisplayLeakService",
					"com/meldevel/leakcanary/LeakCanary:Square.LeakCanary.LeakCanaryXamarin",
					"com/meldevel/leakcanary/ServiceHeapDumpListener:Square.LeakCanary.ServiceHeapDumpListener",
				};
			}
			return Lookup (package_com_meldevel_leakcanary_mappings, klass);
		}
	}
}
