/*
 * Wraps three Java classes so managed code can create them, call their methods and, for the
 * abstract service, receive calls back from Java. Each wrapper looks up its Java class handle and
 * each Java method ID on first use and keeps them in static fields. Calls then go through JNIEnv
 * with the arguments packed into JValue arrays. Constructors first allocate the Java object, then
 * attach its handle to the managed peer, then run the Java constructor. When Java calls
 * onHeapAnalyzed on the service, a cached delegate runs a static callback that finds the managed
 * peer and calls its OnHeapAnalyzed override; the invoker class covers Java instances with no
 * managed subclass by calling the Java method instead.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AbstractAnalysisResultService']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AbstractAnalysisResultService", DoNotGenerateAcw=true)]
	public abstract class AbstractAnalysisResultService : global::Android.App.IntentService {
		/// <summary>
		/// Cached JNI class reference, zero until class_ref first runs FindClass, which fills it
		/// through the ref argument so later reads skip the lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/AbstractAnalysisResultService", ref java_class_handle);
			}
		}
	
		/// <summary>
		/// Tells the base object which Java class and managed type this wrapper binds, so it can
		/// tell an instance of the bound type from one of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractAnalysisResultService); }
		}
	
		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this peer takes over the
		/// reference it is given.
		/// </summary>
		protected AbstractAnalysisResultService (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{}
		
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AbstractAnalysisResultService']/constructor[@name='AbstractAnalysisResultService' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AbstractAnalysisResultService ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists and only the managed peer is
			// being attached, so creating a second Java object here would duplicate it.
			if (Handle != IntPtr.Zero)
				return;
	
			try {
				// A managed subclass has its own Java counterpart, so the object is built from
				// GetType() and the signature instead of from this class's cached constructor ID.
				if (GetType () != typeof (AbstractAnalysisResultService)) {
					// Allocation and the constructor call are split so the handle is set on this
					// peer before the Java constructor runs; TransferLocalRef hands the new local
					// reference to the peer, which manages it from then on.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
					return;
				}
				// Zero means the constructor ID has not been looked up yet; after the first lookup
				// later constructions reuse it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue[0]);
			} finally {
			}
		}
	
		static IntPtr id_onHandleIntent_Landroid_content_Intent_;
		[Register ("onHandleIntent", "(Landroid/content/Intent;)V", "")]
		protected sealed override unsafe void OnHandleIntent (global::Android.Content.Intent p0)
		{
			if (id_onHandleIntent_Landroid_content_Intent_ == IntPtr.Zero)
				id_onHandleIntent_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onHandleIntent", "(Landroid/content/Intent;)V");
			// The stack buffer only has to last for this call, because the JNI call reads the
			// arguments before it returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onHandleIntent_Landroid_content_Intent_, __args);
		}
	
		/// <summary>
		/// Holds the callback delegate in a static field so it stays alive for as long as Java may
		/// call it.
		/// </summary>
		static Delegate cb_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on OnHeapAnalyzed, which is how
		/// the runtime finds the delegate to bind to the Java native method. The delegate is
		/// created on the first request and the same one is returned after that.
		/// </summary>
		static Delegate GetOnHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Handler ()
		{
			if (cb_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ == null)
				cb_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_);
			return cb_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_;
		}
	
		/// <summary>
		/// Java calls this with the JNI environment, the Java object and the two arguments as raw
		/// references.
		/// </summary>
		private static void n_OnHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer is used because these references belong to the Java call and are
			// released when it returns, so the wrappers must not delete them.
			AbstractAnalysisResultService __this = global::Java.Lang.Object.GetObject<AbstractAnalysisResultService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Square.LeakCanary.HeapDump p0 = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.HeapDump> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Square.LeakCanary.AnalysisResult p1 = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.AnalysisResult> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed override. In the invoker that override calls back into
			// Java.
			__this.OnHeapAnalyzed (p0, p1);
		}
#pragma warning restore 0169
	
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AbstractAnalysisResultService']/method[@name='onHeapAnalyzed' and count(parameter)=2 and parameter[1][@type='com.meldevel.leakcanary.HeapDump'] and parameter[2][@type='com.meldevel.leakcanary.AnalysisResult']]"
		[Register ("onHeapAnalyzed", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V", "GetOnHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Handler")]
		protected abstract void OnHeapAnalyzed (global::Square.LeakCanary.HeapDump p0, global::Square.LeakCanary.AnalysisResult p1);
	
		static IntPtr id_sendResultToListener_Landroid_content_Context_Ljava_lang_String_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AbstractAnalysisResultService']/method[@name='sendResultToListener' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.meldevel.leakcanary.HeapDump'] and parameter[4][@type='com.meldevel.leakcanary.AnalysisResult']]"
		[Register ("sendResultToListener", "(Landroid/content/Context;Ljava/lang/String;Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V", "")]
		public unsafe static void SendResultToListener (global::Android.Content.Context p0, string p1, global::Square.LeakCanary.HeapDump p2, global::Square.LeakCanary.AnalysisResult p3)
		{
			if (id_sendResultToListener_Landroid_content_Context_Ljava_lang_String_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ == IntPtr.Zero)
				id_sendResultToListener_Landroid_content_Context_Ljava_lang_String_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ = JNIEnv.GetStaticMethodID (class_ref, "sendResultToListener", "(Landroid/content/Context;Ljava/lang/String;Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V");
			// The string becomes a Java local reference that has to be freed by hand. The finally
			// block deletes it even when the Java call throws, while the context and the two
			// objects are passed as the handles they already have.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				JNIEnv.CallStaticVoidMethod (class_ref, id_sendResultToListener_Landroid_content_Context_Ljava_lang_String_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	
	}
	/// <summary>
	/// Concrete type for wrapping Java instances of the abstract service that have no managed
	/// subclass, so that OnHeapAnalyzed has a body to run.
	/// </summary>
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AbstractAnalysisResultService", DoNotGenerateAcw=true)]
	internal class AbstractAnalysisResultServiceInvoker : AbstractAnalysisResultService {
	
		public AbstractAnalysisResultServiceInvoker (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}
	
		/// <summary>
		/// Reports the invoker type, so the base object treats the invoker as the bound type and
		/// not as a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractAnalysisResultServiceInvoker); }
		}
	
		static IntPtr id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_;
	
		[Register ("onHeapAnalyzed", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V", "GetOnHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Handler")]
		protected override unsafe void OnHeapAnalyzed (global::Square.LeakCanary.HeapDump p0, global::Square.LeakCanary.AnalysisResult p1)
		{
			// The method ID is looked up on the abstract class. CallVoidMethod dispatches
			// virtually, so the Java object's own onHeapAnalyzed implementation runs.
			if (id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ == IntPtr.Zero)
				id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ = JNIEnv.GetMethodID (class_ref, "onHeapAnalyzed", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_, __args);
		}
	
	}
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ActivityRefWatcher']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/ActivityRefWatcher", DoNotGenerateAcw=true)]
	public sealed class ActivityRefWatcher : global::Java.Lang.Object {
		/// <summary>
		/// Lazy class-handle cache for ActivityRefWatcher, working the same way as the service's
		/// cache.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/ActivityRefWatcher", ref java_class_handle);
			}
		}
	
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return typeof (ActivityRefWatcher); }
		}
	
		/// <summary>
		/// Internal, so only the binding layer wraps existing Java objects. Managed callers use the
		/// public constructor instead.
		/// </summary>
		internal ActivityRefWatcher (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{}
		
		static IntPtr id_ctor_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ActivityRefWatcher']/constructor[@name='ActivityRefWatcher' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='com.meldevel.leakcanary.RefWatcher']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", "")]
		public unsafe ActivityRefWatcher (global::Android.App.Application p0, global::Square.LeakCanary.RefWatcher p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
	
			try {
				// The arguments are packed before the type check because both creation paths pass
				// the same application and watcher.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// A managed subclass is created through its own Java counterpart and the signature
				// string, as in the service constructor.
				if (GetType () != typeof (ActivityRefWatcher)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", __args);
					return;
				}
	
				// Looked up on the first construction of this exact type; later ones reuse the
				// cached ID.
				if (id_ctor_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_ == IntPtr.Zero)
					id_ctor_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_, __args);
			} finally {
			}
		}
	
		static IntPtr id_install_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ActivityRefWatcher']/method[@name='install' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='com.meldevel.leakcanary.RefWatcher']]"
		[Register ("install", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", "")]
		public unsafe static void Install (global::Android.App.Application p0, global::Square.LeakCanary.RefWatcher p1)
		{
			// Static method IDs come from GetStaticMethodID and are called on the class handle, so
			// no instance is needed.
			if (id_install_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_ == IntPtr.Zero)
				id_install_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_ = JNIEnv.GetStaticMethodID (class_ref, "install", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V");
			// Application first, then watcher, matching the order in the signature string.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallStaticVoidMethod (class_ref, id_install_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_, __args);
		}
	
		static IntPtr id_installOnIcsPlus_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ActivityRefWatcher']/method[@name='installOnIcsPlus' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='com.meldevel.leakcanary.RefWatcher']]"
		[Obsolete ("deprecated")]
		[Register ("installOnIcsPlus", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V", "")]
		public unsafe static void InstallOnIcsPlus (global::Android.App.Application p0, global::Square.LeakCanary.RefWatcher p1)
		{
			// Same call pattern as Install but aimed at the Java method installOnIcsPlus, and
			// marked obsolete for managed callers.
			if (id_installOnIcsPlus_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_ == IntPtr.Zero)
				id_installOnIcsPlus_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_ = JNIEnv.GetStaticMethodID (class_ref, "installOnIcsPlus", "(Landroid/app/Application;Lcom/meldevel/leakcanary/RefWatcher;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallStaticVoidMethod (class_ref, id_installOnIcsPlus_Landroid_app_Application_Lcom_meldevel_leakcanary_RefWatcher_, __args);
		}
	
		static IntPtr id_stopWatchingActivities;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ActivityRefWatcher']/method[@name='stopWatchingActivities' and count(parameter)=0]"
		[Register ("stopWatchingActivities", "()V", "")]
		public unsafe void StopWatchingActivities ()
		{
			// An instance call with no arguments, so the CallVoidMethod overload without a JValue
			// array is used.
			if (id_stopWatchingActivities == IntPtr.Zero)
				id_stopWatchingActivities = JNIEnv.GetMethodID (class_ref, "stopWatchingActivities", "()V");
			JNIEnv.CallVoidMethod (Handle, id_stopWatchingActivities);
		}
	
		static IntPtr id_watchActivities;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ActivityRefWatcher']/method[@name='watchActivities' and count(parameter)=0]"
		[Register ("watchActivities", "()V", "")]
		public unsafe void WatchActivities ()
		{
			// Same no-argument pattern as StopWatchingActivities, aimed at watchActivities on this
			// instance.
			if (id_watchActivities == IntPtr.Zero)
				id_watchActivities = JNIEnv.GetMethodID (class_ref, "watchActivities", "()V");
			JNIEnv.CallVoidMethod (Handle, id_watchActivities);
		}
	
	}
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidDebuggerControl']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AndroidDebuggerControl", DoNotGenerateAcw=true)]
	public sealed class AndroidDebuggerControl : global::Java.Lang.Object, global::Square.LeakCanary.IDebuggerControl {
		/// <summary>
		/// Lazy class-handle cache for AndroidDebuggerControl, separate from the other classes'
		/// caches.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/AndroidDebuggerControl", ref java_class_handle);
			}
		}
	
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return typeof (AndroidDebuggerControl); }
		}
	
		/// <summary>
		/// Wraps an existing Java object; it is internal, so managed callers use the public
		/// parameterless constructor.
		/// </summary>
		internal AndroidDebuggerControl (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{}
		
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidDebuggerControl']/constructor[@name='AndroidDebuggerControl' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AndroidDebuggerControl ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// As in the other constructors, a nonzero handle means only the peer is being
			// attached.
			if (Handle != IntPtr.Zero)
				return;
	
			try {
				// Managed subclasses are created through their own Java counterpart instead of the
				// cached constructor ID.
				if (GetType () != typeof (AndroidDebuggerControl)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue[0]);
			} finally {
			}
		}
	
		static IntPtr id_isDebuggerAttached;
		/// <summary>
		/// Each read calls into Java again, so a debugger attached or detached between reads is
		/// reflected in the result; only the method ID is cached, not the value.
		/// </summary>
		public bool IsDebuggerAttached {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidDebuggerControl']/method[@name='isDebuggerAttached' and count(parameter)=0]"
			[Register ("isDebuggerAttached", "()Z", "GetIsDebuggerAttachedHandler")]
			get {
				if (id_isDebuggerAttached == IntPtr.Zero)
					id_isDebuggerAttached = JNIEnv.GetMethodID (class_ref, "isDebuggerAttached", "()Z");
				// The Java boolean comes back as a managed bool.
				return JNIEnv.CallBooleanMethod (Handle, id_isDebuggerAttached);
			}
		}
	
	}
}
