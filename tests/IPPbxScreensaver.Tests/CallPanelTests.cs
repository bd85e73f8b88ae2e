/*
 * Runs the saver form in tips mode while the line manager plays a call script, and checks the
 * new-call panel that ringing lines and group notification calls bring up. Each test writes its
 * script before the form is created, because the line manager reads CLMGR_SCRIPT in its
 * constructor and starts playing once the form subscribes. Script steps then arrive on the
 * player's own thread, so tests poll with Setup.WaitFor and read controls only through
 * FormHost.On, on the form's UI thread. Accepting and rejecting are checked through what the line
 * manager writes to standard output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IPPbxScreensaverMain;
using Xunit;

namespace IPPbxScreensaver.Tests {
	/// <summary>
	/// The saver in tips mode fed by the line manager stand-in's call script.
	/// </summary>
	public class CallPanelTests {
		/// <summary>
		/// The call labels put a name and a number on two lines joined by the platform's newline,
		/// so the expected texts are built with it too.
		/// </summary>
		private static readonly string NL = Environment.NewLine;

		/// <summary>
		/// A 300-second interval keeps the timer from changing the tip during a test, so tips
		/// change only by key or by call.
		/// </summary>
		public CallPanelTests() {
			Setup.Settings("<Mode>DisplayTips</Mode>", "<ChangeInterval>300</ChangeInterval>");
		}

		/// <summary>
		/// The script must exist before the form is created. Saver(null) passes a null array, which
		/// leaves CLMGR_SCRIPT unset, so the line manager reports itself down.
		/// </summary>
		private static FormHost Saver(params string[] script) {
			Setup.Script(script);
			return new FormHost(() => new IPPbxScreenSaverForm());
		}

		/// <summary>
		/// Waits up to ten seconds for the panel to match, because the step that shows or hides it
		/// runs on the player thread.
		/// </summary>
		private static bool PanelShown(FormHost saver, bool shown) {
			return Setup.WaitFor(() => saver.On(() => saver["panelNewCall"].Visible) == shown);
		}

		/// <summary>
		/// Tells later whether the tip was changed off the form's UI thread.
		/// </summary>
		private static Func<bool> TipChangedOffThread(FormHost saver) {
			// The handler runs on whichever thread sets the text. InvokeRequired is true off the
			// form's thread, and |= keeps any one such change recorded. It is attached through Do,
			// before the script can change the tip.
			bool offThread = false;
			saver.Do(() => saver["labelTipTitle"].TextChanged += delegate { offThread |= saver.Form.InvokeRequired; });
			return () => offThread;
		}

		/// <summary>
		/// Clicks Accept, checks that the saver closed and returns what the line manager wrote.
		/// </summary>
		private static string Accept(FormHost saver) {
			// Output is captured before the click, so the line written while the call is taken is
			// collected.
			var output = Setup.Output();
			saver.Do(() => ((Button)saver["buttonAccept"]).PerformClick());
			Assert.True(saver.Ended());
			return output.ToString();
		}

		/// <summary>
		/// In a picture mode too, only the error tip shows: the picture (here the error picture of
		/// a missing file) stays hidden.
		/// </summary>
		[Theory]
		[InlineData("DisplayTips")]
		[InlineData("DisplayPicture")]
		public void LineManagerDownShowsOnlyTheErrorTipWithItsTitleInRed(string mode) {
			// This overrides the constructor's tips-mode settings with the mode under test.
			Setup.Settings("<Mode>" + mode + "</Mode>", "<ChangeInterval>300</ChangeInterval>");
			// No script is named, so IsLineManagerUp is false and the form shows the error tip.
			using (FormHost saver = Saver(null)) {
				for (int tick = 0; tick < 3; tick++) {
					Assert.True(saver.On(() => saver["panelTipWindow"].Visible && !saver["pictureBoxPicture"].Visible));
					Assert.Equal("Error", saver.On(() => saver["labelTitle"].Text));
					Assert.Equal(Color.Red, saver.On(() => saver["labelTitle"].ForeColor));
					Assert.Equal("The Velvodex phone client cannot be reached", saver.On(() => saver["labelTipTitle"].Text));
					// N moves the rotation on but must neither close the saver nor replace the
					// error tip, which the next tick checks again.
					saver.Raise(null, "OnKeyDown", new KeyEventArgs(Keys.N));
				}
			}
		}

		[Fact]
		public void RingingLineShowsTheCentredCallPanel() {
			using (FormHost saver = Saver("ring;0;0301234567;Alice Example;200;Bob Builder;0307654321;Carol Forward",
				"wait;2500", "ring;1;0309999999;;201;Sales;;;group")) {
				Assert.True(Setup.WaitFor(() => saver.On(() => saver["labelNewCallTitle"].Text) == "New call" && saver["panelNewCall"].Visible));
				Assert.Equal("Alice Example" + NL + "0301234567", saver.On(() => saver["labelFrom"].Text));
				Assert.Equal("Bob Builder" + NL + "200", saver.On(() => saver["labelTo"].Text));
				Assert.True(saver.On(() => saver["labelRedirected"].Visible && saver["labelRedirectedTitle"].Visible));
				Assert.Equal("Carol Forward" + NL + "0307654321", saver.On(() => saver["labelRedirected"].Text));
				Rectangle panel = saver.On(() => saver.Form.RectangleToScreen(saver["panelNewCall"].Bounds));
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				// The panel centre may differ from the screen centre by one pixel, because halving
				// odd widths rounds down.
				Assert.InRange(panel.Left + panel.Width / 2 - screen.Width / 2, -1, 1);
				Assert.InRange(panel.Top + panel.Height / 2 - screen.Height / 2, -1, 1);
				Assert.False(saver.On(() => saver["panelTipWindow"].Visible));

				// The second ring replaces the panel's content with that of the group call.
				Assert.True(Setup.WaitFor(() => saver.On(() => saver["labelNewCallTitle"].Text) == "New group call"));
				// With an empty name, only the number is shown.
				Assert.Equal("0309999999", saver.On(() => saver["labelFrom"].Text));
				// Empty redirect fields hide both redirect labels.
				Assert.False(saver.On(() => saver["labelRedirected"].Visible || saver["labelRedirectedTitle"].Visible));
			}
		}

		[Fact]
		public void AcceptHooksTheLineOffAndClosesTheSaver() {
			using (FormHost saver = Saver("ring;2;0301234567;Alice Example;200;Bob Builder")) {
				Assert.True(PanelShown(saver, true));
				Assert.Contains("DispHookOff: line 2", Accept(saver));
			}
		}

		[Fact]
		public void EscapeOnAcceptRejectsTheCallAndTheRotationGoesOn() {
			using (FormHost saver = Saver("ring;1;0301234567;Alice Example;200;Bob Builder")) {
				Assert.True(PanelShown(saver, true));
				var output = Setup.Output();
				// Escape is sent to the focused Accept button, not to the form.
				saver.Raise("buttonAccept", "OnKeyDown", new KeyEventArgs(Keys.Escape));
				Assert.Contains("DispHookOn: line 1", output.ToString());
				Assert.False(saver.On(() => saver["panelNewCall"].Visible));
				Assert.True(saver.On(() => saver["panelTipWindow"].Visible));
				// The saver is still running half a second later.
				Assert.False(saver.Ended(500));
			}
		}

		[Fact]
		public void PanelGoesWhenTheLineStopsRinging() {
			using (FormHost saver = Saver("ring;0;0301234567;Alice Example;200;Bob Builder", "wait;1500", "idle;0")) {
				Func<bool> offThread = TipChangedOffThread(saver);
				Assert.True(PanelShown(saver, true));
				Assert.True(PanelShown(saver, false));
				Assert.True(saver.On(() => saver["panelTipWindow"].Visible));
				Assert.False(saver.Ended(500));
				Assert.False(offThread(), "the tip was changed off the UI thread");
			}
		}

		[Fact]
		public void GroupNotificationCallShowsGoesAndIsPickedUp() {
			// notify raises the group notification with parameter 1 and notifyend with 0. The
			// second notify brings the call back, so Accept has a call to pick up.
			using (FormHost saver = Saver("notify;0305555555;Dora Caller;210;Support", "wait;1500", "notifyend",
				"wait;1500", "notify;0305555555;Dora Caller;210;Support")) {
				Func<bool> offThread = TipChangedOffThread(saver);
				Assert.True(PanelShown(saver, true));
				Assert.Equal("Group call notification", saver.On(() => saver["labelNewCallTitle"].Text));
				Assert.Equal("Dora Caller" + NL + "0305555555", saver.On(() => saver["labelFrom"].Text));
				Assert.Equal("Support" + NL + "210", saver.On(() => saver["labelTo"].Text));
				Assert.True(PanelShown(saver, false));
				Assert.True(PanelShown(saver, true));
				Assert.False(offThread(), "the tip was changed off the UI thread");

				Assert.Contains("DispPickupGroupNotificationCall: line 0", Accept(saver));
			}
		}

		[Fact]
		public void MouseDoesNotCloseTheSaverWhileTheCallPanelIsShown() {
			// Outside a call, a second move elsewhere or a click would close the saver; while the
			// panel is shown, none of these may close it.
			using (FormHost saver = Saver("ring;0;0301234567;Alice Example;200;Bob Builder")) {
				Assert.True(PanelShown(saver, true));
				saver.Raise(null, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
				saver.Raise(null, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 150, 0));
				saver.Raise(null, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 150, 0));
				Assert.False(saver.Ended(500));
			}
		}
	}
}
