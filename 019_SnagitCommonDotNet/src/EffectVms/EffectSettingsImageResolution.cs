/*
 * Holds an image resolution in dots per inch. It starts at the screen's horizontal DPI, read once
 * when the instance is created.
 */
using System;
using ObsaDex.Win32;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsImageResolution : EffectSettings
    {
        private int _resolution = GetCurrentScreenDpi();

        public int Resolution
        {
            get { return _resolution; }
            set { SetProperty(ref _resolution, value); }
        }

        private static int GetCurrentScreenDpi()
        {
            var desktop = User32.GetDesktopWindow();
            // Reads LOGPIXELSX from the desktop window's device context, then releases the context
            // before returning the value.
            var dc = User32.GetDC(desktop);
            var LOGPIXELSX = GDI32.GetDeviceCaps(dc, GDI32.DeviceCap.LOGPIXELSX);
            User32.ReleaseDC(desktop, dc);
            return LOGPIXELSX;
        }
    }
}
