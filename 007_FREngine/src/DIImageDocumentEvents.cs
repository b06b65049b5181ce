using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace FREngine
{
	/// <summary>
	/// Events raised by engine when executing image document functions.
	/// </summary>
	[Guid("12001004-0000-1056-976E-008048D53AE3")]
	public interface DIImageDocumentEvents
	{
		/// <summary>
		/// Occurs when an image document is transformed.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void TransformationMade([In] RotationTypeEnum Rotation, [In] bool WasMirrored, [In] bool WasInverted);
	}
}
