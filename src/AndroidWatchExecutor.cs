/*
 * Exposes a Java watch executor to .NET code. The public constructor creates the Java object from
 * a single long value, and Execute passes a retryable to the Java execute method. Both cache their
 * Java IDs in static fields on first use, and class_ref finds the class once and reuses it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.LeakCanary {
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AndroidWatchExecutor", DoNotGenerateAcw=true)]
	public sealed class AndroidWatchExecutor : global::Java.Lang.Object, global::Square.LeakCanary.IWatchExecutor {
		internal static IntPtr java_class_handle;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Dynamic registration must precede possible static class member access.")]
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/AndroidWatchExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AndroidWatchExecutor); }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java executor from a raw handle without creating a new
		/// Java object.
		/// </summary>
		internal AndroidWatchExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_J;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidWatchExecutor']/constructor[@name='AndroidWatchExecutor' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register (".ctor", "(J)V", "")]
		public unsafe AndroidWatchExecutor (long p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the wrapper is already bound to a Java instance, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A managed subclass must be created through its own Java peer, so the runtime type
			// and the (J)V signature are used instead of the cached ID.
			if (GetType () != typeof (AndroidWatchExecutor)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(J)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(J)V", __args);
				return;
			}

			// The constructor ID is looked up the first time the exact class is constructed and
			// reused after that.
			if (id_ctor_J == IntPtr.Zero)
				id_ctor_J = JNIEnv.GetMethodID (class_ref, "<init>", "(J)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_J, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_J, __args);
		}

		static IntPtr id_execute_Lcom_meldevel_leakcanary_Retryable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='AndroidWatchExecutor']/method[@name='execute' and count(parameter)=1 and parameter[1][@type='com.meldevel.leakcanary.Retryable']]"
		[Register ("execute", "(Lcom/meldevel/leakcanary/Retryable;)V", "")]
		public unsafe void Execute (global::Square.LeakCanary.IRetryable p0)
		{
			if (id_execute_Lcom_meldevel_leakcanary_Retryable_ == IntPtr.Zero)
				id_execute_Lcom_meldevel_leakcanary_Retryable_ = JNIEnv.GetMethodID (class_ref, "execute", "(Lcom/meldevel/leakcanary/Retryable;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The retryable is passed by its Java reference; the call returns nothing, so no
				// result is wrapped.
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_execute_Lcom_meldevel_leakcanary_Retryable_, __args);
			} finally {
			}
		}
	}
}
