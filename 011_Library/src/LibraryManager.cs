/*
 * Drives the library pane and the library location prompts for a native host. The store is
 * resolved on first use and raises change events. A content change rebuilds the category tree and
 * then sends the listener only the items it has not seen. A folder change copies the store's
 * status and then resends the whole selected category. Each result query records the file paths it
 * sent, and the next added-only pass compares against them. Location choices go through one dialog
 * built from the factory's local and cloud entries. Moves and restores are passed on to resolved
 * or injected services.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Library.LibraryLocation;
using Library.LibraryRestore;
using Library.UI;
using Library.UI.LibraryLocation;
using WPFCommonViewModel.Command;
using static ObsaDex.DependencyInjection.Dependency;

namespace Library
{
    /// <summary>
    /// What the native host drives: the library pane's category tree and results, and the
    /// library location prompts, move and restore.
    /// </summary>
    public interface ILibraryManager
    {
        LibraryViewModel ViewModel { get; }
        ILibraryManagerListener Listener { get; set; }
        Task RefreshCategoriesAsync();
        Task SelectCategoryAsync(string categoryID);
        Task SearchAsync(string searchFilter);
        string ChooseLibraryLocation(string message, bool showWarning);
        string ShowMissingLibraryDialog(bool movingDisabled);
        bool MoveLibrary(string newLocation);
        string PromptForLibraryRestore();
    }

    /// <summary>
    /// Fills the library view model from the store's queries and hands the selected category's
    /// items to the listener. It is also the store's change notifier, so the tree and the results
    /// follow the library folder and the index status.
    /// </summary>
    public sealed class LibraryManager : ILibraryManager, ILibraryStoreChangeNotifier
    {
        private readonly ILibraryLocationFactory _locationFactory;
        private readonly ILibraryLocationUI _locationUI;
        private readonly ILibraryRestore _libraryRestore;
        private ILibraryStore _libraryStore;
        /// <summary>
        /// File paths last sent to the listener, replaced after every query. It starts empty, so
        /// the first added-only pass reports every item.
        /// </summary>
        private List<string> _shownPaths = new List<string>();

        public LibraryManager(ILibraryLocationFactory locationFactory, ILibraryLocationUI locationUI, ILibraryRestore libraryRestore)
        {
            _locationFactory = locationFactory;
            _locationUI = locationUI;
            _libraryRestore = libraryRestore;
            // The troubleshooter service is resolved each time the command runs, not kept by the
            // manager.
            ViewModel.RunTroubleshooterCommand = new RelayCommand(() => DependencyContainer.Resolve<ILibraryStoreInterop>().RunTroubleshooter());
        }

        public LibraryViewModel ViewModel { get; } = new LibraryViewModel();

        public ILibraryManagerListener Listener { get; set; } = new NoLibraryManagerListener();

        /// <summary>
        /// The store is resolved on first use: it is built with this manager as its notifier.
        /// </summary>
        private ILibraryStore Store
        {
            get
            {
                // The handler is attached in the same step as the first resolution, so it is
                // registered once and refreshes are not doubled.
                if (_libraryStore == null)
                {
                    _libraryStore = DependencyContainer.Resolve<ILibraryStore>();
                    // A new folder comes through StoreDirectoryChanged; here only new content.
                    _libraryStore.LibraryStoreChanged += (s, e) =>
                    {
                        // The handler does not wait for the refresh; onlyAdded true sends
                        // OnAddToCategory with new items instead of the full list.
                        if (!e.DirectoryChanged) RefreshAsync(true).FireAndForget();
                    };
                }
                return _libraryStore;
            }
        }

        public void StoreDirectoryChanged()
        {
            // Status and detail are set before the refresh starts, so the view shows the new
            // folder's state while the queries run.
            ViewModel.Status = Store.Status;
            ViewModel.StatusDetail = Store.StatusDetail;
            // Full resend: with onlyAdded false the listener gets OnSelectedCategory with every
            // item of the new folder.
            RefreshAsync(false).FireAndForget();
        }

        private async Task RefreshAsync(bool onlyAdded)
        {
            // Categories are rebuilt first so that SelectedCategory is read from the new tree
            // before its results are queried.
            await RefreshCategoriesAsync();
            await ShowSelectedCategoryAsync(false, onlyAdded);
        }

        public async Task RefreshCategoriesAsync()
        {
            // The type and tag queries run one after the other and cannot be cancelled.
            var types = await Store.CreateMediaTypeQuery().GetTypesAsync(CancellationToken.None);
            var tags = await Store.CreateTagsQuery().GetTagsAsync(CancellationToken.None);

            // Tree order: all, images, videos, then the type query's child entries, then the app,
            // website and tag groups.
            var categories = new ObservableCollection<CategoryItemViewModel> { types.allItem, types.imageItem, types.videoItem };
            foreach (var year in types.children)
            {
                categories.Add(year);
            }

            ITagIconCache iconCache = Store.CreateTagIconCache();
            // Icons are cached for a whole group before any are assigned; only TagItemViewModel
            // children are given an icon.
            foreach (CategoryItemViewModel group in new CategoryItemViewModel[] { tags.appGroup, tags.websiteGroup, tags.tagGroup })
            {
                await iconCache.CacheTagsAsync(group.Children, CancellationToken.None);
                foreach (TagItemViewModel tag in group.Children.OfType<TagItemViewModel>())
                {
                    tag.Icon = iconCache.GetIconForTag(tag.Prefix, tag.Name);
                }
                categories.Add(group);
            }

            ViewModel.UpdateCategories(categories);
            // Called with the selection as it stands after UpdateCategories, so the selected
            // category is refreshed against the rebuilt tree.
            ViewModel.RefreshCategory(ViewModel.SelectedCategory);
        }

        public Task SelectCategoryAsync(string categoryID)
        {
            // Computed before the id is stored. Picking the same category again gives false, and
            // the listener still gets the full list.
            bool categoryChanged = categoryID != ViewModel.SelectedCategoryID;
            ViewModel.SelectedCategoryID = categoryID;
            return ShowSelectedCategoryAsync(categoryChanged, false);
        }

        public Task SearchAsync(string searchFilter)
        {
            // The filter stays on the view model, so later refreshes and category changes reuse
            // it.
            ViewModel.SearchFilter = searchFilter;
            return ShowSelectedCategoryAsync(false, false);
        }

        /// <summary>
        /// Queries the selected category with the search filter. With onlyAdded the listener gets
        /// just the items that were not shown before.
        /// </summary>
        private async Task ShowSelectedCategoryAsync(bool categoryChanged, bool onlyAdded)
        {
            CategoryItemViewModel category = ViewModel.SelectedCategory;
            // With no selection, or a category that shows no results, nothing is queried, the
            // listener is not called and _shownPaths is kept.
            if (category == null || !category.ShowsResults)
            {
                return;
            }

            LibraryItemViewModelCollection results = await Store.CreateLibraryQuery()
                .GetLibraryAsync(ViewModel.SearchFilter, category.SearchCriteria, CancellationToken.None, Listener.IsInterop);
            ViewModel.LibraryResults = results;

            // In interop mode the query's flat InteropList is sent; otherwise the result items
            // themselves are cast to LibraryItemInterop.
            List<LibraryItemInterop> items = Listener.IsInterop ? results.InteropList : results.Cast<LibraryItemInterop>().ToList();
            if (onlyAdded)
            {
                // Example: shown paths a and b, new results a, b and c, so OnAddToCategory gets c
                // only. Items that have gone are not reported.
                Listener.OnAddToCategory(items.Where(item => !_shownPaths.Contains(item.FilePath)).ToList());
            }
            else
            {
                Listener.OnSelectedCategory(items, categoryChanged);
            }
            // Stored after the listener call, so the next added-only pass compares against this
            // result.
            _shownPaths = items.Select(item => item.FilePath).ToList();
        }

        public string ChooseLibraryLocation(string message, bool showWarning)
        {
            // A cancelled dialog gives the host an empty string, never null.
            return SelectLocation(message, showWarning)?.FolderPath ?? string.Empty;
        }

        /// <summary>
        /// Offers the local folder, a folder of the user's choice and the cloud folders found;
        /// returns the chosen one, or null when the dialog is cancelled.
        /// </summary>
        private LibraryLocationViewModel SelectLocation(string message, bool showWarning)
        {
            LibraryLocationViewModel local = _locationFactory.CreateLocalLocation();
            var other = new LibraryLocationViewModel(SnagitCommonDotNetRes.Resources.MissingLibraryChooseFolderButtonText);
            // The local entry also supplies the network flag, and the cloud list is built with
            // folder paths because getFolderPaths defaults to true.
            var model = new LibraryLocationDialogViewModel(message, true, local.IsNetworkLocation, local, other, _locationFactory.CreateCloudLocations());
            // A chosen folder fills in and selects the other entry; a cancelled folder dialog
            // leaves it unchanged.
            model.SelectOtherLocationFolderPathCommand = new RelayCommand(() =>
            {
                if (_locationUI.ShowFolderSelectDialog(out string folder))
                {
                    other.FolderPath = folder;
                    other.IsSelected = true;
                }
            });

            // GetSelectedLocation is read only when the dialog returns true.
            return _locationUI.ShowLibraryLocationDialog(model, showWarning) ? model.GetSelectedLocation() : null;
        }

        public string ShowMissingLibraryDialog(bool movingDisabled)
        {
            // The prompt gets the current folder and a callback that opens the same location
            // dialog with the missing-library header and the warning on.
            return _locationUI.ShowMissingLibraryDialog(Store.LibraryDirectory, movingDisabled,
                () => SelectLocation(SnagitCommonDotNetRes.Resources.MissingLibraryHeaderText, true));
        }

        public bool MoveLibrary(string newLocation)
        {
            // The mover is resolved on each call rather than injected.
            return DependencyContainer.Resolve<ILibraryMover>().MoveLibrary(newLocation);
        }

        public string PromptForLibraryRestore()
        {
            return _libraryRestore.PromptForLibraryRestore();
        }
    }
}
