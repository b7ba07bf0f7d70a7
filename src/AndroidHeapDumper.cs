/*
 * Exposes a Java heap dumper to .NET code. The public constructor creates the Java object from a
 * context and a directory provider, and DumpHeap forwards to the Java dumpHeap method and wraps
 * the file it returns. Both paths find the Java class through class_ref and cache their method IDs
 * in static fields on first use, so later calls skip the lookup.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.LeakCanary {
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AndroidHeapDumper", DoNotGenerateAcw=true)]
	public sealed class AndroidHeapDumper : global::Java.Lang.Object, global::Square.LeakCanary.IHeapDumper {
		/// <summary>
		/// Holds the class reference; FindClass fills it on the first read of class_ref and reuses
		/// it on later reads.
		/// </summary>
		internal static IntPtr java_class_handle;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Dynamic registration must precede possible static class member access.")]
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/AndroidHeapDumper", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AndroidHeapDumper); }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java object from a raw handle; transfer says whether
		/// this wrapper takes ownership of that reference.
		/// </summary>
		internal AndroidHeapDumper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Lcom_meldevel_leakcanary_LeakDirectoryProvider_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidHeapDumper']/constructor[@name='AndroidHeapDumper' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.meldevel.leakcanary.LeakDirectoryProvider']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V", "")]
		public unsafe AndroidHeapDumper (global::Android.Content.Context p0, global::Square.LeakCanary.ILeakDirectoryProvider p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this wrapper is already bound to a Java instance, so no
			// second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// A managed subclass has its own Java peer class, so the object is built from the
			// runtime type and the signature instead of this class's cached constructor ID.
			if (GetType () != typeof (AndroidHeapDumper)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V", __args);
				return;
			}

			// The constructor ID is looked up once and kept for every later construction of the
			// exact class.
			if (id_ctor_Landroid_content_Context_Lcom_meldevel_leakcanary_LeakDirectoryProvider_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Lcom_meldevel_leakcanary_LeakDirectoryProvider_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/meldevel/leakcanary/LeakDirectoryProvider;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_meldevel_leakcanary_LeakDirectoryProvider_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_meldevel_leakcanary_LeakDirectoryProvider_, __args);
		}

		static IntPtr id_dumpHeap;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidHeapDumper']/method[@name='dumpHeap' and count(parameter)=0]"
		[Register ("dumpHeap", "()Ljava/io/File;", "")]
		public unsafe global::Java.IO.File DumpHeap ()
		{
			if (id_dumpHeap == IntPtr.Zero)
				id_dumpHeap = JNIEnv.GetMethodID (class_ref, "dumpHeap", "()Ljava/io/File;");
			try {

				// Java returns a local reference, and TransferLocalRef gives it to the wrapper; a
				// null result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Java.IO.File> (JNIEnv.CallObjectMethod (Handle, id_dumpHeap), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
