/*
 * Declares one OnSignedIn notification, with the same shape as IPluginSignInContext.
 */
namespace SnagitCommonDotNet.Outputs
{
    public interface ISignInContextInterop
    {
        void OnSignedIn();
    }
}
