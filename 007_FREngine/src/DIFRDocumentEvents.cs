using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace FREngine
{
	/// <summary>
	/// Events raised by engine when processing a document.
	/// </summary>
	[Guid("12001001-0000-1056-976E-008048D53AE3")]
	public interface DIFRDocumentEvents
	{
		/// <summary>
		/// Occurs when the given page is fully processed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnPageProcessed([In] FRDocument Sender, [In] int Index, [In] PageProcessingStageEnum Stage);

		/// <summary>
		/// Notifies the application of the document processing progress.
		/// </summary>
		/// <param name="Percentage">Integer value indicating the ratio of the completed work to the entire processing task, expressed in percent.</param>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnProgress([In] FRDocument Sender, [In] int Percentage, [In][Out] ref bool Cancel);

		/// <summary>
		/// Occurs when some non-fatal warning has been issued during document recognition.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnWarning([In] FRDocument Sender, [In] int PageIndex, [In] string Warning, [In][Out] ref bool Cancel);
	}
}
