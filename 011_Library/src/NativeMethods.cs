/*
 * Declares Win32 imports. GetSystemPowerStatus fills a struct laid out like SYSTEM_POWER_STATUS.
 * Three shell32 calls turn a path into a shell item, a shell item into an ID list, and ID lists
 * into a shell item array that IFileOperation.MoveItems accepts.
 */
using System;
using System.Runtime.InteropServices;

namespace Library
{
    /// <summary>
    /// Win32 power status and the shell calls that turn paths into shell items for the mover.
    /// </summary>
    internal static class NativeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemPowerStatus
        {
            /// <summary>
            /// The value 255 in ACLineStatus or BatteryLifePercent means the status is unknown.
            /// </summary>
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            /// <summary>
            /// 1 while battery saver is on.
            /// </summary>
            public byte SystemStatusFlag;
            /// <summary>
            /// Both lifetimes are in seconds, and -1 means unknown.
            /// </summary>
            public int BatteryLifeTime;
            public int BatteryFullLifeTime;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PIDLIST_ABSOLUTE
        {
            public IntPtr Ptr;
        }

        /// <summary>
        /// SetLastError keeps the Win32 error for Marshal.GetLastWin32Error when the call returns
        /// false.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetSystemPowerStatus(out SystemPowerStatus systemPowerStatus);

        /// <summary>
        /// PreserveSig false turns a failing HRESULT into an exception; on success the object
        /// implements the interface that riid names.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public static extern object SHCreateItemFromParsingName(
            [MarshalAs(UnmanagedType.LPWStr)] string path,
            [MarshalAs(UnmanagedType.Interface)] object bindContext,
            ref Guid riid);

        /// <summary>
        /// Returns an HRESULT, and the caller owns the ID list it allocates and must free it.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHGetIDListFromObject([MarshalAs(UnmanagedType.IUnknown)] object item, out PIDLIST_ABSOLUTE idList);

        [DllImport("shell32.dll")]
        public static extern int SHCreateShellItemArrayFromIDLists(int count, [MarshalAs(UnmanagedType.LPArray)] PIDLIST_ABSOLUTE[] idLists, out Moving.IShellItemArray shellItemArray);
    }
}
