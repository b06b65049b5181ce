/*
 * Gets the active document or its selection as a bitmap handle, plus resolution and selection
 * state.
 */
using System;

namespace SnagitCommonDotNet.RenderedImage
{
	public interface IImageController
	{
		#region Methods

		IntPtr GetActiveDocOrSelectionAsBitmap();
		int GetActiveDocHorizVertResolution();
		bool DocumentHasSelection();
		#endregion
	}
}
