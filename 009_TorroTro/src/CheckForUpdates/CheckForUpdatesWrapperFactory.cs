/*
 * Builds a CheckForUpdatesWrapper that reads local response files through a Utilities.File
 * instance.
 */
using System;

namespace TorroTro.CheckForUpdates
{
    internal class CheckForUpdatesWrapperFactory : ICheckForUpdatesWrapperFactory
    {
        public ICheckForUpdatesWrapper Create(Uri serverUri)
        {
            return new CheckForUpdatesWrapper(new Utilities.File());
        }
    }
}
