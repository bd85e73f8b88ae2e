/*
 * Runs the full-screen saver in tips, single-picture and random-picture modes, with an empty call
 * script, so the line manager is up but never raises anything. Saver writes the settings before
 * creating the form. Picture tests write one-colour images with Picture and then sample the real
 * screen pixel at the centre of the picture box, so they need a live display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IPPbxScreensaverMain;
using Xunit;

namespace IPPbxScreensaver.Tests {
	/// <summary>
	/// The full-screen saver in its three modes, with the line manager up and idle.
	/// </summary>
	public class ScreensaverTests {
		public ScreensaverTests() {
			// With no arguments, params gives an empty array, not null, so an empty script file is
			// written and named.
			Setup.Script();
		}

		private static FormHost Saver(string mode, params string[] more) {
			Setup.Settings(new[] { "<Mode>" + mode + "</Mode>" }.Concat(more).ToArray());
			return new FormHost(() => new IPPbxScreenSaverForm());
		}

		/// <summary>
		/// A picture of one colour: a .jpg is saved as a JPEG, which loads as a 24-bit image.
		/// </summary>
		private static string Picture(string folder, string name, int width, int height, Color colour) {
			string path = Path.Combine(folder, name);
			using (Bitmap bitmap = new Bitmap(width, height)) {
				using (Graphics g = Graphics.FromImage(bitmap)) {
					g.Clear(colour);
				}
				// The extension picks the format: .jpg files are saved as JPEG, and any other name
				// as PNG.
				bitmap.Save(path, name.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
			}
			return path;
		}

		/// <summary>
		/// Whether the screen shows the colour at the centre of the picture box, once it is painted.
		/// </summary>
		private static bool OnScreen(FormHost saver, PictureBox box, Color colour) {
			// The centre is turned into screen coordinates on the UI thread, once, before polling.
			Point centre = saver.On(() => box.PointToScreen(new Point(box.Width / 2, box.Height / 2)));
			return Setup.WaitFor(() => {
				Color c = Setup.ScreenPixel(centre.X, centre.Y);
				// The channel differences must sum to less than 24, which allows for JPEG colour
				// shifts. For example, yellow (255,255,0) read back as (250,252,8) gives 5+3+8=16,
				// which passes.
				return Math.Abs(c.R - colour.R) + Math.Abs(c.G - colour.G) + Math.Abs(c.B - colour.B) < 24;
			}, 3000);
		}

		[Fact]
		public void TipsModeShowsEveryTipOnceBeforeAnyRepeatsAndOtherKeysClose() {
			// A tip's title is the first ';'-separated field of its line in Tips.txt.
			string[] titles = File.ReadAllLines("Tips.txt").Select(l => l.Split(';')[0]).ToArray();
			using (FormHost saver = Saver("DisplayTips", "<ChangeInterval>300</ChangeInterval>")) {
				Assert.Equal(Color.Black, saver.Form.BackColor);
				Assert.Equal(Screen.PrimaryScreen.Bounds, saver.On(() => saver.Form.Bounds));
				List<string> shown = new List<string>();
				for (int i = 0; i < titles.Length; i++) {
					shown.Add(saver.On(() => saver["labelTipTitle"].Text));
					Rectangle panel = saver.On(() => saver["panelTipWindow"].Bounds);
					Assert.True(saver.Form.ClientRectangle.Contains(panel), panel + " is off the screen");
					// N shows the next tip without closing; one press per title gives
					// titles.Length tips.
					saver.Raise(null, "OnKeyDown", new KeyEventArgs(Keys.N));
				}
				// The sorted lists must be equal, so the shown titles are a permutation of the
				// file's titles, with none missing or repeated.
				Assert.Equal(titles.OrderBy(t => t), shown.OrderBy(t => t));

				// Any other key, such as A, closes the saver.
				saver.Raise(null, "OnKeyDown", new KeyEventArgs(Keys.A));
				Assert.True(saver.Ended());
			}
		}

		[Fact]
		public void TipChangesEveryChangeInterval() {
			// An interval of 1 means one second, so a change is awaited for up to three seconds.
			using (FormHost saver = Saver("DisplayTips", "<ChangeInterval>1</ChangeInterval>")) {
				string first = saver.On(() => saver["labelTipTitle"].Text);
				Assert.True(Setup.WaitFor(() => saver.On(() => saver["labelTipTitle"].Text) != first, 3000));
			}
		}

		/// <summary>
		/// The first mouse event, at the pointer, only records the place; Mono gives every move a
		/// click count of 1.
		/// </summary>
		[Theory]
		[InlineData(10, 10, MouseButtons.None, true)]
		[InlineData(0, 0, MouseButtons.Left, true)]
		[InlineData(0, 0, MouseButtons.None, false)]
		public void SecondMouseMoveOrAClickCloses(int dx, int dy, MouseButtons button, bool closes) {
			using (FormHost saver = Saver("DisplayTips")) {
				Point p = saver.On(() => saver.Form.PointToClient(Cursor.Position));
				// The first move, at the pointer's own place, only records the position and must
				// not close the saver.
				saver.Raise(null, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 1, p.X, p.Y, 0));
				Assert.False(saver.Ended(200));
				// The second event is offset by (dx,dy). A move of (10,10) closes the saver, a
				// left click in place closes it, and a move to the same point does not.
				saver.Raise(null, button == MouseButtons.None ? "OnMouseMove" : "OnMouseDown", new MouseEventArgs(button, 1, p.X + dx, p.Y + dy, 0));
				Assert.Equal(closes, saver.Ended(1000));
			}
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void PictureModeShowsThePictureOrTheErrorPicture(bool loads) {
			string folder = Setup.Folder("picture");
			// In the failing case, missing.png is never created.
			string picture = loads ? Picture(folder, "one.jpg", 40, 30, Color.Yellow) : Path.Combine(folder, "missing.png");
			using (FormHost saver = Saver("DisplayPicture", "<Picture>" + picture + "</Picture>")) {
				PictureBox box = (PictureBox)saver["pictureBoxPicture"];
				Assert.True(saver.On(() => box.Visible && !saver["panelTipWindow"].Visible));
				Image error = saver.On(() => ((PictureBox)saver["pictureBoxErrorImage"]).Image);
				Image shown = saver.On(() => box.Image);
				// A failed load shows the error picture's own Image object, not a copy.
				Assert.Equal(!loads, ReferenceEquals(error, shown));
				if (loads) {
					Assert.Equal(new Size(40, 30), shown.Size);
					Assert.True(OnScreen(saver, box, Color.Yellow), "the JPEG is not on the screen");
				}
			}
		}

		[Fact]
		public void RandomPicturesComeInTurnAndLargeOnesAreShrunk() {
			string folder = Setup.Folder("pictures");
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Picture(folder, "small.jpg", 40, 30, Color.Yellow);
			// The large picture is twice the screen size in each direction, so it must be shrunk,
			// and the text file beside it must not take one of the two turns.
			Picture(folder, "large.png", screen.Width * 2, screen.Height * 2, Color.Lime);
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a picture");
			using (FormHost saver = Saver("DisplayRandomPicture", "<PictureFolder>" + folder + "</PictureFolder>", "<ChangeInterval>300</ChangeInterval>")) {
				PictureBox box = (PictureBox)saver["pictureBoxPicture"];
				HashSet<int> widths = new HashSet<int>();
				for (int i = 0; i < 2; i++) {
					int width = saver.On(() => box.Image.Width);
					widths.Add(width);
					if (width > 40) {
						// A picture wider than 40 is the large one, shown stretched to exactly the
						// screen's size.
						Assert.Equal(screen.Size, saver.On(() => box.Size));
						Assert.Equal(PictureBoxSizeMode.StretchImage, saver.On(() => box.SizeMode));
					}
					Assert.True(OnScreen(saver, box, width > 40 ? Color.Lime : Color.Yellow), "picture " + width + " wide is not on the screen");
					saver.Raise(null, "OnKeyDown", new KeyEventArgs(Keys.N));
				}
				// Over the two turns, both pictures were seen.
				Assert.Equal(new[] { 40, screen.Width * 2 }, widths.OrderBy(w => w));
			}
		}

		[Fact]
		public void EmptyPictureFolderShowsTheErrorPicture() {
			string folder = Setup.Folder("empty");
			using (FormHost saver = Saver("DisplayRandomPicture", "<PictureFolder>" + folder + "</PictureFolder>")) {
				Assert.Same(saver.On(() => ((PictureBox)saver["pictureBoxErrorImage"]).Image), saver.On(() => ((PictureBox)saver["pictureBoxPicture"]).Image));
			}
		}
	}
}
