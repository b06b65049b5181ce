/*
 * Offers the same image queries, plus DeleteBitmap, which takes a bitmap handle.
 */
using System;

namespace SnagitCommonDotNet.RenderedImage
{
	public interface IImageHelper
	{
		IntPtr GetActiveDocOrSelectionAsBitmap();
		void DeleteBitmap(IntPtr hbitmap);
		int GetActiveDocHorizVertResolution();
		bool DocumentHasSelection();
	}
}
