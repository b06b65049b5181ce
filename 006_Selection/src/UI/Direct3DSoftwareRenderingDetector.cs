using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;

// This class detects whether software rendering is likely to be better to use than hardware rendering in WPF.
//
// We do this by checking the size the virtual screen, which is the combination of all the monitors.
//
// Before committing to hardware rendering, we ask Direct3D for the dimensions of the largest texture that can
// be rendered to video memory.  If our virtual screen is larger than this, we tell WPF to do software rendering
// which will not suffer from this size limitation.

namespace Selection.UI
{
    internal static class Direct3DSoftwareRenderingDetector
    {
        [DllImport("d3d9.dll", EntryPoint = "Direct3DCreate9")]
        [return: MarshalAs(UnmanagedType.Interface)]
        private static extern IDirect3D9 Direct3DCreate9(int sdkVersion);

        private static readonly uint D3DADAPTER_DEFAULT = 0;
        private static readonly int SdkVersion = 32;

        public static bool IsSoftwareRenderingBetterThanHardwareRendering()
        {
            try
            {
                var screenBounds = ObsaDex.WinForms.ScreenHelper.GetScreenBounds();
				Size virtualScreenSize = screenBounds.Aggregate(Rect.Union).Size;
                IDirect3D9 d3d9 = Direct3DCreate9(SdkVersion);
                var caps = new D3DCAPS9();
                try
                {
                    d3d9.GetDeviceCaps(D3DADAPTER_DEFAULT, D3DDEVTYPE.D3DDEVTYPE_HAL, ref caps);
                    d3d9.GetAdapterCount();
                }
                finally
                {
                    Marshal.ReleaseComObject(d3d9);
                }

                return virtualScreenSize.Width > caps.MaxTextureWidth ||
				       virtualScreenSize.Height > caps.MaxTextureHeight;
            }
            catch (Exception)
            {
                // this must be running on an old machine, just go with hardware rendering
                // in case software rendering is really slow
                return false;
            }
        }
    }
}
