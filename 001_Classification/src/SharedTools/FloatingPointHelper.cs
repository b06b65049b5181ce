using System.Runtime.InteropServices;

namespace SharedTools
{
    class FloatingPointHelper
    {
        /* Reset Floating Point Control word to initial state (thread local default) */
        [DllImport("api-ms-win-crt-runtime-l1-1-0.dll", EntryPoint = "_fpreset", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
        public static extern int _fpreset();

        /// <summary>
        /// Reset Floating Point Control Word
        /// Thus the internal floating-point control word of the current thread will be used
        /// and TORLATIX FineReader Engine will not unexpectedly switch on exceptions
        /// </summary>
        public static void Reset()
        {
            _fpreset();
        }
    }
}
