using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='HeapDumper']"
	[Register ("com/meldevel/leakcanary/HeapDumper", "", "")]
	public interface IHeapDumper : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.meldevel.leakcanary']/interface[@name='HeapDumper']/method[@name='dumpHeap' and count(parameter)=0]"
		[Register ("dumpHeap", "()Ljava/io/File;", "")]
		global::Java.IO.File DumpHeap ();
	}
}
