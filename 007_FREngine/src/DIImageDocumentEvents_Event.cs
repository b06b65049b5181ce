namespace FREngine;
using T = DIImageDocumentEvents_TransformationMadeEventHandler;

/// <summary>
/// Events raised by engine when executing image document functions.
/// </summary>
public interface DIImageDocumentEvents_Event
{
	/// <summary>
	/// Occurs when an image document is transformed.
	/// </summary>
	public event T TransformationMade;
}
