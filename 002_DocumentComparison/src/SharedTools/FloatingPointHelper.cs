/*
 * Calls the C runtime's _fpreset through P/Invoke to reinitialize floating-point state;
 * EngineHolder calls it after loading the engine.
 */
using System.Runtime.InteropServices;
using System.Windows;

namespace SharedTools
{
    internal class FloatingPointHelper
    {
        [DllImport("api-ms-win-crt-runtime-l1-1-0.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _fpreset();

        public static void Reset()
        {
            _fpreset();
        }
    }
}
