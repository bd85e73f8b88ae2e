/*
 * A settings dialog that loads the stored screensaver configuration when it opens and lets the
 * user choose a mode, a single picture file or a picture folder, and a change interval, saving
 * them on OK. Loading and saving each go through a new IPPbxScreensaverConfigHandler, and the
 * form's own mode enum is mapped by hand to and from the configuration's enum. The radio buttons
 * set the mode field through ChangeMode, and UpdateControls then enables only the controls that
 * mode uses. Picture, PictureFolder and ChangeInterval read and write the controls directly, so
 * the controls themselves hold those values.
 */
namespace IPPbxScreensaverMain
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Reflection;

    public class ConfigForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Mirrors IPPbxScreensaverConfig.ScreensaverMode value for value; switches in
        /// buttonOK_Click and ConfigForm_Load convert between the two, so a new mode must be added
        /// to both enums and both switches.
        /// </summary>
        public enum ScreensaverMode
        {
            DisplayTips = 0,
            DisplayPicture = 1,
            DisplayRandomPicture = 2
        }
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelAppName;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonTipMode;
        private System.Windows.Forms.RadioButton radioButtonPicture;
        private System.Windows.Forms.RadioButton radioButtonRandomPictures;
        private System.Windows.Forms.Button buttonBrowseFolder;
        private System.Windows.Forms.Label labelPictureFolder;
        private System.Windows.Forms.Button buttonSelectPicture;
        private System.Windows.Forms.TextBox textBoxPicture;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBarInterval;
		private System.Windows.Forms.Label labelInterval;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Current mode, set by ChangeMode, ConfigForm_Load or the Mode setter, and read by
        /// UpdateControls and buttonOK_Click.
        /// </summary>
        private ScreensaverMode mode;
        /// <summary>
        /// Parent folder of the last picture picked, reused as the file dialog's start folder; null
        /// or empty means My Pictures.
        /// </summary>
        private string browsePictureSelectedFolder = null;
        /// <summary>
        /// Last folder chosen in the folder dialog, reused as its start path, with the same My
        /// Pictures fallback.
        /// </summary>
        private string browsePictureFolderSelectedFolder;

        public ConfigForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Assembly assy = Assembly.GetExecutingAssembly();
            object[] titleAttributes = assy.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

            if (titleAttributes.Length > 0)
            {
                AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)titleAttributes[0];
                labelAppName.Text = titleAttribute.Title;
            }

            object[] copyrightAttributes = assy.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            if (copyrightAttributes.Length > 0)
            {
                AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute)copyrightAttributes[0];
                labelCopyright.Text = copyrightAttribute.Copyright;
            }

            labelVersion.Text = assy.GetName().Version.ToString();

            
            // Checked raises CheckedChanged only if the button was not already checked, so
            // ChangeMode is also called directly to set mode and the enabled states for certain.
            this.radioButtonTipMode.Checked = true;
            ChangeMode();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelAppName = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonBrowseFolder = new System.Windows.Forms.Button();
			this.buttonSelectPicture = new System.Windows.Forms.Button();
			this.textBoxPicture = new System.Windows.Forms.TextBox();
			this.radioButtonRandomPictures = new System.Windows.Forms.RadioButton();
			this.radioButtonPicture = new System.Windows.Forms.RadioButton();
			this.radioButtonTipMode = new System.Windows.Forms.RadioButton();
			this.labelPictureFolder = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.trackBarInterval = new System.Windows.Forms.TrackBar();
			this.labelInterval = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
            res.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelAppName
            // 
            res.ApplyResources(this.labelAppName, "labelAppName");
            this.labelAppName.Name = "labelAppName";
            // 
            // labelCopyright
            // 
            res.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // labelVersion
            // 
            res.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // label1
            // 
            res.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCancel
            // 
            res.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBox1
            // 
            res.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonBrowseFolder);
            this.groupBox1.Controls.Add(this.buttonSelectPicture);
            this.groupBox1.Controls.Add(this.textBoxPicture);
            this.groupBox1.Controls.Add(this.radioButtonRandomPictures);
            this.groupBox1.Controls.Add(this.radioButtonPicture);
            this.groupBox1.Controls.Add(this.radioButtonTipMode);
            this.groupBox1.Controls.Add(this.labelPictureFolder);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonBrowseFolder
            // 
            res.ApplyResources(this.buttonBrowseFolder, "buttonBrowseFolder");
            this.buttonBrowseFolder.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBrowseFolder.Name = "buttonBrowseFolder";
            this.buttonBrowseFolder.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // buttonSelectPicture
            // 
            res.ApplyResources(this.buttonSelectPicture, "buttonSelectPicture");
            this.buttonSelectPicture.Name = "buttonSelectPicture";
            this.buttonSelectPicture.Click += new System.EventHandler(this.buttonSelectPicture_Click);
            // 
            // textBoxPicture
            // 
            res.ApplyResources(this.textBoxPicture, "textBoxPicture");
            this.textBoxPicture.Name = "textBoxPicture";
            // 
            // radioButtonRandomPictures
            // 
            res.ApplyResources(this.radioButtonRandomPictures, "radioButtonRandomPictures");
            this.radioButtonRandomPictures.Name = "radioButtonRandomPictures";
            this.radioButtonRandomPictures.CheckedChanged += new System.EventHandler(this.radioButtonRandomPictures_CheckedChanged);
            // 
            // radioButtonPicture
            // 
            res.ApplyResources(this.radioButtonPicture, "radioButtonPicture");
            this.radioButtonPicture.Name = "radioButtonPicture";
            this.radioButtonPicture.CheckedChanged += new System.EventHandler(this.radioButtonPicture_CheckedChanged);
            // 
            // radioButtonTipMode
            // 
            res.ApplyResources(this.radioButtonTipMode, "radioButtonTipMode");
            this.radioButtonTipMode.Name = "radioButtonTipMode";
            this.radioButtonTipMode.CheckedChanged += new System.EventHandler(this.radioButtonTipMode_CheckedChanged);
            // 
            // labelPictureFolder
            // 
            res.ApplyResources(this.labelPictureFolder, "labelPictureFolder");
            this.labelPictureFolder.Name = "labelPictureFolder";
            // 
            // label2
            // 
            res.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // trackBarInterval
            // 
            res.ApplyResources(this.trackBarInterval, "trackBarInterval");
            this.trackBarInterval.LargeChange = 60;
            this.trackBarInterval.Maximum = 300;
            this.trackBarInterval.Minimum = 10;
            this.trackBarInterval.Name = "trackBarInterval";
            this.trackBarInterval.SmallChange = 10;
            this.trackBarInterval.TickFrequency = 10;
            this.trackBarInterval.Value = 10;
            this.trackBarInterval.Scroll += new System.EventHandler(this.trackBarInterval_Scroll);
            // 
            // labelInterval
            // 
            res.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.Name = "labelInterval";
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.buttonOK;
            res.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.trackBarInterval);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelAppName);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The handler's first Config access reads the stored file, writing defaults first if there
        /// is none; the form's values then overwrite it and it is written back. The handler
        /// rethrows read and write errors, which then leave this method before Close.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            IPPbxScreensaverConfigHandler confHandler = new IPPbxScreensaverConfigHandler();
            
            // With no default case, a mode outside the three values leaves the mode that was read
            // from the file.
            switch (Mode)
            {
                case ScreensaverMode.DisplayTips:
                    confHandler.Config.Mode = IPPbxScreensaverConfig.ScreensaverMode.DisplayTips;
                    break;
                case ScreensaverMode.DisplayPicture:
                    confHandler.Config.Mode = IPPbxScreensaverConfig.ScreensaverMode.DisplayPicture;
                    break;
                case ScreensaverMode.DisplayRandomPicture:
                    confHandler.Config.Mode = IPPbxScreensaverConfig.ScreensaverMode.DisplayRandomPicture;
                    break;
            }
            confHandler.Config.PictureFolder = PictureFolder;
            confHandler.Config.Picture = Picture;
            confHandler.Config.ChangeInterval = this.ChangeInterval;
            confHandler.WriteConfig();
            // The button's DialogResult is OK, so a ShowDialog caller sees OK.
            Close();
        }

        private void radioButtonTipMode_CheckedChanged(object sender, System.EventArgs e)
        {            
            ChangeMode();
        }


        /// <summary>
        /// All three CheckedChanged handlers call this, and it reads the buttons' current state
        /// rather than the sender, so it gives the same result whichever event triggered it. If no
        /// button is checked, mode keeps its old value, but the controls are still refreshed.
        /// </summary>
        private void ChangeMode()
        {
            if(this.radioButtonTipMode.Checked)
            {
                this.mode = ScreensaverMode.DisplayTips;
            }
            else if (this.radioButtonPicture.Checked)
            {
                this.mode = ScreensaverMode.DisplayPicture;
            }
            else if (this.radioButtonRandomPictures.Checked)
            {
                this.mode = ScreensaverMode.DisplayRandomPicture;
            }
            UpdateControls();
        }

        /// <summary>
        /// The picture box and select button are enabled only in DisplayPicture, and the folder
        /// label and browse button only in DisplayRandomPicture; DisplayTips disables all four.
        /// Nothing is cleared, so Picture and PictureFolder survive a mode switch.
        /// </summary>
        private void UpdateControls()
        {
            switch (this.mode)
            {
                case ScreensaverMode.DisplayTips:
                    this.textBoxPicture.Enabled = false;
                    this.buttonSelectPicture.Enabled = false;
                    this.labelPictureFolder.Enabled = false;
                    this.buttonBrowseFolder.Enabled = false;
                    break;
                case ScreensaverMode.DisplayPicture:
                    this.textBoxPicture.Enabled = true;
                    this.buttonSelectPicture.Enabled = true;
                    this.labelPictureFolder.Enabled = false;
                    this.buttonBrowseFolder.Enabled = false;
                    break;
                case ScreensaverMode.DisplayRandomPicture:
                    this.textBoxPicture.Enabled = false;
                    this.buttonSelectPicture.Enabled = false;
                    this.labelPictureFolder.Enabled = true;
                    this.buttonBrowseFolder.Enabled = true;
                    break;
            }
        }

        private void radioButtonPicture_CheckedChanged(object sender, System.EventArgs e)
        {
            ChangeMode();
        }

        private void radioButtonRandomPictures_CheckedChanged(object sender, System.EventArgs e)
        {
            ChangeMode();            
        }

        /// <summary>
        /// This button is also the form's CancelButton with DialogResult Cancel, so Escape ends
        /// here too and nothing is written.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// FilterIndex is 1-based, so the dialog opens on the image-types entry, with All files as
        /// a second choice.
        /// </summary>
        private void buttonSelectPicture_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.AddExtension = true;
            dlg.CheckPathExists = true;
            dlg.Multiselect = false;
            dlg.DefaultExt = "jpg";
            dlg.Filter = "Image Files(*.bmp;*.jpg;*.jpeg;*.gif;*.png)|*.bmp;*.jpg;*.jpeg;*.gif;*.png|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            // The start folder is remembered only for this form instance.
            if (null == browsePictureSelectedFolder
                || 0 == browsePictureSelectedFolder.Length)
            {
                browsePictureSelectedFolder =
                    Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            dlg.InitialDirectory = browsePictureSelectedFolder;

            DialogResult result = dlg.ShowDialog();
            if (DialogResult.OK == result)
            {
                this.Picture = dlg.FileName;
                // Keeps the chosen file's folder for the next open; for example, C:\Pics\a.jpg
                // gives C:\Pics.
                this.browsePictureSelectedFolder = System.IO.Directory.GetParent(dlg.FileName).ToString();
            }
            

        }

        /// <summary>
        /// Picks the folder for random-picture mode and shows it through PictureFolder; Cancel
        /// changes nothing.
        /// </summary>
        private void buttonBrowseFolder_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
            folderBrowserDlg.Description = GlobalStrings.BrowsePictureFolderDescription;
            folderBrowserDlg.ShowNewFolderButton = false;
            if (null == this.browsePictureFolderSelectedFolder
                || 0 == this.browsePictureFolderSelectedFolder.Length)
            {
                this.browsePictureFolderSelectedFolder =
                    Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            folderBrowserDlg.SelectedPath = this.browsePictureFolderSelectedFolder;

            DialogResult result = folderBrowserDlg.ShowDialog();
            if (DialogResult.OK == result)
            {
                this.PictureFolder = folderBrowserDlg.SelectedPath;
                this.browsePictureFolderSelectedFolder = folderBrowserDlg.SelectedPath;
            }
        }

        private void ConfigForm_Load(object sender, System.EventArgs e)
        {
            IPPbxScreensaverConfigHandler confHandler = new IPPbxScreensaverConfigHandler();
            IPPbxScreensaverConfig.ScreensaverMode confMode = confHandler.Config.Mode;
            // Checking a radio button raises CheckedChanged and so ChangeMode; mode is also set
            // here so it is right even when that event does not fire.
            switch(confMode)
            {
                case IPPbxScreensaverConfig.ScreensaverMode.DisplayTips:
                    this.mode = ScreensaverMode.DisplayTips;
                    this.radioButtonTipMode.Checked = true;
                    break;
                case IPPbxScreensaverConfig.ScreensaverMode.DisplayPicture:
                    this.mode = ScreensaverMode.DisplayPicture;
                    this.radioButtonPicture.Checked = true;
                    break;
                case IPPbxScreensaverConfig.ScreensaverMode.DisplayRandomPicture:
                    this.mode = ScreensaverMode.DisplayRandomPicture;
                    this.radioButtonRandomPictures.Checked = true;
                    break;
                // A stored value outside the three modes falls back to tips, and the tip button
                // stays checked from the constructor.
                default:
                    this.mode = ScreensaverMode.DisplayTips;
                    break;
            }
            // Called explicitly because the radio events may not fire when the chosen button was
            // already checked.
            UpdateControls();
            Picture = confHandler.Config.Picture;
            this.PictureFolder = confHandler.Config.PictureFolder;
            // A stored interval outside the bar's 10 to 300 range would make setting Value throw,
            // so it is replaced.
            if (confHandler.Config.ChangeInterval >= this.trackBarInterval.Minimum
                && confHandler.Config.ChangeInterval <= this.trackBarInterval.Maximum)
            {
                this.trackBarInterval.Value = confHandler.Config.ChangeInterval;
            }
            else
            {
                // This is half the span, not the midpoint: (300 - 10) / 2 = 145, which still lies
                // within 10 to 300.
                this.trackBarInterval.Value = (this.trackBarInterval.Maximum - this.trackBarInterval.Minimum) / 2;
            }
            // Setting Value in code does not raise Scroll, so the label is formatted here, with
            // the value as the format argument of IntervalUnits.
            this.labelInterval.Text = System.String.Format(System.Globalization.CultureInfo.CurrentUICulture, GlobalStrings.IntervalUnits, this.trackBarInterval.Value);
        }

        /// <summary>
        /// The setter changes only the field; radio buttons and enabled states are not updated.
        /// </summary>
        public ScreensaverMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        /// <summary>
        /// Backed by the text box, so typed text is saved on OK just like a picked file.
        /// </summary>
        public string Picture
        {
            get { return this.textBoxPicture.Text; }
            set { this.textBoxPicture.Text = value; }
        }

        public string PictureFolder
        {
            get { return this.labelPictureFolder.Text; }
            set { this.labelPictureFolder.Text = value; }
        }

        /// <summary>
        /// A value outside 10 to 300 makes TrackBar.Value throw.
        /// </summary>
        public int ChangeInterval
        {
            get { return this.trackBarInterval.Value; }
            set { this.trackBarInterval.Value = value; }
        }

        /// <summary>
        /// Keeps the label in step while the user drags the bar.
        /// </summary>
        private void trackBarInterval_Scroll(object sender, System.EventArgs e)
        {
            this.labelInterval.Text = System.String.Format(System.Globalization.CultureInfo.CurrentUICulture, GlobalStrings.IntervalUnits, this.trackBarInterval.Value);
        }

    }
}
