namespace FREngine;

/// <summary>
/// Represents the method that handles the <see cref="DIImageDocumentEvents_TransformationMadeEventHandler">TransformationMade</see> event.
/// </summary>
/// <param name="Rotation">The performed rotation.</param>
/// <param name="WasMirrored">Specifies whether the image has been mirrored in a result of the operation.</param>
/// <param name="WasInverted">Specifies whether the image has been inverted in a result of the operation.</param>
public delegate void DIImageDocumentEvents_TransformationMadeEventHandler(RotationTypeEnum Rotation, bool WasMirrored, bool WasInverted);
