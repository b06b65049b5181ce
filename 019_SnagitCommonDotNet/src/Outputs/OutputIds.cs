/*
 * Identifier strings for every share output, kept twice: as constants in OutputIds and as instance
 * properties on OutputIdProvider, which serves the same values through IOutputIdProvider. Six
 * built-in outputs use numeric strings and seventeen use braced GUID strings.
 * OutputIdToEnabledRegKeyMap links each GUID id to the BoolItem registry setting that enables that
 * output.
 */
using System.Collections.Generic;
using SnagitCommonDotNet.Registry;

namespace SnagitCommonDotNet.Outputs
{
    /// <summary>
    /// Returns the same strings as the OutputIds constants. An id changed in one class has to be
    /// changed in the other, or code that reads ids through the interface and code that uses the
    /// constants will disagree.
    /// </summary>
    internal class OutputIdProvider : IOutputIdProvider
    {
        /// <summary>
        /// These are expression-bodied properties, so each call returns the literal and nothing is
        /// stored.
        /// </summary>
        public string EmailId => "25231";
        public string FtpId => "25232";
        public string ProgramId => "25233";
        public string ClipboardId => "25234";
        public string FileId => "25235";
        public string PrintId => "25239";
        public string WordId => "{0BBFE402-CCA1-4f64-9322-13B66D841049}";
        public string PowerpointId => "{25D005BF-FE63-4cce-AA25-CE952B1D9381}";
        public string ExcelId => "{54050FBB-F2AE-404b-8BFD-7EE3EC784A52}";
        public string CamtasiaId => "{293600C7-E7B6-4f06-9329-D8522A33C7E8}";
        public string CamtasiaOnlineId => "{92B34D00-CA3F-4FA1-8394-9EA1CEC1D13B}";
        public string ScreencastId => "{672CDBDB-0270-4eb9-83EC-216377522D21}";
        public string YoutubeId => "{841BFDCA-6A9A-4EBC-BC7E-194AA5DCE428}";
        public string GoogleDriveId => "{94330D48-EB33-49BB-87F1-AD8C0352C010}";
        public string DropboxId => "{F7CA46A9-ACA5-45A6-967E-03FF5A282D01}";
        public string SlackId => "{BFDBD8EA-0B06-4D4E-8A1B-86E4082D5166}";
        public string BoxId => "{7A1E68F2-E5EA-41EC-B6C8-2507449513C4}";
        public string OneDriveId => "{808B71EE-F742-4561-9EEA-B75D85DFF706}";
        public string OneNoteId => "{7E230376-4C82-4539-A828-CE1BB88A8F9F}";
        public string EvernoteId => "{96A3DC28-0C3E-4CB3-95C7-F751ABC27F5D}";
        public string TwitterId => "{2485098E-1ACB-4f7c-9D6D-F207A433AC60}";
        public string SharePointId => "{E2C1FC77-AE27-4E50-A61E-636C478AF6DA}";
        public string TeamsId => "{5147F54B-C590-4666-9EC4-DBAF293C9061}";
    }

    public static class OutputIds
    {
        /// <summary>
        /// Numeric ids for the built-in outputs. None of these six has an entry in the
        /// enabled-setting map below.
        /// </summary>
        public const string EmailId = "25231";
        public const string FtpId = "25232";
        public const string ProgramId = "25233";
        public const string ClipboardId = "25234";
        public const string FileId = "25235";
        public const string PrintId = "25239";
        /// <summary>
        /// GUID ids are compared as exact strings, so the mixed letter case in these values is part
        /// of each id.
        /// </summary>
        public const string WordId = "{0BBFE402-CCA1-4f64-9322-13B66D841049}";
        public const string PowerpointId = "{25D005BF-FE63-4cce-AA25-CE952B1D9381}";
        public const string ExcelId = "{54050FBB-F2AE-404b-8BFD-7EE3EC784A52}";
        public const string CamtasiaId = "{293600C7-E7B6-4f06-9329-D8522A33C7E8}";
        public const string CamtasiaOnlineId = "{92B34D00-CA3F-4FA1-8394-9EA1CEC1D13B}";
        public const string ScreencastId = "{672CDBDB-0270-4eb9-83EC-216377522D21}";
        public const string YoutubeId = "{841BFDCA-6A9A-4EBC-BC7E-194AA5DCE428}";
        public const string GoogleDriveId = "{94330D48-EB33-49BB-87F1-AD8C0352C010}";
        public const string DropboxId = "{F7CA46A9-ACA5-45A6-967E-03FF5A282D01}";
        public const string SlackId = "{BFDBD8EA-0B06-4D4E-8A1B-86E4082D5166}";
        public const string BoxId = "{7A1E68F2-E5EA-41EC-B6C8-2507449513C4}";
        public const string OneDriveId = "{808B71EE-F742-4561-9EEA-B75D85DFF706}";
        public const string OneNoteId = "{7E230376-4C82-4539-A828-CE1BB88A8F9F}";
        public const string EvernoteId = "{96A3DC28-0C3E-4CB3-95C7-F751ABC27F5D}";
        public const string TwitterId = "{2485098E-1ACB-4f7c-9D6D-F207A433AC60}";
        public const string SharePointId = "{E2C1FC77-AE27-4E50-A61E-636C478AF6DA}";
        public const string TeamsId = "{5147F54B-C590-4666-9EC4-DBAF293C9061}";

        /// <summary>
        /// The keys use the default case-sensitive string comparison, so the Word id written with
        /// '4F64' instead of '4f64' will not match. Looking up a numeric id such as EmailId with
        /// the indexer throws KeyNotFoundException, because only the seventeen GUID ids are keys;
        /// TryGetValue returns false instead.
        /// </summary>
        public static Dictionary<string, BoolItem> OutputIdToEnabledRegKeyMap =
            new Dictionary<string, BoolItem>
            {
                { WordId, BoolItem.EnableWordShare },
                { PowerpointId, BoolItem.EnablePowerpointShare },
                { ExcelId, BoolItem.EnableExcelShare },
                { CamtasiaId, BoolItem.EnableCamtasiaShare },
                { CamtasiaOnlineId, BoolItem.EnableCamtasiaOnlineShare },
                { ScreencastId, BoolItem.EnableScreencastShare },
                { YoutubeId, BoolItem.EnableYoutubeShare },
                { GoogleDriveId, BoolItem.EnableGoogleDriveShare },
                { DropboxId, BoolItem.EnableDropboxShare },
                { SlackId, BoolItem.EnableSlackShare },
                { BoxId, BoolItem.EnableBoxShare },
                { OneDriveId, BoolItem.EnableOneDriveShare },
                { OneNoteId, BoolItem.EnableOneNoteShare },
                { EvernoteId, BoolItem.EnableEvernoteShare },
                { TwitterId, BoolItem.EnableTwitterShare },
                { SharePointId, BoolItem.EnableSharePointShare },
                { TeamsId, BoolItem.EnableMicrosoftTeamsShare }
            };
    }
}
