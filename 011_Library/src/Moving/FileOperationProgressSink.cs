/*
 * Receives shell file-operation progress callbacks and records the full path of each item that a
 * rename, move, copy or delete left directly inside one destination folder. Only the Post
 * callbacks for those four operations do any work, and each passes its result code and resulting
 * item to FinishItem. Every other callback is an empty interface member. StartOperations must run
 * before any Post callback, because it creates the FinishedItems list that FinishItem appends to.
 * A second call starts a fresh list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;

namespace Library.Moving
{
    [ExcludeFromCodeCoverage]
    internal sealed class FileOperationProgressSink : IFileOperationProgressSink
    {
        #region Fields
        /// <summary>
        /// Shell success code reported for items that were merged rather than newly created;
        /// FinishItem skips any item reported with it.
        /// </summary>
        private const uint COPYENGINE_S_MERGE = 0x00270006;

        /// <summary>
        /// Compared, ignoring case, against the parent folder of each finished item's path.
        /// </summary>
        private readonly string _destinationFolder;
        #endregion

        #region Properties
        /// <summary>
        /// The list of processed items
        /// </summary>
        public List<string> FinishedItems { get; private set; }
        #endregion

        #region Ctor
        /// <summary>
        /// Only adds items to <see cref="FinishedItems"/> if
        /// the Finished Item's Path matches this destination folder, case insensitively.
        /// This insulates us against spurious callbacks for copy operations
        /// that we're not actually doing.
        /// </summary>
        public FileOperationProgressSink(string destinationFolder)
        {
            _destinationFolder = destinationFolder;
        }
        #endregion

        #region Methods
        public void StartOperations()
        {
            FinishedItems = new List<string>();
        }

        public void FinishOperations(uint hr)
        {
        }

        public void PreRenameItem(
            uint flags,
            IShellItem item,
            [MarshalAs(UnmanagedType.LPWStr)] string newName)
        {
        }

        public void PostRenameItem(
            uint flags,
            IShellItem item,
            [MarshalAs(UnmanagedType.LPWStr)] string newName,
            uint hr,
            IShellItem newItem)
        {
            FinishItem(hr, newItem);
        }

        public void PreMoveItem(
            uint flags,
            IShellItem item,
            IShellItem dest,
            [MarshalAs(UnmanagedType.LPWStr)] string newName)
        {
        }

        public void PostMoveItem(
            uint flags,
            IShellItem item,
            IShellItem dest,
            [MarshalAs(UnmanagedType.LPWStr)] string newName,
            uint hr,
            IShellItem newItem)
        {
            FinishItem(hr, newItem);
        }

        public void PreCopyItem(
            uint flags,
            IShellItem item,
            IShellItem dest,
            [MarshalAs(UnmanagedType.LPWStr)] string newName)
        {
        }

        public void PostCopyItem(
            uint flags,
            IShellItem item,
            IShellItem dest,
            [MarshalAs(UnmanagedType.LPWStr)] string newName,
            uint hr,
            IShellItem newItem)
        {
            FinishItem(hr, newItem);
        }

        public void PreDeleteItem(
            uint flags,
            IShellItem item)
        {
        }

        public void PostDeleteItem(
            uint flags,
            IShellItem item,
            uint hr,
            IShellItem newItem)
        {
            // FinishItem ignores a null item, so a delete that reports no resulting item adds
            // nothing.
            FinishItem(hr, newItem);
        }

        public void PreNewItem(
            uint flags,
            IShellItem dest,
            [MarshalAs(UnmanagedType.LPWStr)] string newName)
        {
        }

        public void PostNewItem(
            uint flags,
            IShellItem dest,
            [MarshalAs(UnmanagedType.LPWStr)] string newName,
            [MarshalAs(UnmanagedType.LPWStr)] string templateName,
            uint fileAttributes,
            uint hr,
            IShellItem newItem)
        {
        }

        public void UpdateProgress(
            uint total,
            uint soFar)
        {
        }

        public void ResetTimer()
        {
        }

        public void PauseTimer()
        {
        }

        public void ResumeTimer()
        {
        }

        /// <summary>
        /// Adds the item's file-system path only when all of these hold: the result is not the
        /// merge code, the item is non-null, a path can be read, and the path's parent equals the
        /// destination folder. Example: with destination C:\Lib, a result item C:\Lib\a.png is
        /// added, while C:\Lib\sub\a.png is not, because its parent is C:\Lib\sub.
        /// </summary>
        private void FinishItem(uint hr, IShellItem item)
        {
            if (hr != COPYENGINE_S_MERGE && item != null)
            {
                item.GetDisplayName(SIGDN.SIGDN_FILESYSPATH, out IntPtr name);
                if (name != IntPtr.Zero)
                {
                    // The shell allocates the returned string with the COM task allocator, so it
                    // is copied into a managed string and then freed with FreeCoTaskMem.
                    string itemPath = Marshal.PtrToStringAuto(name);
                    Marshal.FreeCoTaskMem(name);
                    // Only the immediate parent folder counts, and the comparison is exact text
                    // apart from case. For a match, the destination folder must be in the form
                    // GetDirectoryName yields, for example without a trailing separator.
                    if (Path.GetDirectoryName(itemPath).Equals(
                        _destinationFolder,
                        System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        FinishedItems.Add(itemPath);
                    }
                }
            }
        }
        #endregion
    }
}
