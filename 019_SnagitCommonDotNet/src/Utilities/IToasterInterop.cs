/*
 * Declares a text-only notification call and a separate cleanup call.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface IToasterInterop
    {
        void ShowToaster(string title, string body, string clipboardStr);
        void Cleanup();
    }
}
