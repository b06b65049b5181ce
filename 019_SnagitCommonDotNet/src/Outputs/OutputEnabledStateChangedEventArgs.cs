/*
 * Event data that carries the output view model whose enabled state changed, exactly as it was
 * passed to the constructor.
 */
using System;

namespace SnagitCommonDotNet.Outputs
{
    public sealed class OutputEnabledStateChangedEventArgs : EventArgs
    {
        public OutputViewModel OutputVm { get; }

        public OutputEnabledStateChangedEventArgs(OutputViewModel outputVm)
        {
            OutputVm = outputVm;
        }
    }
}
