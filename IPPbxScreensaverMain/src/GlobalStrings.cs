/*
 * Loads the program's localized strings once into static read-only fields from the resource set
 * IPPbxScreensaverMain.Strings. Other classes read these fields: the config handler uses them to
 * build its folder and file names, and the settings dialog uses them for its interval label and
 * folder dialog text.
 */
namespace IPPbxScreensaverMain
{
	using System;
	using System.Resources;
	using System.Reflection;
	
	public class GlobalStrings
	{
		public static readonly String NewCallTitleNewGroupCall;
		public static readonly String NewCallTitleNewCall;
		public static readonly String NewCallTitleNewSecondaryCall;
		public static readonly String NewCallTitleNewCallNotification;

		public static readonly String TipTextTitleNoVelvodexIt;
		public static readonly String TipTextNoVelvodexIt;
        public static readonly string TipWindowTitleError;

        public static readonly string BrowsePictureFolderDescription;


        public static readonly string ManufacturerShortName;
        public static readonly string AppDataSubFolder;
        public static readonly string ConfigFileName;
        public static readonly string IntervalUnits;
        public static readonly string PictureErrorMessage;
        public static readonly string NoPicture;

		/// <summary>
		/// Runs once, before any field is first used; resource keys can differ from field names,
		/// for example NewCallTitle.NewGroupCall fills NewCallTitleNewGroupCall.
		/// </summary>
		static GlobalStrings()
		{
			// ResourceManager.GetString returns null for a key the resource set lacks, so a
			// missing entry leaves its field null rather than failing here.
			System.Resources.ResourceManager resmgr = new System.Resources.ResourceManager("IPPbxScreensaverMain.Strings", System.Reflection.Assembly.GetCallingAssembly());
			NewCallTitleNewGroupCall = resmgr.GetString("NewCallTitle.NewGroupCall");
			NewCallTitleNewCall = resmgr.GetString("NewCallTitle.NewCall");
			NewCallTitleNewSecondaryCall = resmgr.GetString("NewCallTitle.NewSecondaryCall");
			NewCallTitleNewCallNotification = resmgr.GetString("NewCallTitle.NewCallNotification");


			TipTextTitleNoVelvodexIt = resmgr.GetString("TipTextTitle.NoVelvodexIt");
			TipTextNoVelvodexIt = resmgr.GetString("TipText.NoVelvodexIt");
            TipWindowTitleError = resmgr.GetString("TipWindowTitleError");

            BrowsePictureFolderDescription = resmgr.GetString("BrowsePictureFolderDescription");

            ManufacturerShortName = resmgr.GetString("ManufacturerShortName");
            ConfigFileName = resmgr.GetString("ConfigFileName");
            AppDataSubFolder = resmgr.GetString("AppDataSubFolder");
            IntervalUnits = resmgr.GetString("IntervalUnits");
            PictureErrorMessage = resmgr.GetString("PictureErrorMessage");
            NoPicture = resmgr.GetString("NoPicture");

		}

	}
}
