namespace IPPbxScreensaverMain
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Diagnostics;

    /// <summary>
    /// Reads and writes the configuration for the Velvodex Screensaver
    /// </summary>
    public class IPPbxScreensaverConfigHandler
    {
        private string configFileName;
        private IPPbxScreensaverConfig config;


        /// <summary>
        /// Builds ApplicationData\ManufacturerShortName\AppDataSubFolder\ConfigFileName, adding a
        /// backslash only where one is missing. The folder, with any missing parent, is created on
        /// every construction, even when the handler is only used for reading.
        /// </summary>
        public IPPbxScreensaverConfigHandler()
        {
            string dir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!dir.EndsWith(@"\"))
            {
                dir += @"\";
            }
            dir += GlobalStrings.ManufacturerShortName;
            if (!dir.EndsWith(@"\"))
            {
                dir += @"\";
            }
            dir += GlobalStrings.AppDataSubFolder;
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            if (!dir.EndsWith(@"\"))
            {
                dir += @"\";
            }
            configFileName = dir + GlobalStrings.ConfigFileName;
        }

        /// <summary>
        /// Getter for the configuration
        /// </summary>
        public IPPbxScreensaverConfig Config
        {
            // Read on first access and kept for the life of this handler. A new handler reads the
            // file again.
            get
            {
                if (null == this.config)
                {
                    // read config from file
                    ReadConfig();
                }
                return this.config;
            }
        }

        /// <summary>
        /// Writes the configuration to the configuration-file
        /// </summary>
        private bool Write()
        {
            return WriteConfig();
        }

        /// <summary>
        /// Reads the configuration-file and parses it. Henceforth the
        /// configuration will be available in the public properties
        /// </summary>
        private void ReadConfig()
        {
            // read config from file
            FileStream stream = null;
            // If loading fails after config has been created, the exception is rethrown, but the
            // field keeps the partly filled object and later Config calls return it without
            // rereading.
            try
            {
                // create config object
                config = new IPPbxScreensaverConfig();

                // Writes a file with the defaults when none exists so that the open below finds one.
                if (false == File.Exists(configFileName))
                {
                    // write base config to file 
                    WriteConfig();
                }

                // open stream to apps config file
                stream = new FileStream(configFileName, FileMode.Open);

                // create new doc and load
                System.Xml.XmlDocument xDoc = new
                    System.Xml.XmlDocument();
                // No external resources such as DTDs are fetched while loading.
                xDoc.XmlResolver = null;
                xDoc.Load(stream);

                // create namespace manager for querying
                XmlNamespaceManager nsmgr =
                    new XmlNamespaceManager(xDoc.NameTable);
                nsmgr.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
                // Must equal the namespace in the XmlRoot attribute of IPPbxScreensaverConfig, or
                // none of the elements below is found and every default stays.
                nsmgr.AddNamespace("def", "http://www.oblero.example/IPPbxScreensaverConfig");
                nsmgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

                // get mode node by path
                XmlNode xNode = xDoc.SelectSingleNode("/def:IPPbxScreensaverConfig/def:Mode", nsmgr);
                // Each element is read on its own, so a missing element keeps its constructor
                // default. Unrecognised Mode text does the same.
                if (null != xNode)
                {
                    switch (xNode.InnerText)
                    {
                        case "DisplayTips":
                            config.Mode = IPPbxScreensaverConfig.ScreensaverMode.DisplayTips;
                            break;
                        case "DisplayPicture":
                            config.Mode = IPPbxScreensaverConfig.ScreensaverMode.DisplayPicture;
                            break;
                        case "DisplayRandomPicture":
                            config.Mode = IPPbxScreensaverConfig.ScreensaverMode.DisplayRandomPicture;
                            break;
                    }
                }
                // get picture node by path
                xNode = xDoc.SelectSingleNode("/def:IPPbxScreensaverConfig/def:Picture", nsmgr);
                if (null != xNode)
                {
                    config.Picture = xNode.InnerText;
                }
                // get picture-folder node by path
                xNode = xDoc.SelectSingleNode("/def:IPPbxScreensaverConfig/def:PictureFolder", nsmgr);
                if (null != xNode)
                {
                    config.PictureFolder = xNode.InnerText;
                }
                // get change interval node by path
                xNode = xDoc.SelectSingleNode("/def:IPPbxScreensaverConfig/def:ChangeInterval", nsmgr);
                if (null != xNode)
                {
                    // Non-numeric text throws a FormatException, which the catch below traces and
                    // rethrows. No range check is made here; the dialog does it on load.
                    config.ChangeInterval = 
                        Int32.Parse(xNode.InnerText, 
                        System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("ReadConfig failed");
                Trace.WriteLine(e);
                throw;
            }
            finally 
            {
                // Closed even when loading or parsing fails.
                if (null != stream)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Writes the configuration to the configuration-file
        /// </summary>
        public bool WriteConfig()
        {
            // Never returns false: any failure is traced and rethrown. The StreamWriter replaces
            // the whole existing file.
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(IPPbxScreensaverConfig));
                TextWriter writer = new StreamWriter(configFileName);
                serializer.Serialize(writer, this.config);
                writer.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine("WriteConfig failed");
                Trace.WriteLine(e);
                throw;
            }
            return true;
        }

        private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {

        }

        private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {

        }

    }
}
