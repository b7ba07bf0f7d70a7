using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='DebuggerControl']"
	[Register ("com/meldevel/leakcanary/DebuggerControl", "", "")]
	public interface IDebuggerControl : IJavaObject {
		bool IsDebuggerAttached {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='DebuggerControl']/method[@name='isDebuggerAttached' and count(parameter)=0]"
			[Register ("isDebuggerAttached", "()Z", "")] get;
		}
	}
}
