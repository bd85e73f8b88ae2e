using System;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using Xunit;

namespace IPPbxScreensaver.Tests {
	public class PreviewTests {
		private static Process Start(string program, string arguments) {
			return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
		}

		/// <summary>
		/// An xev window stands in for the desktop's settings window that hosts the preview, which
		/// the launcher starts as the desktop does.
		/// </summary>
		[Fact]
		public void PreviewDrawsTheRingFramesCentredAndEndsWithTheHostWindow() {
			using (Process host = Start("xev", "-geometry 152x112+40+40"))
			using (Process preview = Start("mono", "IPPbxScreensaver.exe /p " + Convert.ToUInt32(Regex.Match(host.StandardOutput.ReadLine(), "0x[0-9a-f]+").Value, 16))) {
				try {
					// The two frames of ring.gif are plain light and dark grey; the centre is (116,96).
					Assert.True(Setup.WaitFor(() => Setup.ScreenPixel(116, 96).ToArgb() == Color.FromArgb(0xc0, 0xc0, 0xc0).ToArgb()));
					Assert.True(Setup.WaitFor(() => Setup.ScreenPixel(116, 96).ToArgb() == Color.FromArgb(0x40, 0x40, 0x40).ToArgb()));
					Assert.NotEqual(Setup.ScreenPixel(116, 96), Setup.ScreenPixel(86, 96));

					host.Kill();
					Assert.True(preview.WaitForExit(10000), "the preview did not end with its host window");
				}
				finally {
					foreach (Process p in new[] { host, preview }) {
						if (!p.HasExited) {
							p.Kill();
						}
					}
				}
			}
		}
	}
}
