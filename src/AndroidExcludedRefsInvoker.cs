/*
 * Wraps a Java AndroidExcludedRefs object reached only through a handle, and reports its own type
 * as the threshold type the runtime checks when dispatching members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Square.LeakCanary {
	[global::Android.Runtime.Register ("com/meldevel/leakcanary/AndroidExcludedRefs", DoNotGenerateAcw=true)]
	internal class AndroidExcludedRefsInvoker : global::Square.LeakCanary.AndroidExcludedRefs {
		public AndroidExcludedRefsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (AndroidExcludedRefsInvoker); }
		}
	}
}
