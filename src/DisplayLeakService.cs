/*
 * Lets managed code use and subclass the Java DisplayLeakService class. A managed instance either
 * attaches to an existing Java peer or creates one with the no-argument Java constructor. Calls
 * into Java go through JNI method IDs that are looked up on first use and cached in static fields.
 * AfterDefaultHandling works in both directions: Java calls n_AfterDefaultHandling, which forwards
 * to the managed virtual method. When the managed base method runs, it calls the Java
 * implementation. OnHeapAnalyzed only calls out to Java.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='DisplayLeakService']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/DisplayLeakService", DoNotGenerateAcw=true)]
	public class DisplayLeakService : global::Square.LeakCanary.AbstractAnalysisResultService {
		/// <summary>
		/// Starts at IntPtr.Zero. FindClass fills it with the Java class reference on the first
		/// read of class_ref, and later reads reuse it.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/DisplayLeakService", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DisplayLeakService); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one. The transfer value says whether
		/// this wrapper takes ownership of javaReference.
		/// </summary>
		protected DisplayLeakService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='DisplayLeakService']/constructor[@name='DisplayLeakService' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public DisplayLeakService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the base constructor already bound this wrapper to a Java
			// object, for example when the Java side created the instance. Creating a second Java
			// object here would orphan that peer.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object must be the subclass's own Java peer type,
			// so it is created from GetType() rather than from DisplayLeakService's class and
			// constructor ID.
			if (GetType () != typeof (DisplayLeakService)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is resolved only once and shared by every later construction of
			// this exact type.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Holds the delegate that Java native registration uses for afterDefaultHandling. It is
		/// created once by the handler getter below so that the same delegate is handed out on
		/// every request.
		/// </summary>
		static Delegate cb_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_;
		static IntPtr id_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AfterDefaultHandling. This is how the runtime finds
		/// the entry point for Java-to-managed calls of afterDefaultHandling.
		/// </summary>
		static Delegate GetAfterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_Handler ()
		{
			if (cb_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_ == null)
				cb_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AfterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_);
			return cb_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java invokes afterDefaultHandling on a managed-backed object. The JNI
		/// references belong to the caller, so each is wrapped with DoNotTransfer and none is
		/// released here.
		/// </summary>
		static void n_AfterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Square.LeakCanary.DisplayLeakService __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.DisplayLeakService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Square.LeakCanary.HeapDump p0 = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.HeapDump> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Square.LeakCanary.AnalysisResult p1 = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.AnalysisResult> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.AfterDefaultHandling (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='DisplayLeakService']/method[@name='afterDefaultHandling' and count(parameter)=3 and parameter[1][@type='com.meldevel.leakcanary.HeapDump'] and parameter[2][@type='com.meldevel.leakcanary.AnalysisResult'] and parameter[3][@type='java.lang.String']]"
		[Register ("afterDefaultHandling", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Ljava/lang/String;)V", "GetAfterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_Handler")]
		protected virtual unsafe void AfterDefaultHandling (global::Square.LeakCanary.HeapDump p0, global::Square.LeakCanary.AnalysisResult p1, string p2)
		{
			// Cached on first call against DisplayLeakService's class. This ID is used only when
			// the runtime type is exactly DisplayLeakService.
			if (id_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_ == IntPtr.Zero)
				id_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "afterDefaultHandling", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Ljava/lang/String;)V");
			// The string becomes a JNI local reference that must be released after the call. The
			// finally block below does that even if the Java call throws.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				// For an exact DisplayLeakService, a normal virtual call is used. For a managed
				// subclass MyService calling base.AfterDefaultHandling, GetType() is MyService and
				// differs from ThresholdType. A non-virtual call then runs the Java base
				// implementation, so the call does not route back into MyService's override and
				// recurse. In that branch the method ID is looked up on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_afterDefaultHandling_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "afterDefaultHandling", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static IntPtr id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='DisplayLeakService']/method[@name='onHeapAnalyzed' and count(parameter)=2 and parameter[1][@type='com.meldevel.leakcanary.HeapDump'] and parameter[2][@type='com.meldevel.leakcanary.AnalysisResult']]"
		[Register ("onHeapAnalyzed", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V", "")]
		protected sealed override unsafe void OnHeapAnalyzed (global::Square.LeakCanary.HeapDump p0, global::Square.LeakCanary.AnalysisResult p1)
		{
			// The empty connector in the Register attribute means Java has no path back into a
			// managed override here. The call always goes to the Java method through a virtual JNI
			// call.
			if (id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ == IntPtr.Zero)
				id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_ = JNIEnv.GetMethodID (class_ref, "onHeapAnalyzed", "(Lcom/meldevel/leakcanary/HeapDump;Lcom/meldevel/leakcanary/AnalysisResult;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_onHeapAnalyzed_Lcom_meldevel_leakcanary_HeapDump_Lcom_meldevel_leakcanary_AnalysisResult_, __args);
		}

	}
}
