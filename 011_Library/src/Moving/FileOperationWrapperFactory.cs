/*
 * Creates a new FileOperationWrapper on each call, so callers obtain one per move batch through an
 * interface.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Library.Moving
{
    [ExcludeFromCodeCoverage]
    internal sealed class FileOperationWrapperFactory : IFileOperationWrapperFactory
    {
        public IFileOperationWrapper CreateWrapper(IFileOperationProgressSink progressSink, IntPtr parentHwnd)
        {
            return new FileOperationWrapper(progressSink, parentHwnd);
        }
    }
}
