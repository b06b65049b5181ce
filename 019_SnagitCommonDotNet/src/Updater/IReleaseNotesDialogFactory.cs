/*
 * Builds a ReleaseNotesDialog from an optional data context and a native owner handle.
 */
using System;

namespace SnagitCommonDotNet.Updater
{
    public interface IReleaseNotesDialogFactory
    {
        ReleaseNotesDialog CreateDialog(object? dataContext, IntPtr owner);
    }
}
