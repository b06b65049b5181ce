/*
 * Declares ActivateBuiltInOutput, which selects a built-in output by its string id.
 */
namespace SnagitCommonDotNet.Outputs
{
    public interface IBuiltInOutputHandler
    {
        void ActivateBuiltInOutput(string id);
    }
}
