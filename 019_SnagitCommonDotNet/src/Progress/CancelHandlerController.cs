/*
 * Adapts a plain Action to IProgressBarController: ProgressCanceled just invokes the delegate
 * passed to the constructor.
 */
using System;

namespace SnagitCommonDotNet.Progress
{
    public class CancelHandlerController : IProgressBarController
    {
        private readonly Action _onCancel;

        public CancelHandlerController(Action onCancel)
        {
            _onCancel = onCancel;
        }

        public void ProgressCanceled()
        {
            _onCancel.Invoke();
        }
    }
}
