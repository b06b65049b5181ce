/*
 * Declares a single Run call that reports its outcome as a bool.
 */
namespace SnagitCommonDotNet.IdentityIntegration
{
    public interface IIdentityStartup
    {
        bool Run();
    }
}
