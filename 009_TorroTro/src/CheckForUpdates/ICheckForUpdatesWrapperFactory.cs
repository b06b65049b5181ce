/*
 * Creates the update checker for a given server URI.
 */
using System;

namespace TorroTro.CheckForUpdates
{
    internal interface ICheckForUpdatesWrapperFactory
    {
        ICheckForUpdatesWrapper Create(Uri serverUri);
    }
}
