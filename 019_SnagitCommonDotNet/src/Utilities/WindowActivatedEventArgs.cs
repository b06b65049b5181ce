/*
 * Carries whether the window became active or inactive to WindowActivated handlers.
 */
using System;

namespace SnagitCommonDotNet.Utilities
{
    public sealed class WindowActivatedEventArgs : EventArgs
    {
        public bool Activated { get; }

        public WindowActivatedEventArgs(bool activated)
        {
            Activated = activated;
        }
    }
}
