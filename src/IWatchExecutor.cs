using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='WatchExecutor']"
	[Register ("com/meldevel/leakcanary/WatchExecutor", "", "")]
	public interface IWatchExecutor : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='WatchExecutor']/method[@name='execute' and count(parameter)=1 and parameter[1][@type='com.meldevel.leakcanary.Retryable']]"
		[Register ("execute", "(Lcom/meldevel/leakcanary/Retryable;)V", "")]
		void Execute (global::Square.LeakCanary.IRetryable p0);
	}
}
