namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRPagesEvents_PageRemovedEventHandler">PageRemoved</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
/// <param name="Page">The removed page object.</param>
/// <param name="Index"><i>Zero-based</i> index of the just removed page.</param>
public delegate void DIFRPagesEvents_PageRemovedEventHandler(FRPages Sender, FRPage Page, int Index);
