namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRPageEvents_OnRegionProcessedEventHandler">OnRegionProcessed</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="RecognitionPassNumber">Number of the recognition pass.</param>
/// <param name="Region">The region that has been processed.</param>
/// <param name="Cancel"><see langword="true"/>, if the standing process is to be aborted.</param>
public delegate void DIFRPageEvents_OnRegionProcessedEventHandler(FRPage Sender, int RecognitionPassNumber, IRegion Region, ref bool Cancel);
