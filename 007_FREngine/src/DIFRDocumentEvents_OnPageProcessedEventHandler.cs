namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRDocumentEvents_OnPageProcessedEventHandler">OnPageProcessed</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="Index"><i>Zero-based</i> index of the processed page.</param>
/// <param name="Stage">The processing phase that has just ended.</param>
public delegate void DIFRDocumentEvents_OnPageProcessedEventHandler(FRDocument Sender, int Index, PageProcessingStageEnum Stage);
