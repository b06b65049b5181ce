namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRPageEvents_OnProgressEventHandler">OnProgress</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="Percentage">Integer value indicating the ratio of the completed work to the entire processing task of the page, expressed in percent.</param>
/// <param name="Cancel"><see langword="true"/>, if the standing process is to be aborted.</param>
public delegate void DIFRPageEvents_OnProgressEventHandler(FRPage Sender, int Percentage, ref bool Cancel);
