/*
 * Exposes the static methods of the Java LeakCanary class to managed code. Instances are never
 * created from managed code: the class is sealed and its only constructor is internal. Each method
 * looks up its static JNI method ID on first call and caches it in its own static field. It then
 * packs the arguments into a stack-allocated JValue array, calls the Java method, and converts any
 * returned object reference into a managed wrapper or string.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='LeakCanary']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/LeakCanary", DoNotGenerateAcw=true)]
	public sealed class LeakCanaryXamarin : global::Java.Lang.Object {
		/// <summary>
		/// Filled by FindClass on the first read of class_ref. Every static call below then reuses
		/// that class reference.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/LeakCanary", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LeakCanaryXamarin); }
		}

		/// <summary>
		/// Used only by the runtime to wrap a Java object of this class that it encounters.
		/// </summary>
		internal LeakCanaryXamarin (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_enableDisplayLeakActivity_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='LeakCanary']/method[@name='enableDisplayLeakActivity' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("enableDisplayLeakActivity", "(Landroid/content/Context;)V", "")]
		public static unsafe void EnableDisplayLeakActivity (global::Android.Content.Context p0)
		{
			// Resolved as a static method ID. GetMethodID would not find a static Java method.
			if (id_enableDisplayLeakActivity_Landroid_content_Context_ == IntPtr.Zero)
				id_enableDisplayLeakActivity_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "enableDisplayLeakActivity", "(Landroid/content/Context;)V");
			// The array is on the stack, so it lives only for this call, which is all the JNI call
			// needs.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallStaticVoidMethod (class_ref, id_enableDisplayLeakActivity_Landroid_content_Context_, __args);
		}

		static IntPtr id_install_Landroid_app_Application_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='LeakCanary']/method[@name='install' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("install", "(Landroid/app/Application;)Lcom/meldevel/leakcanary/RefWatcher;", "")]
		public static unsafe global::Square.LeakCanary.RefWatcher Install (global::Android.App.Application p0)
		{
			if (id_install_Landroid_app_Application_ == IntPtr.Zero)
				id_install_Landroid_app_Application_ = JNIEnv.GetStaticMethodID (class_ref, "install", "(Landroid/app/Application;)Lcom/meldevel/leakcanary/RefWatcher;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The returned RefWatcher arrives as a local reference. TransferLocalRef lets the
			// managed wrapper take ownership of it.
			return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RefWatcher> (JNIEnv.CallStaticObjectMethod  (class_ref, id_install_Landroid_app_Application_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_isInAnalyzerProcess_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='LeakCanary']/method[@name='isInAnalyzerProcess' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isInAnalyzerProcess", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsInAnalyzerProcess (global::Android.Content.Context p0)
		{
			if (id_isInAnalyzerProcess_Landroid_content_Context_ == IntPtr.Zero)
				id_isInAnalyzerProcess_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "isInAnalyzerProcess", "(Landroid/content/Context;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The Java boolean result comes back directly as a managed bool, with no reference to
			// release.
			return JNIEnv.CallStaticBooleanMethod  (class_ref, id_isInAnalyzerProcess_Landroid_content_Context_, __args);
		}

		static IntPtr id_leakInfo_Landroid_content_Context_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='LeakCanary']/method[@name='leakInfo' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.meldevel.leakcanary.HeapDump'] and parameter[3][@type='com.meldevel.leakcanary.AnalysisResult'] and parameter[4][@type='boolean']]"
		[Register ("leakInfo", "(Landroid/content/Context;Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Z)Ljava/lang/String;", "")]
		public static unsafe string LeakInfo (global::Android.Content.Context p0, global::Square.LeakCanary.HeapDump p1, global::Square.LeakCanary.AnalysisResult p2, bool p3)
		{
			// The signature fixes the argument order: context, heap dump, analysis result, then a
			// boolean (Z). The four JValue slots below must follow the same order.
			if (id_leakInfo_Landroid_content_Context_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Z == IntPtr.Zero)
				id_leakInfo_Landroid_content_Context_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Z = JNIEnv.GetStaticMethodID (class_ref, "leakInfo", "(Landroid/content/Context;Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Z)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// The bool is packed as a JNI boolean to match the Z in the signature.
			__args [3] = new JValue (p3);
			// The returned Java String is a local reference. GetString copies it into a managed
			// string and, with TransferLocalRef, releases the reference.
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_leakInfo_Landroid_content_Context_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Z, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_refWatcher_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='LeakCanary']/method[@name='refWatcher' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("refWatcher", "(Landroid/content/Context;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;", "")]
		public static unsafe global::Square.LeakCanary.AndroidRefWatcherBuilder RefWatcher (global::Android.Content.Context p0)
		{
			if (id_refWatcher_Landroid_content_Context_ == IntPtr.Zero)
				id_refWatcher_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "refWatcher", "(Landroid/content/Context;)Lcom/meldevel/leakcanary/AndroidRefWatcherBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Returns an AndroidRefWatcherBuilder wrapper that owns the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.AndroidRefWatcherBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_refWatcher_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_setDisplayLeakActivityDirectoryProvider_Lcom_meldevel_leakcanary_LeakDirectoryProvider_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='LeakCanary']/method[@name='setDisplayLeakActivityDirectoryProvider' and count(parameter)=1 and parameter[1][@type='com.meldevel.leakcanary.LeakDirectoryProvider']]"
		[Register ("setDisplayLeakActivityDirectoryProvider", "(Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V", "")]
		public static unsafe void SetDisplayLeakActivityDirectoryProvider (global::Square.LeakCanary.ILeakDirectoryProvider p0)
		{
			if (id_setDisplayLeakActivityDirectoryProvider_Lcom_meldevel_leakcanary_LeakDirectoryProvider_ == IntPtr.Zero)
				id_setDisplayLeakActivityDirectoryProvider_Lcom_meldevel_leakcanary_LeakDirectoryProvider_ = JNIEnv.GetStaticMethodID (class_ref, "setDisplayLeakActivityDirectoryProvider", "(Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The managed provider is passed by its Java handle. It can be any
			// ILeakDirectoryProvider backed by a Java object, including one wrapped by
			// ILeakDirectoryProviderInvoker.
			JNIEnv.CallStaticVoidMethod (class_ref, id_setDisplayLeakActivityDirectoryProvider_Lcom_meldevel_leakcanary_LeakDirectoryProvider_, __args);
		}

	}
}
