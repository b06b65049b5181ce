using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace FREngine
{
	/// <summary>
	/// Notifications about page processing sent by Engine to application.
	/// </summary>
	[Guid("12001002-0000-1056-976E-008048D53AE3")]
	public interface DIFRPageEvents
	{
		/// <summary>
		/// Occurs when the given page is fully processed.
		/// </summary>
		/// <param name="Sender">The page raising the event.</param>
		/// <param name="Stage">The processing phase that has just ended.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnPageProcessed([In] FRPage Sender, [In] PageProcessingStageEnum Stage);

		/// <summary>
		/// Notifies the application of the page processing progress.
		/// </summary>
		/// <param name="Percentage">Integer value indicating the ratio of the completed work to the entire processing task of the page, expressed in percent.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnProgress([In] FRPage Sender, [In] int Percentage, [In][Out] ref bool Cancel);

		/// <summary>
		/// Occurs when a region is processed, so that its contents are ready for retrieval by the application.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnRegionProcessed([In] FRPage Sender, [In] int RecognitionPassNumber, [In] IRegion Region, [In][Out] ref bool Cancel);

		/// <summary>
		/// Occurs when some non-fatal warning has been issued during page analysis and processing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnWarning([In] FRPage Sender, [In] string Warning, [In][Out] ref bool Cancel);
	}
}
