/*
 * Declares one bool query, CanEditorSignout, which takes no arguments.
 */
namespace SnagitCommonDotNet.IdentityIntegration
{
    public interface IIdentitySignOutHandler
    {
        bool CanEditorSignout();
    }
}
