/*
 * Exposes one read-only string id for each output destination, from email, FTP, clipboard, file
 * and print through office documents, video and cloud or chat services, ending with TeamsId. These
 * ids are the same kind of string that IOutputManager and IOutputManagerInterop take as an output
 * id.
 */
namespace SnagitCommonDotNet.Outputs
{
    public interface IOutputIdProvider
    {
        string EmailId { get; }
        string FtpId { get; }
        string ProgramId { get; }
        string ClipboardId { get; }
        string FileId { get; }
        string PrintId { get; }
        string WordId { get; }
        string PowerpointId { get; }
        string ExcelId { get; }
        string CamtasiaId { get; }
        string CamtasiaOnlineId { get; }
        string ScreencastId { get; }
        string YoutubeId { get; }
        string GoogleDriveId { get; }
        string DropboxId { get; }
        string SlackId { get; }
        string BoxId { get; }
        string OneDriveId { get; }
        string OneNoteId { get; }
        string EvernoteId { get; }
        string TwitterId { get; }
        string SharePointId { get; }

        string TeamsId { get; }
    }
}
