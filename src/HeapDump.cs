/*
 * Wraps the Java HeapDump class and its nested Listener interface. A wrapper is made in one of two
 * ways: around an existing Java object through the internal handle constructor, or by the public
 * constructor, which creates a new Java HeapDump from a file, two strings and three longs. The
 * class handle and the constructor's method ID are each looked up once and cached in static
 * fields.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='HeapDump']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/HeapDump", DoNotGenerateAcw=true)]
	public sealed class HeapDump : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='HeapDump.Listener']"
		[Register ("com/meldevel/leakcanary/HeapDump$Listener", "", "")]
		public interface IListener : IJavaObject {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='HeapDump.Listener']/method[@name='analyze' and count(parameter)=1 and parameter[1][@type='com.meldevel.leakcanary.HeapDump']]"
			[Register ("analyze", "(Lcom/meldevel/leakcanary/HeapDump;)V", "")]
			void Analyze (global::Square.LeakCanary.HeapDump p0);
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/HeapDump", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HeapDump); }
		}

		internal HeapDump (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_JJJ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='HeapDump']/constructor[@name='HeapDump' and count(parameter)=6 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='long'] and parameter[5][@type='long'] and parameter[6][@type='long']]"
		[Register (".ctor", "(Ljava/io/File;Ljava/lang/String;Ljava/lang/String;JJJ)V", "")]
		public unsafe HeapDump (global::Java.IO.File p0, string p1, string p2, long p3, long p4, long p5) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns if a Java object is already attached, so a second one is never created.
			if (Handle != IntPtr.Zero)
				return;

			// The strings become Java string handles here and are released in the finally block,
			// even if construction throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// The kinds of this constructor's signature come out as LLLJJJV, so the runtime
				// reads slots 0 to 2 as object handles and slots 3 to 5 as longs; the slot order
				// must match the parameter order.
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				if (id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_JJJ == IntPtr.Zero)
					id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_JJJ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/File;Ljava/lang/String;Ljava/lang/String;JJJ)V");
				// The Java object is allocated and bound to this wrapper before
				// FinishCreateInstance runs its constructor with the same arguments;
				// TransferLocalRef hands the new reference to the wrapper.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_JJJ, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_JJJ, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}
	}
}
