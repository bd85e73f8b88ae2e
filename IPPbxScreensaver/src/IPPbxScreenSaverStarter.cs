using System;
using System.Reflection;
using System.Diagnostics;
using System.Configuration;
using System.Windows.Forms;

namespace IPPbxScreensaver {
	public sealed class IPPbxScreenSaverStarter {
		/// <summary>
		/// A private constructor keeps the class from being instantiated, so only the static entry
		/// point is used.
		/// </summary>
		private IPPbxScreenSaverStarter() {
		}

		[STAThread]
		static void Main(string[] args) {
			string execName = null;

			try {
				// This is the path of the assembly to run. An ArgumentException from the lookup is
				// swallowed, so execName stays null.
				execName =  ConfigurationManager.AppSettings["MainExe"];

			}
			catch ( ArgumentException ) {
			}
				
			if (execName == null || execName.Length == 0) {
				MessageBox.Show("Screen Saver main executable not configured. Check your configuration.", 
				    "Screen Saver",
				    MessageBoxButtons.OK,
				    MessageBoxIcon.Warning);
				return;
			}


			try {
				// The loaded program's entry point receives this process's command-line arguments
				// as its single parameter.
				Assembly asm = Assembly.LoadFrom(execName);
				MethodInfo mi = asm.EntryPoint;
				mi.Invoke(null, new object[] {args});
			}
			// A missing or broken main executable is traced like a failure of the program itself.
			catch (Exception e) when (e is ApplicationException || e is System.IO.IOException || e is BadImageFormatException) {
				Trace.WriteLine(e.ToString());
				// Each nested inner exception is traced in turn, outermost first.
				for (Exception inner = e.InnerException;
					inner != null;
					inner = inner.InnerException) {
					Trace.WriteLine(inner.ToString());
				}
			}
		}
	}
}
