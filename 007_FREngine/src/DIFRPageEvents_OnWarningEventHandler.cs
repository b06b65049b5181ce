namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRPageEvents_OnWarningEventHandler">OnWarning</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="Warning">Text of the warning.</param>
public delegate void DIFRPageEvents_OnWarningEventHandler(FRPage Sender, string Warning, ref bool Cancel);
