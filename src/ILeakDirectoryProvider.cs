/*
 * Exposes the Java LeakDirectoryProvider interface to managed code and adapts Java objects that
 * implement it. ILeakDirectoryProviderInvoker wraps a Java object: it checks the object's type,
 * keeps a global reference to its runtime class, and resolves method IDs per instance against that
 * class. The static n_ methods handle the opposite direction. Java calls them through the
 * Get*Handler connectors named in the Register attributes, and they forward to the managed
 * implementation, converting lists and files to JNI local references on return.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='LeakDirectoryProvider']"
	[Register ("com/meldevel/leakcanary/LeakDirectoryProvider", "", "Square.LeakCanary.ILeakDirectoryProviderInvoker")]
	public interface ILeakDirectoryProvider : IJavaObject, IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='LeakDirectoryProvider']/method[@name='clearLeakDirectory' and count(parameter)=0]"
		[Register ("clearLeakDirectory", "()V", "GetClearLeakDirectoryHandler:Square.LeakCanary.ILeakDirectoryProviderInvoker, LeakCanary")]
		void ClearLeakDirectory ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='LeakDirectoryProvider']/method[@name='listFiles' and count(parameter)=1 and parameter[1][@type='java.io.FilenameFilter']]"
		[Register ("listFiles", "(Ljava/io/FilenameFilter;)Ljava/util/List;", "GetListFiles_Ljava_io_FilenameFilter_Handler:Square.LeakCanary.ILeakDirectoryProviderInvoker, LeakCanary")]
		IList<Java.IO.File> ListFiles (Java.IO.IFilenameFilter p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='LeakDirectoryProvider']/method[@name='newHeapDumpFile' and count(parameter)=0]"
		[Register ("newHeapDumpFile", "()Ljava/io/File;", "GetNewHeapDumpFileHandler:Square.LeakCanary.ILeakDirectoryProviderInvoker, LeakCanary")]
		Java.IO.File NewHeapDumpFile ();

	}

	/// <summary>
	/// Used when a Java object that implements LeakDirectoryProvider reaches managed code without a
	/// more specific managed wrapper type.
	/// </summary>
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/LeakDirectoryProvider", DoNotGenerateAcw=true)]
	internal class ILeakDirectoryProviderInvoker : global::Java.Lang.Object, global::Square.LeakCanary.ILeakDirectoryProvider {
		/// <summary>
		/// Resolved once when the type initializes. Validate uses it to check that each wrapped
		/// handle really implements the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/meldevel/leakcanary/LeakDirectoryProvider");

		/// <summary>
		/// Global reference to the concrete class of the wrapped object, not the interface. It is
		/// owned by this instance and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ILeakDirectoryProviderInvoker); }
		}

		public static global::Square.LeakCanary.ILeakDirectoryProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ILeakDirectoryProvider> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle. A handle whose object does not
		/// implement LeakDirectoryProvider raises InvalidCastException naming the actual Java
		/// class, and no wrapper is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.meldevel.leakcanary.LeakDirectoryProvider"));
			return handle;
		}

		/// <summary>
		/// Setting class_ref to zero after deleting it keeps a repeated Dispose from deleting the
		/// same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference. It is promoted to a global reference so it
		/// outlives this JNI frame, then the local one is freed right away.
		/// </summary>
		public ILeakDirectoryProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_clearLeakDirectory;
#pragma warning disable 0169
		/// <summary>
		/// Returns one delegate that is created on first request and cached in
		/// cb_clearLeakDirectory.
		/// </summary>
		static Delegate GetClearLeakDirectoryHandler ()
		{
			if (cb_clearLeakDirectory == null)
				cb_clearLeakDirectory = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearLeakDirectory);
			return cb_clearLeakDirectory;
		}

		static void n_ClearLeakDirectory (IntPtr jnienv, IntPtr native__this)
		{
			global::Square.LeakCanary.ILeakDirectoryProvider __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ILeakDirectoryProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearLeakDirectory ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is cached per instance rather than statically, because class_ref can be a
		/// different concrete class for each wrapped object.
		/// </summary>
		IntPtr id_clearLeakDirectory;
		public void ClearLeakDirectory ()
		{
			if (id_clearLeakDirectory == IntPtr.Zero)
				id_clearLeakDirectory = JNIEnv.GetMethodID (class_ref, "clearLeakDirectory", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clearLeakDirectory);
		}

		static Delegate cb_listFiles_Ljava_io_FilenameFilter_;
#pragma warning disable 0169
		static Delegate GetListFiles_Ljava_io_FilenameFilter_Handler ()
		{
			if (cb_listFiles_Ljava_io_FilenameFilter_ == null)
				cb_listFiles_Ljava_io_FilenameFilter_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ListFiles_Ljava_io_FilenameFilter_);
			return cb_listFiles_Ljava_io_FilenameFilter_;
		}

		/// <summary>
		/// Java calls this on a managed implementation. The filter is wrapped without taking
		/// ownership of its reference.
		/// </summary>
		static IntPtr n_ListFiles_Ljava_io_FilenameFilter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Square.LeakCanary.ILeakDirectoryProvider __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ILeakDirectoryProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.IFilenameFilter p0 = global::Java.Lang.Object.GetObject<global::Java.IO.IFilenameFilter> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed IList is turned into a Java list and returned as a local reference,
			// which the Java caller receives as the method result.
			return JavaList<global::Java.IO.File>.ToLocalJniHandle (__this.ListFiles (p0));
		}
#pragma warning restore 0169

		IntPtr id_listFiles_Ljava_io_FilenameFilter_;
		public unsafe global::System.Collections.Generic.IList<global::Java.IO.File> ListFiles (global::Java.IO.IFilenameFilter p0)
		{
			if (id_listFiles_Ljava_io_FilenameFilter_ == IntPtr.Zero)
				id_listFiles_Ljava_io_FilenameFilter_ = JNIEnv.GetMethodID (class_ref, "listFiles", "(Ljava/io/FilenameFilter;)Ljava/util/List;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// TransferLocalRef gives the returned Java list's local reference to the managed
			// JavaList, which becomes responsible for it.
			return JavaList<global::Java.IO.File>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_listFiles_Ljava_io_FilenameFilter_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_newHeapDumpFile;
#pragma warning disable 0169
		static Delegate GetNewHeapDumpFileHandler ()
		{
			if (cb_newHeapDumpFile == null)
				cb_newHeapDumpFile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NewHeapDumpFile);
			return cb_newHeapDumpFile;
		}

		static IntPtr n_NewHeapDumpFile (IntPtr jnienv, IntPtr native__this)
		{
			global::Square.LeakCanary.ILeakDirectoryProvider __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ILeakDirectoryProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed File is returned to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.NewHeapDumpFile ());
		}
#pragma warning restore 0169

		IntPtr id_newHeapDumpFile;
		public global::Java.IO.File NewHeapDumpFile ()
		{
			if (id_newHeapDumpFile == IntPtr.Zero)
				id_newHeapDumpFile = JNIEnv.GetMethodID (class_ref, "newHeapDumpFile", "()Ljava/io/File;");
			// The File wrapper takes over the returned local reference through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Java.IO.File> (JNIEnv.CallObjectMethod  (Handle, id_newHeapDumpFile), JniHandleOwnership.TransferLocalRef);
		}

	}

}
