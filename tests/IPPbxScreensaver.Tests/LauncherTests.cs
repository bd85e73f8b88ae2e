/*
 * Calls the launcher's non-public static Main by reflection on an STA thread, with /c or /s, and
 * checks which form opened first. An Application.Idle handler closes that form so that Main
 * returns and the thread ends. Settings are deleted, and an empty script leaves the line manager
 * up but silent.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IPPbxScreensaver.Tests {
	public class LauncherTests {
		[Theory]
		[InlineData("/c", "ConfigForm")]
		[InlineData("/s", "IPPbxScreenSaverForm")]
		public void LauncherRunsTheConfiguredProgramWithItsArguments(string argument, string expectedForm) {
			Setup.Settings();
			Setup.Script();
			string opened = null;
			EventHandler closeFirstForm = null;
			closeFirstForm = delegate {
				if (Application.OpenForms.Count > 0) {
					// The handler removes itself first, so it acts only on the first form seen.
					Application.Idle -= closeFirstForm;
					opened = Application.OpenForms[0].GetType().Name;
					Application.OpenForms[0].Close();
				}
			};
			Thread desktop = new Thread(() => {
				Application.Idle += closeFirstForm;
				typeof(IPPbxScreenSaverStarter).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
					.Invoke(null, new object[] { new string[] { argument } });
			});
			desktop.SetApartmentState(ApartmentState.STA);
			desktop.Start();

			Assert.True(desktop.Join(20000), "the launcher did not end");
			Assert.Equal(expectedForm, opened);
		}
	}
}
