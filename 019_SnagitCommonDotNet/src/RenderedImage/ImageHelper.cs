/*
 * Passes queries about the active document's bitmap, resolution and selection straight to the
 * injected image controller. It also takes a bitmap handle back and passes it to
 * GDI32.DeleteObject, so a caller can get a bitmap handle and release it through the same
 * interface.
 */
using System;
using ObsaDex.Win32;

namespace SnagitCommonDotNet.RenderedImage
{
    internal class ImageHelper : IImageHelper
    {
        private readonly IImageController _imageController;

        public ImageHelper(IImageController imageController)
        {
            _imageController = imageController;
        }

        public IntPtr GetActiveDocOrSelectionAsBitmap()
        {
            return _imageController.GetActiveDocOrSelectionAsBitmap();
        }

        public void DeleteBitmap(IntPtr hbitmap)
        {
            GDI32.DeleteObject(hbitmap);
        }

        public int GetActiveDocHorizVertResolution()
        {
            return _imageController.GetActiveDocHorizVertResolution();
        }

        public bool DocumentHasSelection()
        {
            return _imageController.DocumentHasSelection();
        }
    }
}
