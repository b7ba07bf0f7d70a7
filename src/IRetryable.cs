/*
 * Binds the Java Retryable interface and its Result class in both directions. Managed code calls
 * Run on IRetryableInvoker, which calls the Java run method. When Java calls run on an object
 * whose managed peer implements IRetryable, the interface's connector names GetRunHandler on
 * IRetryableInvoker, and its delegate n_Run calls the managed Run. RetryableResult exposes the
 * Java DONE and RETRY constants. Class handles and method and field IDs are looked up once and
 * cached in static fields.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='Retryable']"
	[Register ("com/meldevel/leakcanary/Retryable", "", "Square.LeakCanary.IRetryableInvoker")]
	public interface IRetryable : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='Retryable']/method[@name='run' and count(parameter)=0]"
		[Register ("run", "()Lcom/meldevel/leakcanary/Retryable$Result;", "GetRunHandler:Square.LeakCanary.IRetryableInvoker, LeakCanary")]
		global::Square.LeakCanary.RetryableResult Run ();
	}

	/// <summary>
	/// Wraps a Java Retryable that has no managed peer type, and holds the connector through which Java
	/// calls run() on a managed implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/Retryable", DoNotGenerateAcw=true)]
	internal class IRetryableInvoker : global::Java.Lang.Object, global::Square.LeakCanary.IRetryable {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/Retryable", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IRetryableInvoker); }
		}

		public IRetryableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static Delegate cb_run;
#pragma warning disable 0169
		/// <summary>
		/// Reached only through reflection from the connector string, so it has no callers in
		/// source; the delegate is made on the first request and reused after that.
		/// </summary>
		static Delegate GetRunHandler ()
		{
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Run);
			return cb_run;
		}

		static IntPtr n_Run (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the handle with the caller; this finds the managed object that
			// stands for the Java one.
			global::Square.LeakCanary.IRetryable __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IRetryable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null result becomes IntPtr.Zero.
			return JNIEnv.ToLocalJniHandle (__this.Run ());
		}
#pragma warning restore 0169

		static IntPtr id_run;
		/// <summary>
		/// This class's Register sets DoNotGenerateAcw, so the runtime skips it when looking for a
		/// connector. This call therefore goes to the Java run method instead of looping back
		/// through n_Run.
		/// </summary>
		public global::Square.LeakCanary.RetryableResult Run ()
		{
			if (id_run == IntPtr.Zero)
				id_run = JNIEnv.GetMethodID (class_ref, "run", "()Lcom/meldevel/leakcanary/Retryable$Result;");
			// TransferLocalRef gives the returned reference to the new wrapper.
			return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RetryableResult> (JNIEnv.CallObjectMethod (Handle, id_run), JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='Retryable.Result']"
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/Retryable$Result", DoNotGenerateAcw=true)]
	public sealed class RetryableResult : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/meldevel/leakcanary/Retryable$Result", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RetryableResult); }
		}

		internal RetryableResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr DONE_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='Retryable.Result']/field[@name='DONE']"
		[Register ("DONE")]
		public static global::Square.LeakCanary.RetryableResult Done {
			get {
				// Only the field ID is cached; each read fetches the Java field again and wraps
				// it.
				if (DONE_jfieldId == IntPtr.Zero)
					DONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DONE", "Lcom/meldevel/leakcanary/Retryable$Result;");
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RetryableResult> (JNIEnv.GetStaticObjectField (class_ref, DONE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr RETRY_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.meldevel.leakcanary']/class[@name='Retryable.Result']/field[@name='RETRY']"
		[Register ("RETRY")]
		public static global::Square.LeakCanary.RetryableResult Retry {
			get {
				// Same lookup as Done, for the RETRY field.
				if (RETRY_jfieldId == IntPtr.Zero)
					RETRY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RETRY", "Lcom/meldevel/leakcanary/Retryable$Result;");
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RetryableResult> (JNIEnv.GetStaticObjectField (class_ref, RETRY_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
