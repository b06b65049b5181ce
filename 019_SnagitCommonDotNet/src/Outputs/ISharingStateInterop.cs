/*
 * Shared sharing state: a settable document share type and finish-share visibility and mode, plus
 * read-only output progress and the video document being output.
 */
namespace SnagitCommonDotNet.Outputs
{
    public interface ISharingStateInterop
    {
        DocumentShareType CurrentDocumentShareType { set; get; }
        bool FinishShareVisible { set; get; }
        FinishShareType FinishShareType { get; set; }
        bool OutputInProgress { get; }
        string VideoDocumentBeingOutput { get; }
    }
}
