namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRDocumentEvents_OnWarningEventHandler">OnWarning</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="PageIndex"><i>Zero-based</i> document page index.</param>
/// <param name="Warning">Text of the warning.</param>
public delegate void DIFRDocumentEvents_OnWarningEventHandler(FRDocument Sender, int PageIndex, string Warning, ref bool Cancel);
