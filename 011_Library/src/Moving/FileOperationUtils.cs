/*
 * Helpers that turn file paths into shell item objects for shell file operations, and release the
 * COM objects and ID lists they create. CreateShellItemArrayFromPathList builds on
 * CreateShellItemFromPath, converts each item to an absolute ID list, and frees those lists itself
 * whatever the outcome.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

namespace Library.Moving
{
    [ExcludeFromCodeCoverage]
    internal static class FileOperationUtils
    {
        #region Fields
        // IID_IShellItem
        private static System.Guid _shellItemGuid =
            new System.Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe");
        #endregion

        #region Methods
        /// <summary>
        /// Asks the shell to parse the path into an item exposing the interface named by the static
        /// GUID; returns whether an item came back. The GUID is passed by ref, which is why that
        /// field cannot be readonly.
        /// </summary>
        public static bool CreateShellItemFromPath(
            string filePath,
            out IShellItem shellItem)
        {
            shellItem =
                (IShellItem)NativeMethods.SHCreateItemFromParsingName(
                    filePath, null, ref _shellItemGuid);

            return shellItem != null;
        }

        /// <summary>
        /// Returns true with an array only when at least one path produced an ID list and the array
        /// call succeeded. Paths that cannot be parsed or converted are skipped silently, and any
        /// exception is swallowed; every other outcome yields false with a null array. Example:
        /// three paths where one no longer exists give an array of the other two.
        /// </summary>
        public static bool CreateShellItemArrayFromPathList(
            IEnumerable<string> filePaths,
            out IShellItemArray shellItemArray)
        {
            List<NativeMethods.PIDLIST_ABSOLUTE> idLists =
                new List<NativeMethods.PIDLIST_ABSOLUTE>();
            try
            {
                foreach (string filePath in filePaths)
                {
                    IShellItem filePathItem = null;
                    try
                    {
                        if (CreateShellItemFromPath(filePath, out filePathItem))
                        {
                            if (Succeeded(NativeMethods.SHGetIDListFromObject(filePathItem, out NativeMethods.PIDLIST_ABSOLUTE idlist)))
                            {
                                idLists.Add(idlist);
                            }
                        }
                    }
                    finally
                    {
                        // Each temporary shell item is released as soon as its ID list has been
                        // taken, whether or not that step succeeded.
                        DisposeComObject(ref filePathItem);
                    }
                }

                // SHCreateShellItemArrayFromIDLists fails if all of the incoming files don't have the same parent folder
                if (idLists.Any())
                {
                    NativeMethods.PIDLIST_ABSOLUTE[] idListArray = idLists.ToArray();
                    if (Succeeded(
                        NativeMethods.SHCreateShellItemArrayFromIDLists(
                            idListArray.Length, idListArray, out shellItemArray)))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The ID lists are freed on every way out of the method, including after a
                // successful array creation.
                foreach (NativeMethods.PIDLIST_ABSOLUTE idList in idLists)
                {
                    Marshal.FreeCoTaskMem(idList.Ptr);
                }
            }
            shellItemArray = null;
            return false;
        }

        /// <summary>
        /// Releases all runtime-callable-wrapper references to the object at once and nulls the
        /// caller's variable through ref, so the released wrapper is not touched again. Null input
        /// is ignored.
        /// </summary>
        public static void DisposeComObject<T>(ref T comObject)
            where T : class
        {
            if (comObject != null)
            {
                _ = Marshal.FinalReleaseComObject(comObject);
                comObject = null;
            }
        }

        /// <summary>
        /// Only an HRESULT of exactly zero counts as success here, so any other non-negative
        /// success code is treated as failure.
        /// </summary>
        public static bool Succeeded(int returnValue)
        {
            return returnValue == 0;
        }
        #endregion
    }
}
