using System;
using System.Reflection;
using System.Runtime.InteropServices;
using FREngine;

namespace FREngine.Tests
{
    /// <summary>
    /// An engine from the stand-in library's test-only export, wrapped the way the loader wraps
    /// the engine that a licensed InitializeEngine hands back. The programs never take this path.
    /// </summary>
    public static class StandInEngine
    {
        [DllImport("FREngine")]
        private static extern int StandInCreateEngineForTests(out IntPtr engine);

        public static IEngine Create()
        {
            Marshal.ThrowExceptionForHR(StandInCreateEngineForTests(out IntPtr native));
            var create = typeof(IEngine).GetMethod("__CreateInstance", BindingFlags.NonPublic | BindingFlags.Static,
                null, new[] { typeof(IntPtr), typeof(bool) }, null);
            return (IEngine) create.Invoke(null, new object[] { native, false });
        }
    }
}
