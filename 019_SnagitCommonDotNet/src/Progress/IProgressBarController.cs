/*
 * Callback passed to IProgressBar.Show, which receives ProgressCanceled.
 */
namespace SnagitCommonDotNet.Progress
{
    public interface IProgressBarController
    {
        void ProgressCanceled();
    }
}
