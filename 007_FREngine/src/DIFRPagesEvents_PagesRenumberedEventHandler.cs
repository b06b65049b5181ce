namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIFRPagesEvents_PagesRenumberedEventHandler">PagesRenumbered</see> event.
/// </summary>
/// <param name="Sender">The event source.</param>
public delegate void DIFRPagesEvents_PagesRenumberedEventHandler(FRPages Sender);
