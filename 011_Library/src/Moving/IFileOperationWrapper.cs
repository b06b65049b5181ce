using System;
using System.Collections.Generic;

namespace Library.Moving
{
    public interface IFileOperationWrapperFactory
    {
        IFileOperationWrapper CreateWrapper(IFileOperationProgressSink progressSink, IntPtr parentHwnd);
    }

    /// <summary>
    /// One shell file operation: queue moves, then perform them.
    /// </summary>
    public interface IFileOperationWrapper : IDisposable
    {
        void SetOperationFlags(FileOperationFlags operationFlags);
        bool MoveItems(IEnumerable<string> sourcePaths, string destinationPath);
        bool PerformOperations();
    }
}
