namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRPageEvents_OnPageProcessedEventHandler">OnPageProcessed</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="Stage">The processing phase that has just ended.</param>
public delegate void DIFRPageEvents_OnPageProcessedEventHandler(FRPage Sender, PageProcessingStageEnum Stage);
