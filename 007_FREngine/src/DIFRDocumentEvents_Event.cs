namespace FREngine;

/// <summary>
/// Events raised by engine when processing a document.
/// </summary>
public interface DIFRDocumentEvents_Event
{
	/// <summary>
	/// Occurs when the given page is fully processed.
	/// </summary>
	public event DIFRDocumentEvents_OnPageProcessedEventHandler OnPageProcessed;
	
	/// <summary>
	/// Occurs when some non-fatal warning has been issued during document processing.
	/// </summary>
	public event DIFRDocumentEvents_OnWarningEventHandler OnWarning;
	
	/// <summary>
	/// Notifies the application of the document processing progress.
	/// </summary>
	/// <param name="Percentage">Integer value indicating the ratio of the completed work to the entire processing task, expressed in percent.</param>
	/// <param name="Cancel">Setting this output variable to <see langword="true"/> aborts the processing.</param>
	public event DIFRDocumentEvents_OnProgressEventHandler OnProgress;
}
