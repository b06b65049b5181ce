/*
 * Interop form of IOutputter: starts output by string id with a progress flag, and forces cleanup.
 */
using System;
using System.Collections.Generic;

namespace SnagitCommonDotNet.Outputs
{
    public interface IOutputterInterop
    {
        void OutputAsync(String id, List<DocumentInfo> docInfoList,
            bool showProgress);

        void ForceCleanupAfterOutput();
    }
}
