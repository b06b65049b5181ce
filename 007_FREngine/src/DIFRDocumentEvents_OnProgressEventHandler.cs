namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRDocumentEvents_OnProgressEventHandler">OnProgress</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="Percentage">Integer value indicating the ratio of the completed work to the entire operation, expressed in percent.</param>
/// <param name="Cancel">Setting this output variable to <see langword="true"/> aborts the long-standing process.</param>
public delegate void DIFRDocumentEvents_OnProgressEventHandler(FRDocument Sender, int Percentage, ref bool Cancel);
