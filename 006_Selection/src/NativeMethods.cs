using System;
using System.Runtime.InteropServices;
using ObsaDex.Win32;

namespace Selection
{
    /// <summary>
    /// The Desktop Window Manager calls of the window finder.
    /// </summary>
    internal static class NativeMethods
    {
        private const uint DWMWA_CLOAKED = 14;

        [DllImport("dwmapi.dll")]
        public static extern IntPtr DwmIsCompositionEnabled(out bool enabled);

        [DllImport("dwmapi.dll")]
        public static extern IntPtr DwmGetWindowAttribute(IntPtr hWnd, uint dwAttribute, out RECT pvAttribute, uint cbAttribute);

        [DllImport("dwmapi.dll")]
        private static extern int DwmGetWindowAttribute(IntPtr hWnd, uint dwAttribute, out int pvAttribute, uint cbAttribute);

        /// <summary>True for a window that DWM hides although it counts as visible (another virtual desktop, a suspended app).</summary>
        public static bool IsWindowCloaked(IntPtr hWnd)
        {
            return DwmGetWindowAttribute(hWnd, DWMWA_CLOAKED, out int cloaked, sizeof(int)) == 0 && cloaked != 0;
        }
    }
}

namespace Selection.UI
{
    internal enum D3DDEVTYPE
    {
        D3DDEVTYPE_HAL = 1,
        D3DDEVTYPE_REF = 2,
        D3DDEVTYPE_SW = 3
    }

    /// <summary>The device capabilities; only the largest texture size is read (22 DWORDs in), the rest is room for the native struct.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    internal struct D3DCAPS9
    {
        [FieldOffset(88)] public uint MaxTextureWidth;
        [FieldOffset(92)] public uint MaxTextureHeight;
    }

    /// <summary>The Direct3D 9 object, declared up to the GetDeviceCaps slot of its table.</summary>
    [ComImport, Guid("81BDCBCA-64D4-426d-AE8D-AD0147F4275C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDirect3D9
    {
        void RegisterSoftwareDevice();
        [PreserveSig] int GetAdapterCount();
        void GetAdapterIdentifier();
        void GetAdapterModeCount();
        void EnumAdapterModes();
        void GetAdapterDisplayMode();
        void CheckDeviceType();
        void CheckDeviceFormat();
        void CheckDeviceMultiSampleType();
        void CheckDepthStencilMatch();
        void CheckDeviceFormatConversion();
        [PreserveSig] int GetDeviceCaps(uint adapter, D3DDEVTYPE deviceType, ref D3DCAPS9 caps);
    }
}
