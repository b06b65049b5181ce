/*
 * Runs an output for a list of documents asynchronously. It provides cancel and forced-cleanup
 * calls, plus a flag that delays resetting share state when the output finishes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ObsaDex.ExtensibilityFramework.Plugins.Output;

namespace SnagitCommonDotNet.Outputs
{
    public interface IOutputter
    {
        bool DelayResettingShareStateOnOutputFinish { get; set; }

        void CancelOutput();

        Task OutputAsync(ObsaDexOutput output,
            List<DocumentInfo> docInfoList,
            bool isShareLinkOutput);

        void ForceCleanupAfterOutput();
    }
}
