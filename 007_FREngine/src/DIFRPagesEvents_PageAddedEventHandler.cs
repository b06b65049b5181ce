namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRPagesEvents_PageAddedEventHandler">PageAdded</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="Index"><i>Zero-based</i> index of the added page.</param>
public delegate void DIFRPagesEvents_PageAddedEventHandler(FRPages Sender, int Index);
