/*
 * Tests the settings dialog and the settings file it reads and writes. Each test first writes or
 * deletes the file through Setup.Settings. It then opens ConfigForm through FormHost, or builds a
 * new IPPbxScreensaverConfigHandler and reads its Config. Dialog tests act through FormHost on the
 * dialog's UI thread. File tests compare the file's text or the parsed values.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IPPbxScreensaverMain;
using Xunit;

namespace IPPbxScreensaver.Tests {
	/// <summary>
	/// The settings dialog and the settings file behind it.
	/// </summary>
	public class SettingsTests {
		private static FormHost Dialog() {
			return new FormHost(() => new ConfigForm());
		}

		private static bool Enabled(FormHost dialog, string control) {
			return dialog.On(() => dialog[control].Enabled);
		}

		[Theory]
		[InlineData("120", 120)]
		[InlineData("400", 145)]
		public void DialogShowsTheProgramAndTheSavedSettings(string interval, int shown) {
			Setup.Settings("<Mode>DisplayPicture</Mode>", "<Picture>/pictures/one.png</Picture>",
				"<PictureFolder>/pictures</PictureFolder>", "<ChangeInterval>" + interval + "</ChangeInterval>");
			using (FormHost dialog = Dialog()) {
				Assert.Equal("Velvodex IP PBX Screensaver", dialog.On(() => dialog["labelAppName"].Text));
				Assert.Equal("Copyright (c) Oblero", dialog.On(() => dialog["labelCopyright"].Text));
				Assert.Equal("1.0.0.0", dialog.On(() => dialog["labelVersion"].Text));
				Assert.True(dialog.On(() => ((RadioButton)dialog["radioButtonPicture"]).Checked));
				Assert.Equal("/pictures/one.png", dialog.On(() => dialog["textBoxPicture"].Text));
				Assert.Equal("/pictures", dialog.On(() => dialog["labelPictureFolder"].Text));
				Assert.Equal(shown, dialog.On(() => ((TrackBar)dialog["trackBarInterval"]).Value));
				Assert.Equal(shown + " seconds", dialog.On(() => dialog["labelInterval"].Text));
			}
		}

		[Fact]
		public void ChoosingAModeEnablesOnlyItsControls() {
			Setup.Settings("<Mode>DisplayTips</Mode>");
			string[] controls = { "textBoxPicture", "buttonSelectPicture", "labelPictureFolder", "buttonBrowseFolder" };
			using (FormHost dialog = Dialog()) {
				foreach (var mode in new[] { Tuple.Create("radioButtonTipMode", 0), Tuple.Create("radioButtonPicture", 1), Tuple.Create("radioButtonRandomPictures", 2) }) {
					dialog.Do(() => ((RadioButton)dialog[mode.Item1]).PerformClick());
					for (int i = 0; i < controls.Length; i++) {
						// Controls 0 and 1 (picture path) are enabled only in mode 1, and controls
						// 2 and 3 (folder) only in mode 2, since i/2 maps 0,1 to 0 and 2,3 to 1.
						// Tips mode, 0, enables none of them.
						Assert.Equal(mode.Item2 == 1 + i / 2, Enabled(dialog, controls[i]));
					}
				}
			}
		}

		[Fact]
		public void MovingTheTrackBarUpdatesTheLabel() {
			Setup.Settings("<ChangeInterval>10</ChangeInterval>");
			using (FormHost dialog = Dialog()) {
				dialog.Do(() => ((TrackBar)dialog["trackBarInterval"]).Value = 200);
				// Setting Value from code raises no Scroll event, so the test raises it the way a
				// drag would.
				dialog.Raise("trackBarInterval", "OnScroll", EventArgs.Empty);
				Assert.Equal("200 seconds", dialog.On(() => dialog["labelInterval"].Text));
			}
		}

		[Theory]
		[InlineData("buttonOK", true)]
		[InlineData("buttonCancel", false)]
		public void OkWritesTheSettingsAndCancelWritesNothing(string button, bool writes) {
			Setup.Settings("<Mode>DisplayTips</Mode>", "<ChangeInterval>10</ChangeInterval>");
			// The file's text is kept so that Cancel can be shown to leave it byte for byte
			// unchanged.
			string before = File.ReadAllText(Setup.SettingsFile);
			using (FormHost dialog = Dialog()) {
				dialog.Do(() => ((RadioButton)dialog["radioButtonRandomPictures"]).PerformClick());
				dialog.Do(() => ((TrackBar)dialog["trackBarInterval"]).Value = 120);
				dialog.Do(() => ((Button)dialog[button]).PerformClick());
				Assert.True(dialog.Ended());
			}
			// A new handler reads the file after the dialog has closed.
			IPPbxScreensaverConfig saved = new IPPbxScreensaverConfigHandler().Config;
			Assert.Equal(writes, before != File.ReadAllText(Setup.SettingsFile));
			Assert.Equal(writes ? IPPbxScreensaverConfig.ScreensaverMode.DisplayRandomPicture : IPPbxScreensaverConfig.ScreensaverMode.DisplayTips, saved.Mode);
			Assert.Equal(writes ? 120 : 10, saved.ChangeInterval);
		}

		/// <summary>
		/// Shown modally too, the dialog stays open after the folder browser, so OK can save.
		/// </summary>
		[Fact]
		public void BrowsingForTheFolderKeepsTheModalDialogOpen() {
			Setup.Settings("<Mode>DisplayRandomPicture</Mode>");
			using (FormHost dialog = new FormHost(() => new ConfigForm(), true)) {
				// BeginInvoke is needed because the folder browser is modal: an Invoke would wait
				// until the browser closed, and the test could not close it.
				dialog.Form.BeginInvoke(new Action(((Button)dialog["buttonBrowseFolder"]).PerformClick));
				Form browser = null;
				// Any open form other than the dialog is taken to be the folder browser.
				Assert.True(Setup.WaitFor(() => (browser = dialog.On(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog.Form))) != null));
				dialog.Do(browser.Close);
				Assert.False(dialog.Ended(1000), "the dialog closed after browsing");
				dialog.Do(() => ((Button)dialog["buttonOK"]).PerformClick());
				Assert.True(dialog.Ended());
			}
		}

		[Fact]
		public void ReadingWithNoFileWritesTheDefaults() {
			// With no file, reading Config must both return the defaults and write them out.
			Setup.Settings();
			IPPbxScreensaverConfig config = new IPPbxScreensaverConfigHandler().Config;
			Assert.Equal(IPPbxScreensaverConfig.ScreensaverMode.DisplayTips, config.Mode);
			string written = File.ReadAllText(Setup.SettingsFile);
			Assert.Contains("<Mode>DisplayTips</Mode>", written);
			Assert.Contains("<ChangeInterval>10</ChangeInterval>", written);
		}

		[Fact]
		public void EachElementIsReadOnItsOwn() {
			// An unknown mode falls back to DisplayTips while Picture is still read.
			// ChangeInterval and PictureFolder are absent and keep their defaults.
			Setup.Settings("<Mode>Slideshow</Mode>", "<Picture>/pictures/one.png</Picture>");
			IPPbxScreensaverConfig config = new IPPbxScreensaverConfigHandler().Config;
			Assert.Equal(IPPbxScreensaverConfig.ScreensaverMode.DisplayTips, config.Mode);
			Assert.Equal("/pictures/one.png", config.Picture);
			Assert.Equal(10, config.ChangeInterval);
			Assert.Equal(new IPPbxScreensaverConfig().PictureFolder, config.PictureFolder);
		}

		[Fact]
		public void NonNumericIntervalThrows() {
			// A non-numeric interval is not replaced by the default: reading Config throws.
			Setup.Settings("<ChangeInterval>soon</ChangeInterval>");
			Assert.Throws<FormatException>(() => new IPPbxScreensaverConfigHandler().Config);
		}
	}
}
