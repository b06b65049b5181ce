/*
 * Reports battery saver state from the native power status query; this is false if the query fails
 * or the flag is not 1.
 */
namespace Library
{
    class PowerStatus
    {
        public bool BatterySaverModeEnabled
        {
            get
            {
                NativeMethods.SystemPowerStatus powerStatus;
                return NativeMethods.GetSystemPowerStatus(out powerStatus)
                          && powerStatus.SystemStatusFlag == 1;
            }
        }
    }
}
