/*
 * Holds the four screensaver settings as a plain object that XmlSerializer writes under the root
 * element named in the attribute, with a default for each setting.
 */
namespace IPPbxScreensaverMain
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Internal representation of the Velvodex Screensaver Configuration
    /// </summary>
    [XmlRootAttribute("IPPbxScreensaverConfig", Namespace="http://www.oblero.example/IPPbxScreensaverConfig", IsNullable=false)]
    public class IPPbxScreensaverConfig
    {
        /// <summary>
        /// Serialized by value name, and the handler's reader matches these exact names, so
        /// renaming a value breaks reading stored files.
        /// </summary>
        public enum ScreensaverMode
        {
            DisplayTips,
            DisplayPicture,
            DisplayRandomPicture
        }

        private ScreensaverMode mode;
        private string picture;
        private string pictureFolder;
        private int changeInterval;

        /// <summary>
        /// The handler starts from these defaults and keeps them for any setting the stored file
        /// lacks.
        /// </summary>
        public IPPbxScreensaverConfig()
        {
            this.mode = ScreensaverMode.DisplayTips;
            this.picture = "";
            this.pictureFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            this.changeInterval = 10;    // default: change image every 10 seconds
        }

        public ScreensaverMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }
        
        public string Picture
        {
            get { return this.picture; }
            set { this.picture = value; }
        }

        public string PictureFolder
        {
            get { return this.pictureFolder; }
            set { this.pictureFolder = value; }
        }

        /// <summary>
        /// There is no range check here; the settings dialog limits the interval to 10 to 300.
        /// </summary>
        public int ChangeInterval
        {
            get { return this.changeInterval; }
            set { this.changeInterval = value; }
        }
    }
}
