/*
 * Listener that ignores the selected-category and add-to-category callbacks and reports that it is
 * not interop, for use where a listener is required but nothing should react.
 */
using System.Collections.Generic;

namespace Library.UI
{
    public class NoLibraryManagerListener : ILibraryManagerListener
    {
        public void OnSelectedCategory(
            List<LibraryItemInterop> libraryItems,
            bool categoryChanged)
        {
        }

        public void OnAddToCategory(
            List<LibraryItemInterop> libraryItems)
        {
        }

        public bool IsInterop
        {
            get
            {
                return false;
            }
        }
    }
}
