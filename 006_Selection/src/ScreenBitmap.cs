/*
 * Lazily converts the host's HBITMAP into a frozen BitmapSource and caches it until the host
 * refreshes or destroys the bitmap or the cache is cleared. Refresh and destroy forward to the
 * controller first, then drop the cached copy.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Selection
{
    /// <summary>
    /// The desktop snapshot the host keeps as an HBITMAP (<see cref="IScreenBitmapController"/>), read as a BitmapSource.
    /// </summary>
    public class ScreenBitmap : IScreenBitmap, IScreenBitmapWrapper
    {
        private readonly IScreenBitmapController _controller;
        private BitmapSource _bitmap;

        public ScreenBitmap(IScreenBitmapController controller)
        {
            _controller = controller;
        }

        public void RefreshBitmap()
        {
            _controller.RefreshBitmap();
            _bitmap = null;
        }

        public void DestroyBitmap()
        {
            _controller.DestroyBitmap();
            _bitmap = null;
        }

        public BitmapSource GetCurrentBitmap()
        {
            if (_bitmap == null)
            {
                IntPtr hBitmap = _controller.GetCurrentBitmapHandle();
                // A zero handle means no snapshot: null is returned and nothing is cached, so the
                // next call asks the controller again.
                if (hBitmap == IntPtr.Zero)
                {
                    return null;
                }
                _bitmap = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                // Freezing makes the bitmap read-only and usable from threads other than the one
                // that created it.
                _bitmap.Freeze();
            }
            return _bitmap;
        }

        public void RefreshCachedScreenBitmap()
        {
            _bitmap = null;
        }
    }
}
