/*
 * Strings read by name from PluginResources.resx (English).
 */
namespace CommonManagedRes {
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class PluginResources {
        private static ResourceManager resourceMan;

        internal PluginResources() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CommonManagedRes.PluginResources", typeof(PluginResources).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string ButtonTextCancel => ResourceManager.GetString("ButtonTextCancel", Culture);
        public static string ButtonTextOk => ResourceManager.GetString("ButtonTextOk", Culture);
        public static string ButtonTextRetry => ResourceManager.GetString("ButtonTextRetry", Culture);
        public static string ButtonTextSelectFolder => ResourceManager.GetString("ButtonTextSelectFolder", Culture);
        public static string ButtonTextSignIn => ResourceManager.GetString("ButtonTextSignIn", Culture);
        public static string ButtonTextSignOut => ResourceManager.GetString("ButtonTextSignOut", Culture);
        public static string ButtonTextUpload => ResourceManager.GetString("ButtonTextUpload", Culture);
        public static string Common_PasteOverMaxCharactersMessage => ResourceManager.GetString("Common_PasteOverMaxCharactersMessage", Culture);
        public static string DefaultEmptyFileName => ResourceManager.GetString("DefaultEmptyFileName", Culture);
        public static string Dropbox_ButtonTextOverwrite => ResourceManager.GetString("Dropbox_ButtonTextOverwrite", Culture);
        public static string Dropbox_ButtonTextRename => ResourceManager.GetString("Dropbox_ButtonTextRename", Culture);
        public static string Dropbox_ErrorDropboxNoSpace => ResourceManager.GetString("Dropbox_ErrorDropboxNoSpace", Culture);
        public static string Dropbox_ErrorFileExistsHeader => ResourceManager.GetString("Dropbox_ErrorFileExistsHeader", Culture);
        public static string Dropbox_ErrorFolderNotFoundBody => ResourceManager.GetString("Dropbox_ErrorFolderNotFoundBody", Culture);
        public static string Dropbox_ErrorFormTitle => ResourceManager.GetString("Dropbox_ErrorFormTitle", Culture);
        public static string Dropbox_ErrorFormTitleCommunicating => ResourceManager.GetString("Dropbox_ErrorFormTitleCommunicating", Culture);
        public static string Dropbox_ErrorFormTitleFolderNotFound => ResourceManager.GetString("Dropbox_ErrorFormTitleFolderNotFound", Culture);
        public static string Dropbox_ErrorUploadSuccessClipboardFail => ResourceManager.GetString("Dropbox_ErrorUploadSuccessClipboardFail", Culture);
        public static string Dropbox_RootFolderName => ResourceManager.GetString("Dropbox_RootFolderName", Culture);
        public static string Dropbox_UploadSettingsOptionsFormTitle => ResourceManager.GetString("Dropbox_UploadSettingsOptionsFormTitle", Culture);
        public static string Dropbox_UploadingWindowTitle => ResourceManager.GetString("Dropbox_UploadingWindowTitle", Culture);
        public static string ERROR_RESPONSE_HTML => ResourceManager.GetString("ERROR_RESPONSE_HTML", Culture);
        public static string ErrorConnectingToServerBody => ResourceManager.GetString("ErrorConnectingToServerBody", Culture);
        public static string ErrorConnectingToServerHeader => ResourceManager.GetString("ErrorConnectingToServerHeader", Culture);
        public static string ErrorFileExistsBodyText => ResourceManager.GetString("ErrorFileExistsBodyText", Culture);
        public static string ErrorFileExistsTitle => ResourceManager.GetString("ErrorFileExistsTitle", Culture);
        public static string ErrorFolderNotFoundHeader => ResourceManager.GetString("ErrorFolderNotFoundHeader", Culture);
        public static string ErrorGeneral => ResourceManager.GetString("ErrorGeneral", Culture);
        public static string LoadingFolders => ResourceManager.GetString("LoadingFolders", Culture);
        public static string MenuTextAccount => ResourceManager.GetString("MenuTextAccount", Culture);
        public static string MenuTextOptions => ResourceManager.GetString("MenuTextOptions", Culture);
        public static string NotSignedIn => ResourceManager.GetString("NotSignedIn", Culture);
        public static string OneDrive_ErrorDialogTitle => ResourceManager.GetString("OneDrive_ErrorDialogTitle", Culture);
        public static string OneDrive_ErrorFolderNotFoundBody => ResourceManager.GetString("OneDrive_ErrorFolderNotFoundBody", Culture);
        public static string OneDrive_ErrorFolderNotFoundHeader => ResourceManager.GetString("OneDrive_ErrorFolderNotFoundHeader", Culture);
        public static string OneDrive_ErrorImportFailedHeader => ResourceManager.GetString("OneDrive_ErrorImportFailedHeader", Culture);
        public static string OneDrive_ErrorImportFailedReasonHeader => ResourceManager.GetString("OneDrive_ErrorImportFailedReasonHeader", Culture);
        public static string OneDrive_ErrorImportFailedReasonInternet => ResourceManager.GetString("OneDrive_ErrorImportFailedReasonInternet", Culture);
        public static string OneDrive_ErrorImportFailedReasonLimit => ResourceManager.GetString("OneDrive_ErrorImportFailedReasonLimit", Culture);
        public static string OneDrive_ErrorImportFailedReasonPermission => ResourceManager.GetString("OneDrive_ErrorImportFailedReasonPermission", Culture);
        public static string OneDrive_ErrorImportFormTitle => ResourceManager.GetString("OneDrive_ErrorImportFormTitle", Culture);
        public static string OneDrive_ErrorRetrievingDriveHierarchy => ResourceManager.GetString("OneDrive_ErrorRetrievingDriveHierarchy", Culture);
        public static string OneDrive_ErrorRetrievingDriveHierarchyHeader => ResourceManager.GetString("OneDrive_ErrorRetrievingDriveHierarchyHeader", Culture);
        public static string OneDrive_RootFolderName => ResourceManager.GetString("OneDrive_RootFolderName", Culture);
        public static string SIGNIN_RESPONSE_HTML => ResourceManager.GetString("SIGNIN_RESPONSE_HTML", Culture);
        public static string UploadSuccessful => ResourceManager.GetString("UploadSuccessful", Culture);
    }
}
