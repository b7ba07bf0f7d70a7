/*
 * Wraps the abstract Java AndroidExcludedRefs class; it declares only a protected handle
 * constructor, so wrappers are made through subclasses.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidExcludedRefs']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AndroidExcludedRefs", DoNotGenerateAcw=true)]
	public abstract class AndroidExcludedRefs : global::Java.Lang.Object {
		protected AndroidExcludedRefs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
