namespace FREngine;

/// <summary>
/// Events notifying the application of
/// <see cref="FRPages">FRPages</see> collection changes.
/// </summary>
public interface DIFRPagesEvents_Event
{
	/// <summary>
	/// Occurs when a page is added to collection.
	/// </summary>
	public event DIFRPagesEvents_PageAddedEventHandler PageAdded;
	
	/// <summary>
	/// Occurs when a page is removed from collection.
	/// </summary>
	public event DIFRPagesEvents_PageRemovedEventHandler PageRemoved;
	
	/// <summary>
	/// Occurs when the collection pages has been renumbered.
	/// </summary>
	public event DIFRPagesEvents_PagesRenumberedEventHandler PagesRenumbered;
}
