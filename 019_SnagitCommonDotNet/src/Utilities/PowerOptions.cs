/*
 * Asks Windows to keep the display and system awake until AllowSleep clears the request.
 * ES_CONTINUOUS makes each setting persist until the next call.
 */
namespace SnagitCommonDotNet.Utilities
{
    internal class PowerOptions : IPowerOptions
    {
        public void PreventSleep()
        {
            NativeMethods.SetThreadExecutionState(NativeMethods.EXECUTION_STATE.ES_CONTINUOUS |
                                                  NativeMethods.EXECUTION_STATE.ES_DISPLAY_REQUIRED |
                                                  NativeMethods.EXECUTION_STATE.ES_SYSTEM_REQUIRED);
        }

        public void AllowSleep()
        {
            NativeMethods.SetThreadExecutionState(NativeMethods.EXECUTION_STATE.ES_CONTINUOUS);
        }
    }
}
