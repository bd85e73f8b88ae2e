/*
 * Runs a full-screen screensaver that shows a random tip from a text file, one configured picture,
 * or random pictures from a folder, and moves the shown control to a random spot on a random
 * screen at each timer tick or N key. It also connects to a line manager. Line-state and
 * group-call notifications go through a static synchronized queue to a pool thread, which reads
 * the call details and uses Invoke to show or hide a new-call panel on the UI thread. While no
 * call panel is shown, mouse movement, a click or any key except N closes the form. Main chooses
 * the configuration dialog, the preview or the full screensaver from the first argument.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CLMGRLib;
using System.Text;
using System.Globalization;
using System.Configuration;

namespace IPPbxScreensaverMain {
    public partial class IPPbxScreenSaverForm : System.Windows.Forms.Form {
		/// <summary>
		/// OnLineMgrNotification casts its int message to this enum, so the order of the names sets
		/// their values: the first is 0 and each following name is one more. Only the line-state
		/// and group-call values are acted on.
		/// </summary>
		private enum CLMgrMessages{CLMgrLineStateChangedMessage=0,
									CLMgrLineSelectionChangedMessage,
									CLMgrLineDetailsChangedMessage,
									CLMgrUserDataChangedMessage,
									CLMgrCallDetailsMessage,
									CLMgrServerDownMessage,
									CLMgrServerUpMessage,
									CLMgrWaveDeviceChanged,
									CLMgrGroupCallNotificationMessage,
									CLMgrNameKeyStateChangedMessage,
									CLMgrNumberOfLinesChangedMessage,
									CLMgrClientShutDownRequest,
									CLMgrPowerSuspendMessage,
									CLMgrPowerResumeMessage,
									CLMgrHandsetStateChangedMessage,
									CLMgrCallbackOnBusyNotification,
									CLMgrAsyncErrorMessage};
		/// <summary>
		/// One tip line read by InitTips. Its title and description already have each "&amp;"
		/// doubled, so a label shows the character instead of treating it as a mnemonic marker.
		/// </summary>
		private class Tip {
			private string title;
			private string description;

			public Tip(){}

			public Tip(string t, string d) {
				this.title = t;
				this.description = d;
			}

			public string Title {
				get { return(this.title); }
			}

			public string Description {
				get { return(this.description); }
			}
		}

		/// <summary>
		/// Carries one notification from OnLineMgrNotification through the static queue to the pool
		/// thread. Form tells the static WorkItemFunc which instance should process it.
		/// </summary>
		private class ClientEvent {
			public IPPbxScreenSaverForm Form;
			public CLMgrMessages Msg;
			public int Param;

			public ClientEvent(IPPbxScreenSaverForm f, CLMgrMessages m, int p) {
				this.Form  = f;
				this.Msg   = m;
				this.Param = p;
			}
		}

		/// <summary>
		/// Call details copied on the pool thread and handed to NewCall on the UI thread. Every
		/// string starts empty, so a field that is never set still passes NewCall's Length tests as
		/// empty.
		/// </summary>
		private class CallParams {
			private CallType type;
			private String fromNumber;
			private String fromName;
			private String toNumber;
			private String toName;
			private String redirectedFromNumber;
			private String redirectedFromName;

			public CallParams(){
				fromNumber = "";
				fromName = "";
				toNumber = "";
				toName = "";
				redirectedFromNumber = "";
				redirectedFromName = "";
			}

			public String FromNumber
			{
				set { fromNumber = value; }
				get { return(fromNumber); }
			}

			public String FromName
			{
				set { fromName = value; }
				get { return(fromName); }
			}

			public String ToNumber
			{
				set { toNumber = value; }
				get { return(toNumber); }
			}

			public String ToName
			{
				set { toName = value; }
				get { return(toName); }
			}

			public String RedirectedFromNumber
			{
				set { redirectedFromNumber = value; }
				get { return(redirectedFromNumber); }
			}

			public String RedirectedFromName
			{
				set { redirectedFromName = value; }
				get { return(redirectedFromName); }
			}

			public CallType Type
			{
				set { type = value; }
				get { return(type); }
			}
		}

		/// <summary>
		/// Selects the title that NewCall puts on the call panel.
		/// </summary>
		public enum CallType {Normal, Notification, Group, Secondary};

		private CLMGRLib.ClientLineMgrClass clmgr;
		/// <summary>
		/// The line last seen ringing. It is set and cleared on the pool thread and read by the
		/// button handlers on the UI thread. While it is set, Accept hooks it off and Reject hooks
		/// it on.
		/// </summary>
		private CLMGRLib.ClientLine RingingLine;
		/// <summary>
		/// Static, so it is shared by every form instance.
		/// </summary>
		static Queue CEQueue;
		/// <summary>
		/// Width that Out pads the method name to, so the trace messages line up in one column.
		/// </summary>
		static int debugcolumn = 60;
		/// <summary>
		/// True while a group-call notification is pending. Accept picks that call up only when
		/// RingingLine is null.
		/// </summary>
		private bool NotificationCall;

		/// <summary>
		/// Tips not yet shown in this round. UpdatePanel moves each shown tip to tipHistory and
		/// moves them all back once tips is empty, so each tip appears once per round.
		/// </summary>
		private ArrayList tips;
		private ArrayList tipHistory;
		/// <summary>
		/// Last mouse position. It stays empty until the first mouse event has been recorded.
		/// </summary>
		private Point MouseXY;
		/// <summary>
		/// Union of the primary screen and the screens touching it, in screen coordinates. It
		/// becomes the form's bounds.
		/// </summary>
		private Rectangle AllScreensRectangle;
		private Rectangle[] ScreenRectangles;
		private Random rand;
		private static TraceSwitch tsGeneral;
		private IPPbxScreensaverConfigHandler configHandler;
		/// <summary>
		/// Either panelTipWindow or pictureBoxPicture, depending on the mode. This is the control
		/// that is refreshed and moved, and that is hidden while the call panel shows.
		/// </summary>
		private Control currentPanel;
		/// <summary>
		/// Picture files not yet shown in this round. They move to SeenPictureFiles once shown, the
		/// same way tips move to tipHistory.
		/// </summary>
		ArrayList AvailablePictureFiles;
		ArrayList SeenPictureFiles;
		private System.Windows.Forms.Label labelTipText;
		private System.Windows.Forms.Panel panelTipWindow;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelTipTitle;
		private System.Windows.Forms.Panel panelNewCall;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label labelFromTitle;
		private System.Windows.Forms.Label labelRedirectedTitle;
		private System.Windows.Forms.Label labelToTitle;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelRedirected;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonAccept;
		private System.Windows.Forms.Button buttonReject;
		private System.Windows.Forms.Label labelNewCallTitle;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Timer timerTipUpdate;
		private System.Windows.Forms.PictureBox pictureBoxPicture;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.PictureBox pictureBoxErrorImage;
		public delegate void CancelCallCallback();
		delegate void NewCallCallback(CallParams cp);
		private System.ComponentModel.IContainer components;

		public IPPbxScreenSaverForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.configHandler = new IPPbxScreensaverConfigHandler();
			this.AvailablePictureFiles = new ArrayList();
			this.SeenPictureFiles = new ArrayList();
			this.rand = new Random();
			
			// Must be set before InitTips, since Out reads the switch's level.
			tsGeneral = new TraceSwitch("General", "General application tracing");
			
			// A missing or unreadable tip file is only traced. InitTips creates both lists first,
			// so UpdatePanel still works when there are no tips.
			try {
				InitTips();
			}
			catch(IOException ex) {
				Out(tsGeneral, TraceLevel.Error,  "IPPbxScreenSaverForm", ex.ToString());
			}

			// The queue is static and is shared by every form instance. Enqueue runs on the thread
			// that raises the notification while a pool thread dequeues, so it is synchronized.
			if(CEQueue==null) CEQueue = Queue.Synchronized(new Queue());
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only drops the reference to clmgr; no method is called on it here.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
				if(this.clmgr != null) {
					this.clmgr = null;
				}
			}
			base.Dispose( disposing );
		}


		

		/// <summary>
		/// Starts from the primary screen's bounds and grows them for each screen whose edge meets
		/// an edge of the primary screen. Example: primary at 0,0 sized 1920x1080 and a screen at
		/// -1280,0 sized 1280x1024. Its Right is 0, so X becomes -1280, the width becomes 3200 and
		/// the height stays max(1024,1080) = 1080. Screens that do not touch the primary still go
		/// into ScreenRectangles but are left out of the union.
		/// </summary>
		private void CalculateBounds() {
			Screen[] Screens = Screen.AllScreens;
			AllScreensRectangle = Screen.PrimaryScreen.Bounds;

			ScreenRectangles = new System.Drawing.Rectangle[Screens.Length];
			for (int i = 0; i < System.Windows.Forms.Screen.AllScreens.Length; i++) {
				ScreenRectangles[i] = Screens[i].Bounds;
				// The primary screen is recognised by its equal bounds and skipped, because the
				// union already starts from it.
				if (ScreenRectangles[i] != Screen.PrimaryScreen.Bounds) {
					if(ScreenRectangles[i].Right == Screen.PrimaryScreen.Bounds.Left) { //screen on the left
						AllScreensRectangle.X = ScreenRectangles[i].Left;	
						AllScreensRectangle.Width += ScreenRectangles[i].Width;
						AllScreensRectangle.Height = Math.Max(ScreenRectangles[i].Bottom, AllScreensRectangle.Bottom) - AllScreensRectangle.Y;
					} else if(ScreenRectangles[i].Left == Screen.PrimaryScreen.Bounds.Right) { //screen on the right
						AllScreensRectangle.Width += ScreenRectangles[i].Width;
						AllScreensRectangle.Height = Math.Max(ScreenRectangles[i].Bottom, AllScreensRectangle.Bottom) - AllScreensRectangle.Y;
					} else if(ScreenRectangles[i].Top == Screen.PrimaryScreen.Bounds.Bottom) { //screen below
						AllScreensRectangle.Height += ScreenRectangles[i].Height;
					} else if(ScreenRectangles[i].Bottom == Screen.PrimaryScreen.Bounds.Top) { //sceen above
						AllScreensRectangle.Y = ScreenRectangles[i].Top;	
						AllScreensRectangle.Height += ScreenRectangles[i].Height;
						AllScreensRectangle.Width = Math.Max(ScreenRectangles[i].Right, AllScreensRectangle.Right) - AllScreensRectangle.X;
					}
				}
			}

		}

		/// <summary>
		/// Covers all screens and hides the cursor, then picks currentPanel by mode, shows the
		/// first content and only after that connects to the line manager.
		/// </summary>
		private void IPPbxScreenSaverForm_Load(object sender, System.EventArgs e) {
			CalculateBounds();
			this.Bounds = AllScreensRectangle;

			Cursor.Hide();
			TopMost = true;
			
			switch(this.configHandler.Config.Mode) {
				case IPPbxScreensaverConfig.ScreensaverMode.DisplayTips:
					this.currentPanel = panelTipWindow;
					pictureBoxPicture.Visible = false;
					break;
				case IPPbxScreensaverConfig.ScreensaverMode.DisplayPicture:
					this.currentPanel = pictureBoxPicture;
					panelTipWindow.Visible = false;
					try {
						// A 32-bit copy: Mono's PictureBox draws a 24-bit image (a JPEG) as nothing.
						Image im = new Bitmap(Image.FromFile(configHandler.Config.Picture));
						this.pictureBoxPicture.Image = im;
					} catch (Exception exp) {
						// On any load failure the picture box shows the error image with the file
						// path written on it.
						Trace.WriteLine("Could not load image" + configHandler.Config.Picture);
						Trace.WriteLine(exp.ToString());
						this.pictureBoxPicture.Image = GenerateErrorPicture(configHandler.Config.Picture);
					}
					break;
				case IPPbxScreensaverConfig.ScreensaverMode.DisplayRandomPicture:
					this.currentPanel = pictureBoxPicture;
					panelTipWindow.Visible = false;
					try {
						// Only files with one of five picture extensions are kept, compared in
						// lower case, so ".JPG" also matches. An IOException such as a missing
						// folder leaves the list empty, and UpdatePanel then draws the no-picture
						// error.
						DirectoryInfo di = new DirectoryInfo(this.configHandler.Config.PictureFolder);
						FileInfo[] files = di.GetFiles();
						foreach(FileInfo fi in files) {
							String extension = fi.Extension.ToLower();
							if( extension == ".bmp" ||
								extension == ".jpg" ||
								extension == ".png" ||
								extension == ".gif" ||
								extension == ".jpeg"
								)
								this.AvailablePictureFiles.Add(fi);
						}
					}
					catch (IOException) {};
	
					break;
			}

			this.currentPanel.Visible = true;
			// ChangeInterval is in seconds and the timer in milliseconds, so 30 gives 30000. This
			// replaces the designer's 20000.
			timerTipUpdate.Interval = configHandler.Config.ChangeInterval * 1000;
			this.UpdatePanel();

			try {
				// When Connect returns false, the tip list is replaced by one error tip, so every
				// later tick shows that same tip, and the title turns red.
				if(!Connect()) {
					// Only in memory: UpdatePanel then takes the tip in every mode.
					configHandler.Config.Mode = IPPbxScreensaverConfig.ScreensaverMode.DisplayTips;
					pictureBoxPicture.Visible = false;
					currentPanel = panelTipWindow;
					currentPanel.Visible = true;

					tips.Clear();
					tipHistory.Clear();
					tips.Add(new Tip(GlobalStrings.TipTextTitleNoVelvodexIt, GlobalStrings.TipTextNoVelvodexIt));
					this.UpdatePanel();

					labelTitle.Text=GlobalStrings.TipWindowTitleError;
					labelTitle.ForeColor = Color.Red;
				}
			}
			catch(Exception ex) {
				Out(tsGeneral, TraceLevel.Error, "IPPbxScreenSaverForm_Load", ex.ToString());
				// Rethrown after tracing, so the failure still ends the load.
				throw;
			}
		}

		private void timer_Tick(object sender, System.EventArgs e) {
			this.UpdatePanel();
		}

		/// <summary>
		/// DisplayPicture has no case here, so the single picture is only moved.
		/// </summary>
		private void UpdatePanel() {
			switch(this.configHandler.Config.Mode) {
				case IPPbxScreensaverConfig.ScreensaverMode.DisplayTips:
					if(tips.Count == 0) {
						tips.AddRange(tipHistory);
						tipHistory.Clear();
					}
					if(tips.Count > 0) {
						// Next(0,n) returns 0 to n-1. With three tips, each shows once in random
						// order before the round starts again.
						int i = rand.Next(0,tips.Count);
						Tip sTip = (Tip)tips[i];
						tipHistory.Add(sTip);
						tips.RemoveAt(i);
						labelTipText.Text = sTip.Description;
						labelTipTitle.Text = sTip.Title;
					}
					break;
				case IPPbxScreensaverConfig.ScreensaverMode.DisplayRandomPicture:
					if(this.AvailablePictureFiles.Count == 0) {
						this.AvailablePictureFiles.AddRange(this.SeenPictureFiles);
						this.SeenPictureFiles.Clear();
					}
					if(this.AvailablePictureFiles.Count > 0) {
						bool bDone = false;
						// Both the success and the failure path set bDone, so each call takes
						// exactly one file. A file that fails to load still goes to the seen list
						// and shows the error picture.
						while(!bDone) {
							int i = rand.Next(0,this.AvailablePictureFiles.Count);
							FileInfo fi = (FileInfo)AvailablePictureFiles[i];
							Image previous = this.pictureBoxPicture.Image;
							try {
								// A 32-bit copy, as for one picture; the loaded file is released.
								Image file = Image.FromFile(fi.FullName);
								Image im = new Bitmap(file);
								file.Dispose();
								// AutoSize lets the box take the picture's natural size before
								// MovePanel scales it.
								this.pictureBoxPicture.SizeMode = PictureBoxSizeMode.AutoSize;
								this.pictureBoxPicture.Image = im;
								bDone = true;
							} catch (Exception exp) {
								Trace.WriteLine("Could not use picture" + fi.FullName);
								Trace.WriteLine(exp.ToString());
								this.pictureBoxPicture.Image = GenerateErrorPicture(fi.Name);
								bDone = true;
							}
							// The picture shown before is released, but never the shared error image.
							if(previous != null && previous != pictureBoxErrorImage.Image) previous.Dispose();
							if(bDone) {
								this.SeenPictureFiles.Add(fi);
								this.AvailablePictureFiles.RemoveAt(i);
							} else {
								this.AvailablePictureFiles.RemoveAt(i);
							}

							// Refilled right after the removal, so the next call always has a file
							// to choose from.
							if(this.AvailablePictureFiles.Count == 0) {
								this.AvailablePictureFiles.AddRange(this.SeenPictureFiles);
								this.SeenPictureFiles.Clear();
							}
						}
					} else {
						// Reached when the folder gave no usable files at all.
						this.pictureBoxPicture.Image = GenerateErrorPicture(GlobalStrings.NoPicture);
					}
					break;
			}

			this.MovePanel();
		}

		/// <summary>
		/// Picks a random screen. When the panel is at least as wide or as tall as that screen, it
		/// shrinks both sides by the smallest nonzero ratio, which keeps the aspect and fits both
		/// sides. Example: 1700x2400 on a 1600x1200 screen gives facx 0.94 and facy 0.5, so fac is
		/// 0.5 and the panel becomes 850x1200. With 2000x1000, facy is 0 and facx is 0.8, giving
		/// 1600x800.
		/// </summary>
		private void MovePanel() {
			int s = rand.Next(ScreenRectangles.GetLength(0));
			double facx=0;
			double facy=0;
			if(currentPanel.Width >= ScreenRectangles[s].Width) {
				facx = (double)ScreenRectangles[s].Width / currentPanel.Width;
			} else {
				facx=0;
			}
			if(currentPanel.Height >= ScreenRectangles[s].Height) {
				facy = (double)ScreenRectangles[s].Height / currentPanel.Height;
			} else {
				facy=0;
			}
			if(facx != 0 || facy !=0) {
				double fac = 0;
				if(facx > 0 && facx < facy) {
					fac = facx;
				} else if(facy > 0) {
					fac = facy;
				} else {
					fac = facx;
				}
				// Read before SizeMode changes: Mono gives an AutoSize box its earlier size back.
				Size size = currentPanel.Size;
				PictureBox pb = currentPanel as PictureBox;
				if(pb != null) pb.SizeMode = PictureBoxSizeMode.StretchImage;

				currentPanel.Width = (int)(size.Width * fac);
				currentPanel.Height = (int)(size.Height * fac);
			}

			Point p = new Point();
			// Example: a 1920 wide screen and a 1600 wide panel give diffx 320, so Next(319)
			// places X from 0 to 318.
			int diffx = ScreenRectangles[s].Width - currentPanel.Width;
			int diffy = ScreenRectangles[s].Height- currentPanel.Height;
			if(diffx > 0) {
				p.X = rand.Next(diffx-1);
			} else {
				p.X = 0;
			}
			if(diffy > 0) {
				p.Y = rand.Next(diffy-1);
			} else {
				p.Y = 0;
			}

			// The point is in screen coordinates. PointToClient turns it into form coordinates,
			// because the form's origin is the union's corner and that can be negative.
			p.Offset(ScreenRectangles[s].X, ScreenRectangles[s].Y);
			currentPanel.Location = this.PointToClient(p);
		}

		/// <summary>
		/// Handles both MouseMove and MouseDown. The first event only records the position. After
		/// that, any change of position or any pressed button closes the form. While the call panel
		/// shows, mouse events are ignored so the buttons can be clicked, and the stored position
		/// is not updated.
		/// </summary>
		private void OnMouseEvent(object sender, MouseEventArgs e) {
			if(!panelNewCall.Visible) {
				if (!this.MouseXY.IsEmpty) {
					if (this.MouseXY != new Point(e.X, e.Y)) this.Close();
					if(e.Button != MouseButtons.None)												this.Close();
				}
				this.MouseXY = new Point(e.X, e.Y);
			}
		}

		/// <summary>
		/// N shows the next content at once. Any other key closes the screensaver.
		/// </summary>
		private void IPPbxScreenSaverForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == Keys.N) { 
				UpdatePanel();
               return;
			}
			Close();
		}

		/// <summary>
		/// Showing the panel centres it, focuses Accept and shows the cursor for clicking. Hiding
		/// it restores the screensaver control and the hidden cursor, moves on to new content and
		/// gives focus back to the form.
		/// </summary>
		private void DisplayNewCallPanel(bool bDisplay) {
			if(bDisplay) {
				currentPanel.Visible = false;
				CenterNewCallPanel();
				panelNewCall.Visible = true;
				buttonAccept.Focus();
				Cursor.Show();
			} else {
				panelNewCall.Visible = false;
				currentPanel.Visible = true;
				Cursor.Hide();
				UpdatePanel();
				this.Focus();
			}
		}

		/// <summary>
		/// Centres the panel on the primary screen, then shifts it into form coordinates. Example:
		/// primary 1920x1080 at 0,0, union X -1280, panel 400x300. The centre 960,540 becomes
		/// 760,390, and adding 1280 gives 2040,390.
		/// </summary>
		private void CenterNewCallPanel() {
			Point center, topleft;
		
			Rectangle r = Screen.PrimaryScreen.Bounds;
			center = new Point((r.Right - r.Left)/2, (r.Bottom - r.Top)/2);
			topleft = center;
			topleft.Offset(-panelNewCall.Width/2, -panelNewCall.Height/2);
			topleft.Offset(r.X - AllScreensRectangle.X, r.Y - AllScreensRectangle.Y);
			panelNewCall.Location = topleft;
		}

		/// <summary>
		/// Reads Tips.txt from the folder of the path in the ClMgrPath setting. Each line must hold
		/// exactly one ';', and lines with none or with more are skipped. Example: "Hold;Press
		/// &amp; hold" gives title "Hold" and description "Press &amp;&amp; hold". When the setting
		/// is missing, the error is traced, GetDirectoryName(null) returns null, and no file is
		/// read.
		/// </summary>
		private void InitTips() {
			string METHOD_NAME = "InitTips";
			if(tips == null) tips = new ArrayList();
			if(tipHistory == null) tipHistory = new ArrayList();

			String s = null;
			try {
				s = ConfigurationManager.AppSettings["ClMgrPath"];
			}
			catch(ArgumentException) {};
			if (s == null || s.Length == 0) {
				Out(tsGeneral, TraceLevel.Error, METHOD_NAME,"clmgrpath not found");
			}
			string path = Path.GetDirectoryName(s);
			if(path != null && path.Length > 0) {
				path = path + Path.DirectorySeparatorChar + "Tips.txt";
				StreamReader r = new StreamReader(path, Encoding.UTF7);
				String line;
				while((line = r.ReadLine()) != null) {
					String[] split = line.Split(new Char [] {';'});
					if(split.Length == 2) {
						string title = split[0].Trim().Replace("&", "&&");
						string description = split[1].Trim().Replace("&", "&&");
						tips.Add(new Tip(title, description));
					}
				}
				r.Close();
				Out(tsGeneral, TraceLevel.Info,  METHOD_NAME, "Number of tips found: " + tips.Count);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IPPbxScreenSaverForm));
			this.timerTipUpdate = new System.Windows.Forms.Timer(this.components);
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelTipText = new System.Windows.Forms.Label();
			this.panelTipWindow = new System.Windows.Forms.Panel();
			this.labelTipTitle = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelNewCall = new System.Windows.Forms.Panel();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.labelFrom = new System.Windows.Forms.Label();
			this.labelFromTitle = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelNewCallTitle = new System.Windows.Forms.Label();
			this.labelRedirectedTitle = new System.Windows.Forms.Label();
			this.labelToTitle = new System.Windows.Forms.Label();
			this.labelTo = new System.Windows.Forms.Label();
			this.labelRedirected = new System.Windows.Forms.Label();
			this.buttonReject = new System.Windows.Forms.Button();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBoxPicture = new System.Windows.Forms.PictureBox();
			this.pictureBoxErrorImage = new System.Windows.Forms.PictureBox();
			this.panelTipWindow.SuspendLayout();
			this.panelNewCall.SuspendLayout();
			this.SuspendLayout();
			// 
			// timerTipUpdate
			// 
			this.timerTipUpdate.Enabled = true;
			this.timerTipUpdate.Interval = 20000;
			this.timerTipUpdate.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// labelTitle
			// 
			this.labelTitle.AccessibleDescription = resources.GetString("labelTitle.AccessibleDescription");
			this.labelTitle.AccessibleName = resources.GetString("labelTitle.AccessibleName");
			this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTitle.Anchor")));
			this.labelTitle.AutoSize = ((bool)(resources.GetObject("labelTitle.AutoSize")));
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTitle.Dock")));
			this.labelTitle.Enabled = ((bool)(resources.GetObject("labelTitle.Enabled")));
			this.labelTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelTitle.Font")));
			this.labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Image")));
			this.labelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitle.ImageAlign")));
			this.labelTitle.ImageIndex = ((int)(resources.GetObject("labelTitle.ImageIndex")));
			this.labelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTitle.ImeMode")));
			this.labelTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelTitle.Location")));
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTitle.RightToLeft")));
			this.labelTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelTitle.Size")));
			this.labelTitle.TabIndex = ((int)(resources.GetObject("labelTitle.TabIndex")));
			this.labelTitle.Text = resources.GetString("labelTitle.Text");
			this.labelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitle.TextAlign")));
			this.labelTitle.Visible = ((bool)(resources.GetObject("labelTitle.Visible")));
			// 
			// labelTipText
			// 
			this.labelTipText.AccessibleDescription = resources.GetString("labelTipText.AccessibleDescription");
			this.labelTipText.AccessibleName = resources.GetString("labelTipText.AccessibleName");
			this.labelTipText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTipText.Anchor")));
			this.labelTipText.AutoSize = ((bool)(resources.GetObject("labelTipText.AutoSize")));
			this.labelTipText.BackColor = System.Drawing.Color.Transparent;
			this.labelTipText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTipText.Dock")));
			this.labelTipText.Enabled = ((bool)(resources.GetObject("labelTipText.Enabled")));
			this.labelTipText.Font = ((System.Drawing.Font)(resources.GetObject("labelTipText.Font")));
			this.labelTipText.Image = ((System.Drawing.Image)(resources.GetObject("labelTipText.Image")));
			this.labelTipText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTipText.ImageAlign")));
			this.labelTipText.ImageIndex = ((int)(resources.GetObject("labelTipText.ImageIndex")));
			this.labelTipText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTipText.ImeMode")));
			this.labelTipText.Location = ((System.Drawing.Point)(resources.GetObject("labelTipText.Location")));
			this.labelTipText.Name = "labelTipText";
			this.labelTipText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTipText.RightToLeft")));
			this.labelTipText.Size = ((System.Drawing.Size)(resources.GetObject("labelTipText.Size")));
			this.labelTipText.TabIndex = ((int)(resources.GetObject("labelTipText.TabIndex")));
			this.labelTipText.Text = resources.GetString("labelTipText.Text");
			this.labelTipText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTipText.TextAlign")));
			this.labelTipText.Visible = ((bool)(resources.GetObject("labelTipText.Visible")));
			// 
			// panelTipWindow
			// 
			this.panelTipWindow.AccessibleDescription = resources.GetString("panelTipWindow.AccessibleDescription");
			this.panelTipWindow.AccessibleName = resources.GetString("panelTipWindow.AccessibleName");
			this.panelTipWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelTipWindow.Anchor")));
			this.panelTipWindow.AutoScroll = ((bool)(resources.GetObject("panelTipWindow.AutoScroll")));
			this.panelTipWindow.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelTipWindow.AutoScrollMargin")));
			this.panelTipWindow.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelTipWindow.AutoScrollMinSize")));
			this.panelTipWindow.BackColor = System.Drawing.Color.White;
			this.panelTipWindow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTipWindow.BackgroundImage")));
			this.panelTipWindow.Controls.Add(this.labelTipTitle);
			this.panelTipWindow.Controls.Add(this.groupBox1);
			this.panelTipWindow.Controls.Add(this.pictureBox1);
			this.panelTipWindow.Controls.Add(this.labelTipText);
			this.panelTipWindow.Controls.Add(this.labelTitle);
			this.panelTipWindow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelTipWindow.Dock")));
			this.panelTipWindow.Enabled = ((bool)(resources.GetObject("panelTipWindow.Enabled")));
			this.panelTipWindow.Font = ((System.Drawing.Font)(resources.GetObject("panelTipWindow.Font")));
			this.panelTipWindow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelTipWindow.ImeMode")));
			this.panelTipWindow.Location = ((System.Drawing.Point)(resources.GetObject("panelTipWindow.Location")));
			this.panelTipWindow.Name = "panelTipWindow";
			this.panelTipWindow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelTipWindow.RightToLeft")));
			this.panelTipWindow.Size = ((System.Drawing.Size)(resources.GetObject("panelTipWindow.Size")));
			this.panelTipWindow.TabIndex = ((int)(resources.GetObject("panelTipWindow.TabIndex")));
			this.panelTipWindow.Text = resources.GetString("panelTipWindow.Text");
			this.panelTipWindow.Visible = ((bool)(resources.GetObject("panelTipWindow.Visible")));
			// 
			// labelTipTitle
			// 
			this.labelTipTitle.AccessibleDescription = resources.GetString("labelTipTitle.AccessibleDescription");
			this.labelTipTitle.AccessibleName = resources.GetString("labelTipTitle.AccessibleName");
			this.labelTipTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTipTitle.Anchor")));
			this.labelTipTitle.AutoSize = ((bool)(resources.GetObject("labelTipTitle.AutoSize")));
			this.labelTipTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTipTitle.Dock")));
			this.labelTipTitle.Enabled = ((bool)(resources.GetObject("labelTipTitle.Enabled")));
			this.labelTipTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTipTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelTipTitle.Font")));
			this.labelTipTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTipTitle.Image")));
			this.labelTipTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTipTitle.ImageAlign")));
			this.labelTipTitle.ImageIndex = ((int)(resources.GetObject("labelTipTitle.ImageIndex")));
			this.labelTipTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTipTitle.ImeMode")));
			this.labelTipTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelTipTitle.Location")));
			this.labelTipTitle.Name = "labelTipTitle";
			this.labelTipTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTipTitle.RightToLeft")));
			this.labelTipTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelTipTitle.Size")));
			this.labelTipTitle.TabIndex = ((int)(resources.GetObject("labelTipTitle.TabIndex")));
			this.labelTipTitle.Text = resources.GetString("labelTipTitle.Text");
			this.labelTipTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTipTitle.TextAlign")));
			this.labelTipTitle.Visible = ((bool)(resources.GetObject("labelTipTitle.Visible")));
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
			// 
			// panelNewCall
			// 
			this.panelNewCall.AccessibleDescription = resources.GetString("panelNewCall.AccessibleDescription");
			this.panelNewCall.AccessibleName = resources.GetString("panelNewCall.AccessibleName");
			this.panelNewCall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNewCall.Anchor")));
			this.panelNewCall.AutoScroll = ((bool)(resources.GetObject("panelNewCall.AutoScroll")));
			this.panelNewCall.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNewCall.AutoScrollMargin")));
			this.panelNewCall.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNewCall.AutoScrollMinSize")));
			this.panelNewCall.BackColor = System.Drawing.Color.White;
			this.panelNewCall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNewCall.BackgroundImage")));
			this.panelNewCall.Controls.Add(this.buttonAccept);
			this.panelNewCall.Controls.Add(this.label2);
			this.panelNewCall.Controls.Add(this.labelFrom);
			this.panelNewCall.Controls.Add(this.labelFromTitle);
			this.panelNewCall.Controls.Add(this.groupBox2);
			this.panelNewCall.Controls.Add(this.pictureBox2);
			this.panelNewCall.Controls.Add(this.labelNewCallTitle);
			this.panelNewCall.Controls.Add(this.labelRedirectedTitle);
			this.panelNewCall.Controls.Add(this.labelToTitle);
			this.panelNewCall.Controls.Add(this.labelTo);
			this.panelNewCall.Controls.Add(this.labelRedirected);
			this.panelNewCall.Controls.Add(this.buttonReject);
			this.panelNewCall.Controls.Add(this.pictureBox3);
			this.panelNewCall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNewCall.Dock")));
			this.panelNewCall.Enabled = ((bool)(resources.GetObject("panelNewCall.Enabled")));
			this.panelNewCall.Font = ((System.Drawing.Font)(resources.GetObject("panelNewCall.Font")));
			this.panelNewCall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNewCall.ImeMode")));
			this.panelNewCall.Location = ((System.Drawing.Point)(resources.GetObject("panelNewCall.Location")));
			this.panelNewCall.Name = "panelNewCall";
			this.panelNewCall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNewCall.RightToLeft")));
			this.panelNewCall.Size = ((System.Drawing.Size)(resources.GetObject("panelNewCall.Size")));
			this.panelNewCall.TabIndex = ((int)(resources.GetObject("panelNewCall.TabIndex")));
			this.panelNewCall.Text = resources.GetString("panelNewCall.Text");
			this.panelNewCall.Visible = ((bool)(resources.GetObject("panelNewCall.Visible")));
			// 
			// buttonAccept
			// 
			this.buttonAccept.AccessibleDescription = resources.GetString("buttonAccept.AccessibleDescription");
			this.buttonAccept.AccessibleName = resources.GetString("buttonAccept.AccessibleName");
			this.buttonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAccept.Anchor")));
			this.buttonAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAccept.BackgroundImage")));
			this.buttonAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAccept.Dock")));
			this.buttonAccept.Enabled = ((bool)(resources.GetObject("buttonAccept.Enabled")));
			this.buttonAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAccept.FlatStyle")));
			this.buttonAccept.Font = ((System.Drawing.Font)(resources.GetObject("buttonAccept.Font")));
			this.buttonAccept.Image = ((System.Drawing.Image)(resources.GetObject("buttonAccept.Image")));
			this.buttonAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.ImageAlign")));
			this.buttonAccept.ImageIndex = ((int)(resources.GetObject("buttonAccept.ImageIndex")));
			this.buttonAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAccept.ImeMode")));
			this.buttonAccept.Location = ((System.Drawing.Point)(resources.GetObject("buttonAccept.Location")));
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAccept.RightToLeft")));
			this.buttonAccept.Size = ((System.Drawing.Size)(resources.GetObject("buttonAccept.Size")));
			this.buttonAccept.TabIndex = ((int)(resources.GetObject("buttonAccept.TabIndex")));
			this.buttonAccept.Text = resources.GetString("buttonAccept.Text");
			this.buttonAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.TextAlign")));
			this.buttonAccept.Visible = ((bool)(resources.GetObject("buttonAccept.Visible")));
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			this.buttonAccept.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAccept_KeyDown);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// labelFrom
			// 
			this.labelFrom.AccessibleDescription = resources.GetString("labelFrom.AccessibleDescription");
			this.labelFrom.AccessibleName = resources.GetString("labelFrom.AccessibleName");
			this.labelFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFrom.Anchor")));
			this.labelFrom.AutoSize = ((bool)(resources.GetObject("labelFrom.AutoSize")));
			this.labelFrom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFrom.Dock")));
			this.labelFrom.Enabled = ((bool)(resources.GetObject("labelFrom.Enabled")));
			this.labelFrom.Font = ((System.Drawing.Font)(resources.GetObject("labelFrom.Font")));
			this.labelFrom.Image = ((System.Drawing.Image)(resources.GetObject("labelFrom.Image")));
			this.labelFrom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFrom.ImageAlign")));
			this.labelFrom.ImageIndex = ((int)(resources.GetObject("labelFrom.ImageIndex")));
			this.labelFrom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFrom.ImeMode")));
			this.labelFrom.Location = ((System.Drawing.Point)(resources.GetObject("labelFrom.Location")));
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFrom.RightToLeft")));
			this.labelFrom.Size = ((System.Drawing.Size)(resources.GetObject("labelFrom.Size")));
			this.labelFrom.TabIndex = ((int)(resources.GetObject("labelFrom.TabIndex")));
			this.labelFrom.Text = resources.GetString("labelFrom.Text");
			this.labelFrom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFrom.TextAlign")));
			this.labelFrom.Visible = ((bool)(resources.GetObject("labelFrom.Visible")));
			// 
			// labelFromTitle
			// 
			this.labelFromTitle.AccessibleDescription = resources.GetString("labelFromTitle.AccessibleDescription");
			this.labelFromTitle.AccessibleName = resources.GetString("labelFromTitle.AccessibleName");
			this.labelFromTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFromTitle.Anchor")));
			this.labelFromTitle.AutoSize = ((bool)(resources.GetObject("labelFromTitle.AutoSize")));
			this.labelFromTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFromTitle.Dock")));
			this.labelFromTitle.Enabled = ((bool)(resources.GetObject("labelFromTitle.Enabled")));
			this.labelFromTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelFromTitle.Font")));
			this.labelFromTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelFromTitle.Image")));
			this.labelFromTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFromTitle.ImageAlign")));
			this.labelFromTitle.ImageIndex = ((int)(resources.GetObject("labelFromTitle.ImageIndex")));
			this.labelFromTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFromTitle.ImeMode")));
			this.labelFromTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelFromTitle.Location")));
			this.labelFromTitle.Name = "labelFromTitle";
			this.labelFromTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFromTitle.RightToLeft")));
			this.labelFromTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelFromTitle.Size")));
			this.labelFromTitle.TabIndex = ((int)(resources.GetObject("labelFromTitle.TabIndex")));
			this.labelFromTitle.Text = resources.GetString("labelFromTitle.Text");
			this.labelFromTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFromTitle.TextAlign")));
			this.labelFromTitle.Visible = ((bool)(resources.GetObject("labelFromTitle.Visible")));
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
			this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
			this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
			this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
			this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
			this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
			this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
			// 
			// pictureBox2
			// 
			this.pictureBox2.AccessibleDescription = resources.GetString("pictureBox2.AccessibleDescription");
			this.pictureBox2.AccessibleName = resources.GetString("pictureBox2.AccessibleName");
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox2.Anchor")));
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox2.Dock")));
			this.pictureBox2.Enabled = ((bool)(resources.GetObject("pictureBox2.Enabled")));
			this.pictureBox2.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox2.Font")));
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox2.ImeMode")));
			this.pictureBox2.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox2.Location")));
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox2.RightToLeft")));
			this.pictureBox2.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox2.Size")));
			this.pictureBox2.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode")));
			this.pictureBox2.TabIndex = ((int)(resources.GetObject("pictureBox2.TabIndex")));
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Text = resources.GetString("pictureBox2.Text");
			this.pictureBox2.Visible = ((bool)(resources.GetObject("pictureBox2.Visible")));
			// 
			// labelNewCallTitle
			// 
			this.labelNewCallTitle.AccessibleDescription = resources.GetString("labelNewCallTitle.AccessibleDescription");
			this.labelNewCallTitle.AccessibleName = resources.GetString("labelNewCallTitle.AccessibleName");
			this.labelNewCallTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNewCallTitle.Anchor")));
			this.labelNewCallTitle.AutoSize = ((bool)(resources.GetObject("labelNewCallTitle.AutoSize")));
			this.labelNewCallTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelNewCallTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNewCallTitle.Dock")));
			this.labelNewCallTitle.Enabled = ((bool)(resources.GetObject("labelNewCallTitle.Enabled")));
			this.labelNewCallTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelNewCallTitle.Font")));
			this.labelNewCallTitle.ForeColor = System.Drawing.Color.Red;
			this.labelNewCallTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelNewCallTitle.Image")));
			this.labelNewCallTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNewCallTitle.ImageAlign")));
			this.labelNewCallTitle.ImageIndex = ((int)(resources.GetObject("labelNewCallTitle.ImageIndex")));
			this.labelNewCallTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNewCallTitle.ImeMode")));
			this.labelNewCallTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelNewCallTitle.Location")));
			this.labelNewCallTitle.Name = "labelNewCallTitle";
			this.labelNewCallTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNewCallTitle.RightToLeft")));
			this.labelNewCallTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelNewCallTitle.Size")));
			this.labelNewCallTitle.TabIndex = ((int)(resources.GetObject("labelNewCallTitle.TabIndex")));
			this.labelNewCallTitle.Text = resources.GetString("labelNewCallTitle.Text");
			this.labelNewCallTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNewCallTitle.TextAlign")));
			this.labelNewCallTitle.Visible = ((bool)(resources.GetObject("labelNewCallTitle.Visible")));
			// 
			// labelRedirectedTitle
			// 
			this.labelRedirectedTitle.AccessibleDescription = resources.GetString("labelRedirectedTitle.AccessibleDescription");
			this.labelRedirectedTitle.AccessibleName = resources.GetString("labelRedirectedTitle.AccessibleName");
			this.labelRedirectedTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRedirectedTitle.Anchor")));
			this.labelRedirectedTitle.AutoSize = ((bool)(resources.GetObject("labelRedirectedTitle.AutoSize")));
			this.labelRedirectedTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRedirectedTitle.Dock")));
			this.labelRedirectedTitle.Enabled = ((bool)(resources.GetObject("labelRedirectedTitle.Enabled")));
			this.labelRedirectedTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelRedirectedTitle.Font")));
			this.labelRedirectedTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelRedirectedTitle.Image")));
			this.labelRedirectedTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRedirectedTitle.ImageAlign")));
			this.labelRedirectedTitle.ImageIndex = ((int)(resources.GetObject("labelRedirectedTitle.ImageIndex")));
			this.labelRedirectedTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRedirectedTitle.ImeMode")));
			this.labelRedirectedTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelRedirectedTitle.Location")));
			this.labelRedirectedTitle.Name = "labelRedirectedTitle";
			this.labelRedirectedTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRedirectedTitle.RightToLeft")));
			this.labelRedirectedTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelRedirectedTitle.Size")));
			this.labelRedirectedTitle.TabIndex = ((int)(resources.GetObject("labelRedirectedTitle.TabIndex")));
			this.labelRedirectedTitle.Text = resources.GetString("labelRedirectedTitle.Text");
			this.labelRedirectedTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRedirectedTitle.TextAlign")));
			this.labelRedirectedTitle.Visible = ((bool)(resources.GetObject("labelRedirectedTitle.Visible")));
			// 
			// labelToTitle
			// 
			this.labelToTitle.AccessibleDescription = resources.GetString("labelToTitle.AccessibleDescription");
			this.labelToTitle.AccessibleName = resources.GetString("labelToTitle.AccessibleName");
			this.labelToTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelToTitle.Anchor")));
			this.labelToTitle.AutoSize = ((bool)(resources.GetObject("labelToTitle.AutoSize")));
			this.labelToTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelToTitle.Dock")));
			this.labelToTitle.Enabled = ((bool)(resources.GetObject("labelToTitle.Enabled")));
			this.labelToTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelToTitle.Font")));
			this.labelToTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelToTitle.Image")));
			this.labelToTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelToTitle.ImageAlign")));
			this.labelToTitle.ImageIndex = ((int)(resources.GetObject("labelToTitle.ImageIndex")));
			this.labelToTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelToTitle.ImeMode")));
			this.labelToTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelToTitle.Location")));
			this.labelToTitle.Name = "labelToTitle";
			this.labelToTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelToTitle.RightToLeft")));
			this.labelToTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelToTitle.Size")));
			this.labelToTitle.TabIndex = ((int)(resources.GetObject("labelToTitle.TabIndex")));
			this.labelToTitle.Text = resources.GetString("labelToTitle.Text");
			this.labelToTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelToTitle.TextAlign")));
			this.labelToTitle.Visible = ((bool)(resources.GetObject("labelToTitle.Visible")));
			// 
			// labelTo
			// 
			this.labelTo.AccessibleDescription = resources.GetString("labelTo.AccessibleDescription");
			this.labelTo.AccessibleName = resources.GetString("labelTo.AccessibleName");
			this.labelTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTo.Anchor")));
			this.labelTo.AutoSize = ((bool)(resources.GetObject("labelTo.AutoSize")));
			this.labelTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTo.Dock")));
			this.labelTo.Enabled = ((bool)(resources.GetObject("labelTo.Enabled")));
			this.labelTo.Font = ((System.Drawing.Font)(resources.GetObject("labelTo.Font")));
			this.labelTo.Image = ((System.Drawing.Image)(resources.GetObject("labelTo.Image")));
			this.labelTo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTo.ImageAlign")));
			this.labelTo.ImageIndex = ((int)(resources.GetObject("labelTo.ImageIndex")));
			this.labelTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTo.ImeMode")));
			this.labelTo.Location = ((System.Drawing.Point)(resources.GetObject("labelTo.Location")));
			this.labelTo.Name = "labelTo";
			this.labelTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTo.RightToLeft")));
			this.labelTo.Size = ((System.Drawing.Size)(resources.GetObject("labelTo.Size")));
			this.labelTo.TabIndex = ((int)(resources.GetObject("labelTo.TabIndex")));
			this.labelTo.Text = resources.GetString("labelTo.Text");
			this.labelTo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTo.TextAlign")));
			this.labelTo.Visible = ((bool)(resources.GetObject("labelTo.Visible")));
			// 
			// labelRedirected
			// 
			this.labelRedirected.AccessibleDescription = resources.GetString("labelRedirected.AccessibleDescription");
			this.labelRedirected.AccessibleName = resources.GetString("labelRedirected.AccessibleName");
			this.labelRedirected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRedirected.Anchor")));
			this.labelRedirected.AutoSize = ((bool)(resources.GetObject("labelRedirected.AutoSize")));
			this.labelRedirected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRedirected.Dock")));
			this.labelRedirected.Enabled = ((bool)(resources.GetObject("labelRedirected.Enabled")));
			this.labelRedirected.Font = ((System.Drawing.Font)(resources.GetObject("labelRedirected.Font")));
			this.labelRedirected.Image = ((System.Drawing.Image)(resources.GetObject("labelRedirected.Image")));
			this.labelRedirected.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRedirected.ImageAlign")));
			this.labelRedirected.ImageIndex = ((int)(resources.GetObject("labelRedirected.ImageIndex")));
			this.labelRedirected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRedirected.ImeMode")));
			this.labelRedirected.Location = ((System.Drawing.Point)(resources.GetObject("labelRedirected.Location")));
			this.labelRedirected.Name = "labelRedirected";
			this.labelRedirected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRedirected.RightToLeft")));
			this.labelRedirected.Size = ((System.Drawing.Size)(resources.GetObject("labelRedirected.Size")));
			this.labelRedirected.TabIndex = ((int)(resources.GetObject("labelRedirected.TabIndex")));
			this.labelRedirected.Text = resources.GetString("labelRedirected.Text");
			this.labelRedirected.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRedirected.TextAlign")));
			this.labelRedirected.Visible = ((bool)(resources.GetObject("labelRedirected.Visible")));
			// 
			// buttonReject
			// 
			this.buttonReject.AccessibleDescription = resources.GetString("buttonReject.AccessibleDescription");
			this.buttonReject.AccessibleName = resources.GetString("buttonReject.AccessibleName");
			this.buttonReject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonReject.Anchor")));
			this.buttonReject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReject.BackgroundImage")));
			this.buttonReject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonReject.Dock")));
			this.buttonReject.Enabled = ((bool)(resources.GetObject("buttonReject.Enabled")));
			this.buttonReject.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonReject.FlatStyle")));
			this.buttonReject.Font = ((System.Drawing.Font)(resources.GetObject("buttonReject.Font")));
			this.buttonReject.Image = ((System.Drawing.Image)(resources.GetObject("buttonReject.Image")));
			this.buttonReject.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReject.ImageAlign")));
			this.buttonReject.ImageIndex = ((int)(resources.GetObject("buttonReject.ImageIndex")));
			this.buttonReject.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonReject.ImeMode")));
			this.buttonReject.Location = ((System.Drawing.Point)(resources.GetObject("buttonReject.Location")));
			this.buttonReject.Name = "buttonReject";
			this.buttonReject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonReject.RightToLeft")));
			this.buttonReject.Size = ((System.Drawing.Size)(resources.GetObject("buttonReject.Size")));
			this.buttonReject.TabIndex = ((int)(resources.GetObject("buttonReject.TabIndex")));
			this.buttonReject.Text = resources.GetString("buttonReject.Text");
			this.buttonReject.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReject.TextAlign")));
			this.buttonReject.Visible = ((bool)(resources.GetObject("buttonReject.Visible")));
			this.buttonReject.Click += new System.EventHandler(this.buttonReject_Click);
			this.buttonReject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonReject_KeyDown);
			// 
			// pictureBox3
			// 
			this.pictureBox3.AccessibleDescription = resources.GetString("pictureBox3.AccessibleDescription");
			this.pictureBox3.AccessibleName = resources.GetString("pictureBox3.AccessibleName");
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox3.Anchor")));
			this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox3.Dock")));
			this.pictureBox3.Enabled = ((bool)(resources.GetObject("pictureBox3.Enabled")));
			this.pictureBox3.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox3.Font")));
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox3.ImeMode")));
			this.pictureBox3.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox3.Location")));
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox3.RightToLeft")));
			this.pictureBox3.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox3.Size")));
			this.pictureBox3.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox3.SizeMode")));
			this.pictureBox3.TabIndex = ((int)(resources.GetObject("pictureBox3.TabIndex")));
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Text = resources.GetString("pictureBox3.Text");
			this.pictureBox3.Visible = ((bool)(resources.GetObject("pictureBox3.Visible")));
			// 
			// pictureBoxPicture
			// 
			this.pictureBoxPicture.AccessibleDescription = resources.GetString("pictureBoxPicture.AccessibleDescription");
			this.pictureBoxPicture.AccessibleName = resources.GetString("pictureBoxPicture.AccessibleName");
			this.pictureBoxPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxPicture.Anchor")));
			this.pictureBoxPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxPicture.BackgroundImage")));
			this.pictureBoxPicture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxPicture.Dock")));
			this.pictureBoxPicture.Enabled = ((bool)(resources.GetObject("pictureBoxPicture.Enabled")));
			this.pictureBoxPicture.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxPicture.Font")));
			this.pictureBoxPicture.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPicture.Image")));
			this.pictureBoxPicture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxPicture.ImeMode")));
			this.pictureBoxPicture.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxPicture.Location")));
			this.pictureBoxPicture.Name = "pictureBoxPicture";
			this.pictureBoxPicture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxPicture.RightToLeft")));
			this.pictureBoxPicture.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxPicture.Size")));
			this.pictureBoxPicture.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxPicture.SizeMode")));
			this.pictureBoxPicture.TabIndex = ((int)(resources.GetObject("pictureBoxPicture.TabIndex")));
			this.pictureBoxPicture.TabStop = false;
			this.pictureBoxPicture.Text = resources.GetString("pictureBoxPicture.Text");
			this.pictureBoxPicture.Visible = ((bool)(resources.GetObject("pictureBoxPicture.Visible")));
			// 
			// pictureBoxErrorImage
			// 
			this.pictureBoxErrorImage.AccessibleDescription = resources.GetString("pictureBoxErrorImage.AccessibleDescription");
			this.pictureBoxErrorImage.AccessibleName = resources.GetString("pictureBoxErrorImage.AccessibleName");
			this.pictureBoxErrorImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxErrorImage.Anchor")));
			this.pictureBoxErrorImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxErrorImage.BackgroundImage")));
			this.pictureBoxErrorImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxErrorImage.Dock")));
			this.pictureBoxErrorImage.Enabled = ((bool)(resources.GetObject("pictureBoxErrorImage.Enabled")));
			this.pictureBoxErrorImage.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxErrorImage.Font")));
			this.pictureBoxErrorImage.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxErrorImage.Image")));
			this.pictureBoxErrorImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxErrorImage.ImeMode")));
			this.pictureBoxErrorImage.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxErrorImage.Location")));
			this.pictureBoxErrorImage.Name = "pictureBoxErrorImage";
			this.pictureBoxErrorImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxErrorImage.RightToLeft")));
			this.pictureBoxErrorImage.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxErrorImage.Size")));
			this.pictureBoxErrorImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxErrorImage.SizeMode")));
			this.pictureBoxErrorImage.TabIndex = ((int)(resources.GetObject("pictureBoxErrorImage.TabIndex")));
			this.pictureBoxErrorImage.TabStop = false;
			this.pictureBoxErrorImage.Text = resources.GetString("pictureBoxErrorImage.Text");
			this.pictureBoxErrorImage.Visible = ((bool)(resources.GetObject("pictureBoxErrorImage.Visible")));
			// 
			// IPPbxScreenSaverForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pictureBoxErrorImage);
			this.Controls.Add(this.pictureBoxPicture);
			this.Controls.Add(this.panelTipWindow);
			this.Controls.Add(this.panelNewCall);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "IPPbxScreenSaverForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IPPbxScreenSaverForm_KeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseEvent);
			this.Load += new System.EventHandler(this.IPPbxScreenSaverForm_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseEvent);
			this.panelTipWindow.ResumeLayout(false);
			this.panelNewCall.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Escape on either button rejects the call. Other keys are left unhandled.
		/// </summary>
		private void buttonReject_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == Keys.Escape) {
				buttonReject_Click(sender, e);
			} else {
				e.Handled = false;
			}
		}

		/// <summary>
		/// Escape while Accept has focus also rejects rather than accepts.
		/// </summary>
		private void buttonAccept_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyCode == Keys.Escape) {
				buttonReject_Click(sender, e);
			} else {
				e.Handled = false;
			}
		}


		private void buttonAccept_Click(object sender, System.EventArgs e) {
			string METHOD_NAME = "buttonAccept_Click";

			// The panel is hidden and the call is taken before the form is closed, since closing
			// disposes the form and drops clmgr. A failure in the phone call is only traced and
			// does not keep the screensaver open.
			DisplayNewCallPanel(false);
			try {
				// A ringing line is handled before a pending notification call.
				if(RingingLine != null) {
					Out(tsGeneral, TraceLevel.Error, METHOD_NAME, "Try to hook off line");
					RingingLine.DispHookOff();
				} else if(NotificationCall) {
					Out(tsGeneral, TraceLevel.Error, METHOD_NAME, "Pick up notification call");
					clmgr.DispPickupGroupNotificationCall(-1);
				}
			}
			catch(Exception ex) {
				Out(tsGeneral, TraceLevel.Error,  "buttonAccept_Click", ex.ToString());
			}
			Close();
		}

		/// <summary>
		/// Unlike Accept, this leaves the screensaver open. For a notification call nothing is sent
		/// and only the panel is hidden. RingingLine is cleared later, when the pool thread sees a
		/// state other than ringing.
		/// </summary>
		private void buttonReject_Click(object sender, System.EventArgs e) {
			DisplayNewCallPanel(false);
			try {
				if(RingingLine != null) {
					RingingLine.DispHookOn();
				}
			}
			catch(Exception ex) {
				Out(tsGeneral, TraceLevel.Error, "buttonReject_Click", ex.ToString());
			}
		}
		
		/// <summary>
		/// Only line-state and group-call messages are queued. Each queued event gets its own work
		/// item, so work items and queue entries stay one to one.
		/// </summary>
		private void OnLineMgrNotification(int msg, int param) {
			CLMgrMessages m = (CLMgrMessages)msg;
			string MethodName = "OnLineMgrNotification(" + m + "," + param + ")";
			Out(tsGeneral, TraceLevel.Info, MethodName, "queue event");

			if(m == CLMgrMessages.CLMgrLineStateChangedMessage ||
				m == CLMgrMessages.CLMgrGroupCallNotificationMessage) {
				
				CEQueue.Enqueue(new ClientEvent(this, m, param));
				if(!ThreadPool.QueueUserWorkItem(new WaitCallback(IPPbxScreenSaverForm.WorkItemFunc))) {
					Out(tsGeneral, TraceLevel.Info, MethodName, "Could not queue work item");
				}
			}
		}

		/// <summary>
		/// The lock makes processing one event at a time. Each item dequeues the current head, so
		/// events are handled in the order they were queued. The lock is held while Invoke waits
		/// for the UI thread.
		/// </summary>
		private static void WorkItemFunc(Object stateInfo) {
			ClientEvent ce;
			lock(CEQueue) {
				//There might be more than one item in queue
				ce = (ClientEvent) CEQueue.Dequeue();
				ce.Form.ProcessLineMgrNotification(ce);
			}
		}

		/// <summary>
		/// A line-state message carries a line index, and out-of-range indexes are ignored. A
		/// ringing line records the line and shows its details. Any other state on any line hides
		/// the call panel. A group-call message with a nonzero value shows the notification call,
		/// and zero hides the panel.
		/// </summary>
		private void ProcessLineMgrNotification(ClientEvent ce) {
			string MethodName = "ProcCLMgrNotf()";

			if(ce.Msg == CLMgrMessages.CLMgrLineStateChangedMessage) {
				if(ce.Param < clmgr.DispNumberOfLines &&
					ce.Param >= 0		) {
					ClientLine l = (ClientLine)clmgr.DispGetLine(ce.Param);
					CLMGRLib.CLMgrLineStates state = (CLMGRLib.CLMgrLineStates)l.DispState;
					Out(tsGeneral, TraceLevel.Error,  MethodName, "Line " + ce.Param.ToString(CultureInfo.CurrentUICulture) + " State: " + state.ToString());

					CallParams cp = new CallParams();
					if(state == CLMGRLib.CLMgrLineStates.CLMgrLineStateRinging) {
						
						cp.Type = CallType.Normal;
						// A nonzero group flag turns the title into the group-call one.
						if(l.DispIsGroupCall != 0) 
							cp.Type = CallType.Group;

						this.RingingLine = l;
						this.NotificationCall = false;

						cp.FromNumber = l.DispPeerNumber;
						cp.FromName = l.DispPeerName;
						cp.ToName = l.DispCalledName;
						cp.ToNumber = l.DispCalledExtension;
						cp.RedirectedFromNumber = l.DispRedirectedFromNumber;
						cp.RedirectedFromName = l.DispRedirectedFromName;

						// Controls may only be touched on the UI thread. Invoke runs NewCall there
						// and blocks this pool thread until it returns.
						ce.Form.Invoke(new NewCallCallback(ce.Form.NewCall), new Object[]{cp});
					} else {
						ce.Form.Invoke(new CancelCallCallback(ce.Form.CancelCall));
						this.RingingLine = null;
						this.NotificationCall = false;
					}

				}
			} else if(ce.Msg == CLMgrMessages.CLMgrGroupCallNotificationMessage) {
				CallParams cp = new CallParams();
				if(ce.Param != 0) {
					this.NotificationCall = true;

					cp.Type = CallType.Notification;
				
					cp.FromNumber = clmgr.DispNotificationCallPeerNumber;
					cp.FromName = clmgr.DispNotificationCallPeerName;
					cp.ToName = clmgr.DispNotificationCallCalledName;
					cp.ToNumber = clmgr.DispNotificationCallCalledExtension;
					cp.RedirectedFromNumber = clmgr.DispNotificationCallRedirectedFromNumber;
					cp.RedirectedFromName = clmgr.DispNotificationCallRedirectedFromName;
					ce.Form.Invoke(new NewCallCallback(ce.Form.NewCall), new Object[]{cp});
				} else {
					ce.Form.Invoke(new CancelCallCallback(ce.Form.CancelCall));
					this.RingingLine = null;
					this.NotificationCall = false;
				}
			}
		}

		/// <summary>
		/// Writes only when the switch's level is at least minLevel. With the switch at Error,
		/// Error messages are written and Info messages are not. Each line is the time in the long
		/// time pattern, the method name padded to debugcolumn, then the message.
		/// </summary>
		private void Out(TraceSwitch ts, TraceLevel minLevel, string func, string s) {
			if(ts.Level >= minLevel) {
				DateTime dt = DateTime.Now;
				string d = dt.ToString("T", CultureInfo.CurrentUICulture) + 
					" " + func.PadRight(debugcolumn) + s;
				Trace.WriteLine(d);
			}
		}

		/// <summary>
		/// A name is shown above its number when there is one. The redirect row shows only when the
		/// redirect number or name is non-empty. Any other call type gets "???" as its title.
		/// </summary>
		private void NewCall(CallParams cp) {
			if(cp.FromName.Length > 0) {
				this.labelFrom.Text = cp.FromName + Environment.NewLine + cp.FromNumber;
			} else {
				this.labelFrom.Text =  cp.FromNumber;
			}
			
			if(cp.ToName.Length > 0) {
				this.labelTo.Text = cp.ToName + Environment.NewLine + cp.ToNumber;
			} else {
				this.labelTo.Text =  cp.ToNumber;
			}
			
			if(cp.RedirectedFromNumber.Length > 0 || cp.RedirectedFromName.Length > 0) {
				this.labelRedirected.Visible = true;
				this.labelRedirectedTitle.Visible = true;
				if(cp.RedirectedFromName.Length > 0) {
					this.labelRedirected.Text = cp.RedirectedFromName + Environment.NewLine + cp.RedirectedFromNumber;
				} else {
					this.labelRedirected.Text =  cp.RedirectedFromNumber;
				}
			} else {
				this.labelRedirected.Visible = false;
				this.labelRedirectedTitle.Visible = false;
				this.labelRedirected.Text = "";
			}

			switch(cp.Type) {
				case CallType.Group:
					this.labelNewCallTitle.Text = GlobalStrings.NewCallTitleNewGroupCall;
					break;
				case CallType.Normal:
					this.labelNewCallTitle.Text = GlobalStrings.NewCallTitleNewCall;
					break;
				case CallType.Secondary:
					this.labelNewCallTitle.Text = GlobalStrings.NewCallTitleNewSecondaryCall;
					break;
				case CallType.Notification:
					this.labelNewCallTitle.Text = GlobalStrings.NewCallTitleNewCallNotification;
					break;
				default:
					this.labelNewCallTitle.Text = "???";
					break;
			}

			this.DisplayNewCallPanel(true);
		}

		/// <summary>
		/// Also brings back and refreshes the screensaver content, even when no call panel was
		/// showing.
		/// </summary>
		private void CancelCall() {
			this.DisplayNewCallPanel(false);
		}

		/// <summary>
		/// Draws on the designer's error image itself and returns that same object, which is why
		/// UpdatePanel never disposes it. Text from earlier calls stays on the bitmap. The message
		/// is centred in a box starting at 10,50, in a 16-point font of the form's font family.
		/// </summary>
		private Image GenerateErrorPicture(string message) {
			Image im = pictureBoxErrorImage.Image;
			Graphics g = Graphics.FromImage(im);

			String m = (String.Format(GlobalStrings.PictureErrorMessage, message));

			RectangleF r = new RectangleF(10, 50, im.Width-20, im.Height-20);
			Font f = new Font(this.Font.Name, 16);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			SolidBrush b = new SolidBrush(Color.Black);
			g.DrawString(m, f, b, r, sf);
			b.Dispose();
			f.Dispose();
			sf.Dispose();
			g.Dispose();

			return(im);
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main(string []args) {
			Trace.WriteLine("IpPbxScreenSaverForm.Main");
			Application.EnableVisualStyles();
			// Only the first two characters of the first argument are compared, so "/c:123" also
			// opens the configuration. With no argument nothing is run.
			if (args.Length > 0) {
				//Display configuration dialog
				if (args[0].ToLower(CultureInfo.InvariantCulture).Trim().Substring(0, 2) == "/c") {
					Application.Run(new ConfigForm());
					return;
				} else if (args[0].ToLower(CultureInfo.InvariantCulture).Trim().Substring(0, 2) == "/p") { // preview window
					// The second argument is parsed as an unsigned 32-bit window handle. A zero
					// handle falls through and nothing is shown.
					System.IntPtr hwndParent = (IntPtr)(long)UInt32.Parse(args[1]);
					if (hwndParent != System.IntPtr.Zero) {
						System.Threading.Thread previewThread = new Thread(new ThreadStart(new PreviewThread(hwndParent).Run));
						previewThread.Start();
						// Runs a message loop with no form on this thread while the preview thread
						// works, then waits for that thread before returning.
						Application.Run();
						previewThread.Join();
						return;
					}
				} else {
					//display screen saver.
					Application.Run(new IPPbxScreenSaverForm());
				}
			}
		}
    }
}
