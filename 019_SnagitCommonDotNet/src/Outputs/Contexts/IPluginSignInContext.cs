/*
 * Declares one OnSignedIn notification, which takes no arguments.
 */
namespace SnagitCommonDotNet.Outputs.Contexts
{
    public interface IPluginSignInContext
    {
        void OnSignedIn();
    }
}
