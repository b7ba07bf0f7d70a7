/*
 * Wraps a Java RefWatcher object and declares no calls of its own. The class handle is looked up
 * on first use and cached; ThresholdClass and ThresholdType report this class to the
 * Java.Lang.Object base, and only the internal handle constructor makes wrappers.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='RefWatcher']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/RefWatcher", DoNotGenerateAcw=true)]
	public sealed class RefWatcher : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/RefWatcher", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RefWatcher); }
		}

		internal RefWatcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
