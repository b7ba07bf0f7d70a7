/*
 * Wraps the Java RefWatcherBuilder class; it is not sealed and declares only a protected handle
 * constructor, so wrappers come from subclasses.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='RefWatcherBuilder']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/RefWatcherBuilder", DoNotGenerateAcw=true)]
	public class RefWatcherBuilder : global::Java.Lang.Object {
		protected RefWatcherBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
