/*
 * Lists license kinds; with no explicit values, Perpetual is 0 and PerpetualMaintenanceSubscriber
 * is 6.
 */
namespace SnagitCommonDotNet.Licensing
{
    public enum LicenseTypeInterop {
        Perpetual,
        Subscription,
        Trial,
        Inactive,
        Unknown,
        FREE,
        PerpetualMaintenanceSubscriber
    }
}
