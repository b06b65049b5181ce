/*
 * Central table of string keys naming redirect targets, one public static readonly field per key.
 * Being readonly fields rather than const, they are read at run time and can't serve as switch
 * case labels or attribute arguments. Keys come in two spellings, upper case with underscores and
 * lower case run together. Nothing here changes their case, so each is used exactly as written.
 */
namespace SnagitCommonDotNet.Redirect
{
    public static class Redirects
    {
        /// <summary>
        /// Most help keys are upper case with a HELP_ prefix and the topic after it; the lower-case
        /// keys further down have no prefix or separators.
        /// </summary>
        public static readonly string HelpPreset = "HELP_PRESET";
        public static readonly string HelpOneClick = "HELP_ONECLICK";
        public static readonly string HelpWhatsNew = "HELP_WHATSNEW";
        public static readonly string HelpAllInOneTab = "HELP_ALLINONE";
        public static readonly string HelpImageTab = "HELP_IMAGETAB";
        public static readonly string HelpVideoTab = "HELP_VIDEOTAB";
        public static readonly string HelpDelay = "HELP_DELAY";
        public static readonly string HelpSchedule = "HELP_SCHEDULE";
        public static readonly string HelpInterval = "HELP_INTERVAL";
        public static readonly string HelpCreateTheme = "HELP_CREATETHEME";
        public static readonly string HelpEditTheme = "HELP_EDITTHEME";
        /// <summary>
        /// These three tutorial keys keep the HELP_TUTORIAL_ prefix, while the tutorial fields on
        /// the following lines map to keys with an ONBOARDING_ prefix.
        /// </summary>
        public static readonly string HelpTutorialFirstCapture = "HELP_TUTORIAL_FIRSTCAPTURE";
        public static readonly string HelpTutorialMarkup = "HELP_TUTORIAL_MARKUP";
        public static readonly string HelpTutorialRecord = "HELP_TUTORIAL_RECORD";
        public static readonly string HelpTutorialPictureInPicture = "ONBOARDING_PIP";
        public static readonly string HelpTutorialScreenDraw = "ONBOARDING_SCREENDRAW";
        public static readonly string HelpTooltipShare = "HELP_TOOLTIP_SHARE";
        public static readonly string HelpTutorialCloudLibrary = "ONBOARDING_CLOUD_LIBRARY";
        public static readonly string HelpTutorialSnagx = "ONBOARDING_SNAGX";
        public static readonly string HelpGrabText = "HELP_GRABTEXT";
        /// <summary>
        /// One key per editor options page, all sharing the HELP_EDITOROPTIONS_ prefix; the extra
        /// spaces before the equals signs are only alignment.
        /// </summary>
        public static readonly string HelpEditorOptionsGeneral   = "HELP_EDITOROPTIONS_GENERAL";
        public static readonly string HelpEditorOptionsEditor    = "HELP_EDITOROPTIONS_EDITOR";
        public static readonly string HelpEditorOptionsOutputs   = "HELP_EDITOROPTIONS_OUTPUTS";
        public static readonly string HelpEditorOptionsLibrary   = "HELP_EDITOROPTIONS_LIBRARY";
        public static readonly string HelpEditorOptionsAdvanced  = "HELP_EDITOROPTIONS_ADVANCED";
        public static readonly string HelpEditorOptionsExperiments  = "HELP_EDITOROPTIONS_EXPERIMENTS";

        /// <summary>
        /// Field names and key text often differ in wording, so a key's uses are found by searching
        /// for the field name rather than the string.
        /// </summary>
        public static readonly string SnagitLearningCenter = "snagitlearningcenter";

        /// <summary>
        /// The three keys here share a ts prefix followed by the topic in lower case.
        /// </summary>
        public static readonly string TSSupport = "tssupport";
        public static readonly string TSPrivacy = "tsprivacy";
        public static readonly string TSProducts = "tsproducts";


        /// <summary>
        /// The key text shares no words with the field name.
        /// </summary>
        public static readonly string NotificationsLearnMore = "ipnshowmorebtn";

        // For debugging webcam access denied events
        public static readonly string NoWebcamSamplesReceived = "webcamfailnosamples";
        
        // For debugging audio device access denied events
        public static readonly string AudioDeviceAccessDenied = "audiodeviceaccessdenied";
        /// <summary>
        /// Unlike the access-denied key above it, this key and the two below are written in mixed
        /// case.
        /// </summary>
        public static readonly string UnableToInitializeAudio = "UnableToInitializeAudio";

        public static readonly string MFAudioWriteFailed = "MFAudioWriteFailed";
        public static readonly string VideoRecordingFailed = "VideoRecordingFailed";

        // Get Outputs
        public static readonly string GetMoreOutputs = "snagitaccessories";

        /// <summary>
        /// HELP_COMBINE serves images and HELP_COMBINEVIDEOS serves videos.
        /// </summary>
        public static readonly string HelpCombineImages = "HELP_COMBINE";
        public static readonly string HelpCombineVideos = "HELP_COMBINEVIDEOS";
        /// <summary>
        /// Both asset store keys share the SNAGIT_ASSET_ prefix; the lower-case assetstore key
        /// further down is a separate key.
        /// </summary>
        public static readonly string AssetStoreTemplates = "SNAGIT_ASSET_TEMPLATES";
        public static readonly string AssetStoreThemes = "SNAGIT_ASSET_THEMES";

        //Library Tab
        public static readonly string HelpLibraryLocation = "HELP_LIBRARY_LOCATION";
        public static readonly string HelpLibraryConvert = "HELP_LIBRARY_CONVERT";
        /// <summary>
        /// The field says PostConvert while the key spells out POSTCONVERSION.
        /// </summary>
        public static readonly string HelpLibraryPostConvert = "HELP_LIBRARY_POSTCONVERSION";

        // Incompatibility
        public static readonly string HelpSnagIncompatibleSave = "HELP_INCOMPATIBLE_SAVE";
        public static readonly string HelpSnagxIncompatibleOpen = "HELP_INCOMPATIBLE_OPEN";

        // Search & Index
        public static readonly string HelpWindowsSearch = "HELP_WINDOWS_SEARCH";
        public static readonly string HelpIndexing = "HELP_INDEXING";
        public static readonly string HelpDatastoreError = "HELP_DATASTORE_ERROR";

        public static readonly string HelpRecoverVideo = "HELP_RECOVERVIDEO";

        public static readonly string HelpToolTipScreenDraw = "HELP_TOOLTIP_SCREENDRAW";
        /// <summary>
        /// This field maps to HELP_SCROLLING, whose wording differs from the field name.
        /// </summary>
        public static readonly string HelpViewPanoramicHelp = "HELP_SCROLLING";

        // Screencast Adopter
        public static readonly string ScreencastPlans = "SCREENCAST_EXPLOREPLANS";
        /// <summary>
        /// Both keys under this heading use the SCREENCAST_ prefix.
        /// </summary>
        public static readonly string GoToScreencast = "SCREENCAST_HOME";

        public static readonly string SnagitUpgrade = "snagitupgrade";
        public static readonly string HelpUpdateInstallFailed = "HELP_UPDATE_INSTALL_FAILED";
        public static readonly string UpdateEval = "updateeval";
        public static readonly string EvalMajorUpdate = "evalmajorupdate";

        // Teams
        public static readonly string HelpTeams = "HELP_TEAMS";
        /// <summary>
        /// tssupportform is the tssupport key above with a form suffix.
        /// </summary>
        public static readonly string TSSupportForm = "tssupportform";
        public static readonly string ProdSupport = "prodsupport";
        public static readonly string HelpStepCapture = "HELP_STEPCAPTURE";
        public static readonly string HelpSmartRedact = "HELP_SMARTREDACT";
        public static readonly string HelpRemoveBackgroundNoise = "HELP_TUTORIAL_RECORD";
        public static readonly string AssetStore = "assetstore";
        public static readonly string ExpiredLibraryAccess = "expiredlibraryaccess";
        /// <summary>
        /// The key uses the ONBOARDING_ prefix even though the field name starts with Help.
        /// </summary>
        public static readonly string HelpVideoFromImages = "ONBOARDING_VFI";

        public static readonly string UserFeedback = "userfeedback";

        // Subscribe
        public static readonly string SnagitNewsletter = "snagsubscription";

        // Snagit Purchase
        public static readonly string SnagitPurchaseUpgrade = "snagpurchaseupgrade";
        /// <summary>
        /// The purchase and key help keys begin with snag rather than snagit.
        /// </summary>
        public static readonly string SnagitKeyHelp = "snagkeyhelp";
        
        public static readonly string SnagitUninstallHelp = "snaguninstallhelp";
        public static readonly string SnagitAnnotateHelp = "snagimgannotate";
        public static readonly string SnagitOldVersion = "snagitoldver";
        /// <summary>
        /// This field maps to mcoverview, which shares the mc prefix with the two keys below the
        /// next heading.
        /// </summary>
        public static readonly string SnagitVideoHelp = "mcoverview";

        // Trial End
        public static readonly string SnagitTrialEndSurvey = "trialendsurvey";
        /// <summary>
        /// Both keys under this heading begin with trialend.
        /// </summary>
        public static readonly string SnagitTrialEndHelp = "trialendhelp";

        // Fuse
        public static readonly string SnagitFuseHelp = "mcvideofuse";
        public static readonly string SnagitVideoGoogleDrive = "mcvideogoogledrive";

        public static readonly string SnagitHelp = "snagithelp"; 
        public static readonly string SnagitHome = "snagithome";
        public static readonly string SnagitAuthentication = "snagitauth";
        public static readonly string SnagitVideoTour = "snagit11tour";

        /// <summary>
        /// The identity keys begin with tscid, except the sign-in completion key.
        /// </summary>
        public static readonly string IdentityAbout="tscidabout";
        public static readonly string IdentityMyAccount="tscidmyaccount";
        public static readonly string IdentitySignInComplete = "signincomplete";   
        public static readonly string TSContact = "tscontact";
        /// <summary>
        /// The logout key is the authentication key snagitauth with signout appended.
        /// </summary>
        public static readonly string SnagitLogout = "snagitauthsignout";
    }
}
