using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one display, one settings file and the line manager's environment variable.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IPPbxScreensaver.Tests {
	/// <summary>
	/// Runs a form on its own UI thread with Application.Run, as the program does, or modally, and
	/// lets a test reach its controls by name.
	/// </summary>
	sealed class FormHost : IDisposable {
		private readonly Thread thread;

		public FormHost(Func<Form> create, bool modal = false) {
			ManualResetEvent shown = new ManualResetEvent(false);
			thread = new Thread(() => {
				Form = create();
				Form.Shown += delegate { shown.Set(); };
				if (modal) {
					Form.ShowDialog();
				} else {
					Application.Run(Form);
				}
				shown.Set();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(shown.WaitOne(20000), "the form was not shown");
		}

		public Form Form { get; private set; }

		public Control this[string name] {
			get { return Form.Controls.Find(name, true)[0]; }
		}

		public T On<T>(Func<T> read) {
			return (T)Form.Invoke(read);
		}

		public void Do(Action act) {
			Form.Invoke(act);
		}

		/// <summary>
		/// Raises a control's event through its protected On... method, as user input would.
		/// </summary>
		public void Raise(string control, string method, EventArgs e) {
			Control c = control == null ? Form : this[control];
			Do(() => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e }));
		}

		public bool Ended(int milliseconds = 5000) {
			return thread.Join(milliseconds);
		}

		public void Dispose() {
			if (thread.IsAlive) {
				try {
					Form.BeginInvoke(new Action(Form.Close));
				}
				catch (InvalidOperationException) {
				}
				thread.Join(10000);
			}
		}
	}

	/// <summary>
	/// The settings file, the line manager's script and the standard output, set up for a test.
	/// </summary>
	static class Setup {
		private static readonly string root = Path.Combine(Path.GetTempPath(), "IPPbxScreensaver.Tests." + Process.GetCurrentProcess().Id);

		static Setup() {
			// Mono takes ApplicationData from here: the settings file lands below root.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
		}

		public static string SettingsFile {
			get { return Path.Combine(root, "Oblero", "IPPbxScreensaver", "IPPbxScreensaverConfig.xml"); }
		}

		/// <summary>
		/// Writes the settings file with the given elements, or deletes it for none.
		/// </summary>
		public static void Settings(params string[] elements) {
			File.Delete(SettingsFile);
			if (elements.Length > 0) {
				Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
				File.WriteAllText(SettingsFile, "<IPPbxScreensaverConfig xmlns=\"http://www.oblero.example/IPPbxScreensaverConfig\">"
					+ String.Concat(elements) + "</IPPbxScreensaverConfig>");
			}
		}

		/// <summary>
		/// Names a call script for the line manager, which is then up; null leaves it down.
		/// </summary>
		public static void Script(params string[] steps) {
			string path = null;
			if (steps != null) {
				path = Folder("script") + "/script.txt";
				File.WriteAllLines(path, steps);
			}
			Environment.SetEnvironmentVariable("CLMGR_SCRIPT", path);
		}

		/// <summary>
		/// An empty folder of its own below root.
		/// </summary>
		public static string Folder(string name) {
			string path = Path.Combine(root, name);
			if (Directory.Exists(path)) {
				Directory.Delete(path, true);
			}
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// Collects from now on what is written on the standard output.
		/// </summary>
		public static StringWriter Output() {
			StringWriter output = new StringWriter();
			Console.SetOut(TextWriter.Synchronized(output));
			return output;
		}

		/// <summary>
		/// The colour that the screen shows at a point.
		/// </summary>
		public static Color ScreenPixel(int x, int y) {
			using (Bitmap pixel = new Bitmap(1, 1)) {
				using (Graphics g = Graphics.FromImage(pixel)) {
					g.CopyFromScreen(new Point(x, y), Point.Empty, new Size(1, 1));
				}
				return pixel.GetPixel(0, 0);
			}
		}

		public static bool WaitFor(Func<bool> condition, int milliseconds = 10000) {
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < milliseconds) {
				if (condition()) {
					return true;
				}
				Thread.Sleep(50);
			}
			return condition();
		}
	}
}
