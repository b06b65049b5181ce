using System.Collections.Generic;

namespace Library.UI
{
    /// <summary>
    /// The host's side of the library pane: it gets the items of the selected category, and the
    /// items added to it, as flat records when IsInterop is true.
    /// </summary>
    public interface ILibraryManagerListener
    {
        void OnSelectedCategory(List<LibraryItemInterop> libraryItems, bool categoryChanged);
        void OnAddToCategory(List<LibraryItemInterop> libraryItems);
        bool IsInterop { get; }
    }
}
