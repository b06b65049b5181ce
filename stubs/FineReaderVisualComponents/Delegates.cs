/*
 * Stand-in for the visual components' event delegates (ActiveX control set): progress handlers
 * return cancel, read handlers may cancel the read that raised them.
 */
namespace FineReaderVisualComponents
{
    public delegate void DIImageViewerEvents_OnProgressEventHandler(int percentage, out bool cancel);
    public delegate void DIImageViewerEvents_OnReadBlocksEventHandler(FREngine.IIntsCollection indices, ref bool cancel);
    public delegate void DIImageViewerEvents_OnReadPageEventHandler(ref bool cancel);
    public delegate void DIDocumentViewerEvents_OnProgressEventHandler(int percentage, out bool cancel);
    public delegate void DIDocumentViewerEvents_OnReadPagesEventHandler(out bool cancel);
}
