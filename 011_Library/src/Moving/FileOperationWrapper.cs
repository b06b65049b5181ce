/*
 * Wraps a shell COM file-operation object so that moves can be queued and then run as one batch.
 * Each instance creates its own COM object, optionally registers a progress sink on it and sets
 * the owner window. MoveItems queues moves and PerformOperations runs them. Dispose unregisters
 * the sink and releases the object, so it must come last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Library.Moving
{
    [ExcludeFromCodeCoverage]
    internal sealed class FileOperationWrapper : IFileOperationWrapper
    {
        /// <summary>
        /// The COM type is resolved from its CLSID once, in a static field, and each new wrapper
        /// creates an instance cast to IFileOperation.
        /// </summary>
        private static readonly Type FileOperationType = Type.GetTypeFromCLSID(new Guid("3ad05575-8857-4850-9277-11b85bdb8e09"));
        private IFileOperation _fileOperation = (IFileOperation)Activator.CreateInstance(FileOperationType);
        private readonly uint _progressSinkCookie;
        /// <summary>
        /// Counts moves queued since the last successful PerformOperations, which lets
        /// PerformOperations skip the shell call when nothing is queued.
        /// </summary>
        private int _pendingOperationCount;

        public FileOperationWrapper(IFileOperationProgressSink progressSink, IntPtr parentHwnd)
        {
            if (progressSink != null)
            {
                _progressSinkCookie = _fileOperation.Advise(progressSink);
            }

            _fileOperation.SetOwnerWindow(parentHwnd);
        }

        public void SetOperationFlags(FileOperationFlags operationFlags)
        {
            _fileOperation.SetOperationFlags(operationFlags);
        }

        public bool MoveItems(IEnumerable<string> sourcePaths, string destinationPath)
        {
            IShellItemArray source = null;
            IShellItem destination = null;

            try
            {
                // The shell items for sources and destination are released in finally whether
                // queuing succeeds, fails or throws. If any path fails to convert, the method
                // returns false without queuing anything.
                if (!(FileOperationUtils.CreateShellItemArrayFromPathList(sourcePaths, out source) &&
                      FileOperationUtils.CreateShellItemFromPath(destinationPath, out destination)))
                {
                    return false;
                }


                if (FileOperationUtils.Succeeded(_fileOperation.MoveItems(source, destination)))
                {
                    _pendingOperationCount++;
                    return true;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                FileOperationUtils.DisposeComObject(ref source);
                FileOperationUtils.DisposeComObject(ref destination);
            }

            return false;
        }

        /// <summary>
        /// With nothing queued this returns true without calling the shell, so an empty move counts
        /// as success. A run the user cancelled or skipped items in counts as failed.
        /// </summary>
        public bool PerformOperations()
        {
            if (_pendingOperationCount > 0)
            {
                if (!FileOperationUtils.Succeeded(_fileOperation.PerformOperations()) ||
                    _fileOperation.GetAnyOperationsAborted())
                {
                    return false;
                }

                // The count resets only after a run that succeeded with nothing aborted; after a
                // failure it keeps its value.
                _pendingOperationCount = 0;
            }

            return true;
        }

        public void Dispose()
        {
            if (_progressSinkCookie != 0)
            {
                _fileOperation.Unadvise(_progressSinkCookie);
            }

            FileOperationUtils.DisposeComObject(ref _fileOperation);
        }
    }
}
