/*
 * Loads the native engine library from a chosen or default folder, starts the engine through its
 * exported entry point and later shuts it down. InitializeEngine first loads the library by full
 * path (on Windows; elsewhere the DllImport finds libFREngine.so beside this assembly), so the
 * later DllImport calls bind to that module, and then returns the engine interface
 * wrapped in IEngine. DeinitializeEngine forces finalizers to release outstanding wrapper
 * references, stops the engine, and frees the library only once the library reports it can be
 * unloaded. SetFREnginePath, if used, must come before InitializeEngine.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace FREngine
{
    public class FREngineLoader
    {
        /// <summary>
        /// The engine library is FREngine.dll on Windows and libFREngine.so elsewhere, where the
        /// DllImport name "FREngine" resolves to it; kernel32 exists only on Windows.
        /// </summary>
        private static readonly bool isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        private static readonly string libraryName = isWindows ? "FREngine.dll" : "libFREngine.so";
        /// <summary>
        /// This Win32 flag makes Windows resolve the library's own dependencies starting from the
        /// library's folder instead of the application's folder.
        /// </summary>
        const uint LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008;

        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibraryEx(string dllToLoad, IntPtr reserved, uint flags);

        [DllImport("kernel32.dll")]
        static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Holds the full file path of the library, not just its folder; SetFREnginePath appends
        /// the file name.
        /// </summary>
        private static string frEnginePath = "";

        public static void SetFREnginePath(string path)
        {
            // Takes a folder and appends the library's file name to it. Nothing checks that the file exists
            // until InitializeEngine runs.
            frEnginePath = Path.Combine(path, libraryName);
        }

        /// <summary>
        /// Handle from LoadLibraryEx, released by FreeLibrary in DeinitializeEngine.
        /// </summary>
        private static IntPtr dllHandle = IntPtr.Zero;



        private static void loadEngine()
        {
            // While no path has been set, the library is expected next to this managed assembly.
            if (frEnginePath == "")
            {
                var path = Assembly.GetExecutingAssembly().Location;
                var dir = Path.GetDirectoryName(path);
                frEnginePath = Path.Combine(dir, libraryName);
            }

            // A missing file throws before any native load is tried, and the message points to
            // SetFREnginePath as the way to choose another folder.
            if (!File.Exists(frEnginePath))
                throw new Exception("Library FREngine not found. Use method SetFREnginePath set the path to the library");

            // Loading by full path first lets the DllImport declarations below, which name only
            // "FREngine", find this module that is already loaded.
            if (isWindows)
                dllHandle = LoadLibraryEx(frEnginePath, IntPtr.Zero, LOAD_WITH_ALTERED_SEARCH_PATH);
        }

        internal struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="DeinitializeEngine")]
            internal static extern int DeinitializeEngine();

            /// <summary>
            /// The native entry point writes the engine's interface pointer through its last
            /// argument. The strings pass through the named custom marshaler and the bool is sent
            /// as a VARIANT_BOOL.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="InitializeEngine")]
            unsafe internal static extern int InitializeEngine([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string CustomerProjectId, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string LicensePath, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string LicensePassword, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string FREngineDataFolder, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string FREngineTempFolder, [MarshalAs(UnmanagedType.VariantBool)] bool IsSharedCPUCoresMode, IntPtr Engine);

            /// <summary>
            /// Standard COM export; a result of zero means no objects from the library are still in
            /// use.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.StdCall,
                EntryPoint="DllCanUnloadNow")]
            internal static extern int DllCanUnloadNow();
        }

        public static void DeinitializeEngine()
        {
            // Collecting, waiting for finalizers and collecting again lets wrapper finalizers
            // release their native references before the engine stops. The second collection
            // reclaims objects that those finalizers freed.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();

            var ret = __Internal.DeinitializeEngine();
            // The library is freed only when DllCanUnloadNow returns zero, so objects still alive
            // keep it loaded.
            ret = __Internal.DllCanUnloadNow();
            if (ret == 0 && isWindows)
                FreeLibrary(dllHandle);

            // The DllCanUnloadNow result is the one checked here; a positive result such as
            // S_FALSE counts as success and does not throw.
            Marshal.ThrowExceptionForHR((int)ret);
        }
        
        public static unsafe global::FREngine.IEngine InitializeEngine(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string CustomerProjectId, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string LicensePath, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string LicensePassword, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string FREngineDataFolder, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string FREngineTempFolder, [MarshalAs(UnmanagedType.VariantBool)] bool IsSharedCPUCoresMode)
        {
            // loadEngine runs on every call, resolving the path and loading the library before the
            // entry point is used.
            loadEngine();

            global::FREngine.IEngine Engine = null;
            var __Engine = new global::System.IntPtr();
            // Engine is null, so the out slot starts at zero and its address is passed for the
            // native call to fill.
            var ____Engine = (Engine == null) ? global::System.IntPtr.Zero : Engine.__Instance;
            __Engine = new global::System.IntPtr(&____Engine);
            var __ret1 = global::FREngine.FREngineLoader.__Internal.InitializeEngine(CustomerProjectId, LicensePath, LicensePassword, FREngineDataFolder, FREngineTempFolder, IsSharedCPUCoresMode, __Engine);
            // The wrapper is built from the written pointer before the result code is checked; a
            // zero pointer gives null.
            Engine = (____Engine == IntPtr.Zero) ? null : IEngine.__CreateInstance(____Engine);
            if (__ret1 != 0) Marshal.ThrowExceptionForHR(__ret1);
            var __result0 = Engine;
            return __result0;
        }
    }
}
