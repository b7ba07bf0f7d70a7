/*
 * Wraps the Java ServiceHeapDumpListener class, which implements the HeapDump listener interface.
 * The public constructor creates a Java instance from a Context and a Java Class. Analyze passes a
 * HeapDump to the Java object's analyze method through a JNI method ID that is resolved once and
 * cached statically.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ServiceHeapDumpListener']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/ServiceHeapDumpListener", DoNotGenerateAcw=true)]
	public sealed class ServiceHeapDumpListener : global::Java.Lang.Object, global::Square.LeakCanary.HeapDump.IListener {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/ServiceHeapDumpListener", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ServiceHeapDumpListener); }
		}

		/// <summary>
		/// Wraps an existing Java object. The runtime uses this when no new Java instance is
		/// needed.
		/// </summary>
		internal ServiceHeapDumpListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_Class_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ServiceHeapDumpListener']/constructor[@name='ServiceHeapDumpListener' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.Class']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/Class;)V", "")]
		public unsafe ServiceHeapDumpListener (global::Android.Content.Context p0, global::Java.Lang.Class p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this wrapper is already bound to a Java object, so no second
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// The arguments are packed before the type check because both construction paths pass
			// the same two values.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// This branch creates the Java peer of the actual runtime type, using the same
			// constructor signature.
			if (GetType () != typeof (ServiceHeapDumpListener)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Ljava/lang/Class;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Ljava/lang/Class;)V", __args);
				return;
			}

			// The constructor ID is resolved once and reused by every later construction of this
			// exact type.
			if (id_ctor_Landroid_content_Context_Ljava_lang_Class_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/Class;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_Class_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_Class_, __args);
		}

		static IntPtr id_analyze_Lcom_meldevel_leakcanary_HeapDump_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='ServiceHeapDumpListener']/method[@name='analyze' and count(parameter)=1 and parameter[1][@type='com.meldevel.leakcanary.HeapDump']]"
		[Register ("analyze", "(Lcom/meldevel/leakcanary/HeapDump;)V", "")]
		public unsafe void Analyze (global::Square.LeakCanary.HeapDump p0)
		{
			// Analyze uses a normal virtual JNI call, so the Java object's own analyze
			// implementation handles the heap dump.
			if (id_analyze_Lcom_meldevel_leakcanary_HeapDump_ == IntPtr.Zero)
				id_analyze_Lcom_meldevel_leakcanary_HeapDump_ = JNIEnv.GetMethodID (class_ref, "analyze", "(Lcom/meldevel/leakcanary/HeapDump;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_analyze_Lcom_meldevel_leakcanary_HeapDump_, __args);
		}

	}
}
