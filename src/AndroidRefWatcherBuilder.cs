/*
 * Wraps the Java builder that configures and installs a ref watcher. Each setter calls the Java
 * method of the same name with its arguments and wraps the builder object Java returns, which lets
 * calls be chained before BuildAndInstall. Every method finds its method ID through class_ref the
 * first time it runs and stores it in a static field. All results come back as local references
 * that the returned wrapper takes over.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.LeakCanary {
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AndroidRefWatcherBuilder", DoNotGenerateAcw=true)]
	public sealed class AndroidRefWatcherBuilder : global::Square.LeakCanary.RefWatcherBuilder {
		/// <summary>
		/// Holds the class reference; FindClass fills it on the first read of class_ref and reuses
		/// it on later reads.
		/// </summary>
		internal static IntPtr java_class_handle;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Dynamic registration must precede possible static class member access.")]
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/AndroidRefWatcherBuilder", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AndroidRefWatcherBuilder); }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java builder from a raw handle, for example the object
		/// returned by one of the chained setters.
		/// </summary>
		internal AndroidRefWatcherBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_buildAndInstall;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidRefWatcherBuilder']/method[@name='buildAndInstall' and count(parameter)=0]"
		[Register ("buildAndInstall", "()Lcom/meldevel/leakcanary/RefWatcher;", "")]
		public unsafe global::Square.LeakCanary.RefWatcher BuildAndInstall ()
		{
			// Method IDs stay valid for the life of the class, so this lookup runs only on the
			// first call.
			if (id_buildAndInstall == IntPtr.Zero)
				id_buildAndInstall = JNIEnv.GetMethodID (class_ref, "buildAndInstall", "()Lcom/meldevel/leakcanary/RefWatcher;");
			try {

				// The RefWatcher is wrapped from a local reference that the wrapper takes over; if
				// Java returns null, the result is null.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RefWatcher> (JNIEnv.CallObjectMethod (Handle, id_buildAndInstall), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_listenerServiceClass_Ljava_lang_Class_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidRefWatcherBuilder']/method[@name='listenerServiceClass' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;?&gt;']]"
		[Register ("listenerServiceClass", "(Ljava/lang/Class;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public unsafe global::Square.LeakCanary.AndroidRefWatcherBuilder ListenerServiceClass (global::Java.Lang.Class p0)
		{
			if (id_listenerServiceClass_Ljava_lang_Class_ == IntPtr.Zero)
				id_listenerServiceClass_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "listenerServiceClass", "(Ljava/lang/Class;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;");
			try {
				// The single argument goes into a stack buffer, which lasts only for this call and
				// matches the one Class parameter in the signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The return value is wrapped again from the reference Java hands back, so callers
				// should chain on the returned builder rather than assume it is this wrapper.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.AndroidRefWatcherBuilder> (JNIEnv.CallObjectMethod (Handle, id_listenerServiceClass_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_maxStoredHeapDumps_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidRefWatcherBuilder']/method[@name='maxStoredHeapDumps' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("maxStoredHeapDumps", "(I)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public unsafe global::Square.LeakCanary.AndroidRefWatcherBuilder MaxStoredHeapDumps (int p0)
		{
			if (id_maxStoredHeapDumps_I == IntPtr.Zero)
				id_maxStoredHeapDumps_I = JNIEnv.GetMethodID (class_ref, "maxStoredHeapDumps", "(I)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.AndroidRefWatcherBuilder> (JNIEnv.CallObjectMethod (Handle, id_maxStoredHeapDumps_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_watchDelay_JLjava_util_concurrent_TimeUnit_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidRefWatcherBuilder']/method[@name='watchDelay' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.util.concurrent.TimeUnit']]"
		[Register ("watchDelay", "(JLjava/util/concurrent/TimeUnit;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public unsafe global::Square.LeakCanary.AndroidRefWatcherBuilder WatchDelay (long p0, global::Java.Util.Concurrent.TimeUnit p1)
		{
			// The signature takes a Java long (J) followed by a TimeUnit object, and the buffer
			// below fills them in that order.
			if (id_watchDelay_JLjava_util_concurrent_TimeUnit_ == IntPtr.Zero)
				id_watchDelay_JLjava_util_concurrent_TimeUnit_ = JNIEnv.GetMethodID (class_ref, "watchDelay", "(JLjava/util/concurrent/TimeUnit;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The TimeUnit wrapper is passed by its Java reference, so the unit is read on the
				// Java side.
				__args [1] = new JValue (p1);
				// Like the other setters, this returns the wrapped builder that Java returns,
				// which allows further chained calls.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.AndroidRefWatcherBuilder> (JNIEnv.CallObjectMethod (Handle, id_watchDelay_JLjava_util_concurrent_TimeUnit_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
