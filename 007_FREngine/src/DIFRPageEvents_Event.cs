namespace FREngine;

/// <summary>
/// Notifications about page processing sent by Engine to application.
/// </summary>
public interface DIFRPageEvents_Event
{
	/// <summary>
	/// Occurs when the given page is fully processed.
	/// </summary>
	public event DIFRPageEvents_OnPageProcessedEventHandler OnPageProcessed;
	
	/// <summary>
	/// Occurs when some non-fatal warning has been issued during page processing.
	/// </summary>
	public event DIFRPageEvents_OnWarningEventHandler OnWarning;
	
	/// <summary>
	/// Occurs when a region is processed, so that its contents are ready for retrieval by the application.
	/// </summary>
	public event DIFRPageEvents_OnRegionProcessedEventHandler OnRegionProcessed;
	
	/// <summary>
	/// Notifies the application of the page processing progress.
	/// </summary>
	/// <param name="Percentage">Integer value indicating the ratio of the completed work to the entire processing task of the page, expressed in percent.</param>
	/// <param name="Cancel">Setting this output variable to <see langword="true"/> aborts the long-standing process.</param>
	public event DIFRPageEvents_OnProgressEventHandler OnProgress;
}
