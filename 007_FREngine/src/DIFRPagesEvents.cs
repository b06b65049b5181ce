using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace FREngine
{
	/// <summary>
	/// Events notifying the application of
	/// <see cref="FRPages">FRPages</see> collection changes.
	/// </summary>
	[Guid("12001003-0000-1056-976E-008048D53AE3")]
	public interface DIFRPagesEvents
	{
		/// <summary>
		/// Occurs when a page is added to collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void PageAdded(FRPages Sender, [In] int Index);

		/// <summary>
		/// Occurs when a page is removed from collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void PageRemoved(FRPages Sender, [In] FRPage Page, [In] int Index);

		/// <summary>
		/// Occurs when the collection pages has been renumbered.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void PagesRenumbered(FRPages Sender);
	}
}
