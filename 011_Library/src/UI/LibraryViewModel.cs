/*
 * View model for the library window: the category tree, the selected category, the search filter,
 * the search results and the store status shown to the user. The Categories collection is
 * registered for WPF collection synchronization with itself as the lock, which is the same object
 * UpdateCategories locks. UpdateCategories merges a new tree into the existing one and swaps the
 * collection only when the counts or IDs differ. SelectedCategoryID resolves an ID to the matching
 * item anywhere in the tree.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace Library.UI
{
    [ExcludeFromCodeCoverage]
    public sealed class LibraryViewModel : ViewModelBase
    {
        #region Fields
        private string _selectedCategoryID = "";

        private string _searchFilter = "";

        private LibraryItemViewModelCollection _libraryResults =
            new LibraryItemViewModelCollection();

        /// <summary>
        /// Starts in the fully enabled state until a status is assigned.
        /// </summary>
        private LibraryStoreStatus _status =
            LibraryStoreStatus.EnabledFullFunctionality;

        private LibraryStoreStatusDetail _statusDetail =
            LibraryStoreStatusDetail.EnabledFullFeatures;

        private bool _statusMessageExpanded = true;

        private CategoryItemViewModel _selectedCategory;

        private bool _suspendSelectionUpdates;
        #endregion

        #region Properties
        /// <summary>
        /// Get/Set the collection of categories
        /// </summary>
        /// <remarks>
        /// Should ONLY be called from within the Categories accessor.
        /// </remarks>
        private ObservableCollection<CategoryItemViewModel> _categories;
        /// <summary>
        /// The getter creates and registers an empty collection on first use, so readers never see
        /// null. The setter registers each new collection it accepts.
        /// </summary>
        public ObservableCollection<CategoryItemViewModel> Categories
        {
            get
            {
                if (_categories == null)
                {
                    _categories = new ObservableCollection<CategoryItemViewModel>();
                    BindingOperations.EnableCollectionSynchronization(
                        _categories,
                        _categories);
                }
                return _categories;
            }
            set
            {
                if (SetProperty(ref _categories, value))
                {
                    // We need to synchronize access; the client is updating from a
                    // WaitCallback (ThreadPool) thread and the UI from one, too.
                    BindingOperations.EnableCollectionSynchronization(
                        _categories,
                        _categories);
                }
            }
        }

        /// <summary>
        /// Replaces Categories and returns true when the new tree differs in count or in any ID at
        /// any depth. Otherwise the existing items are updated in place and false is returned.
        /// Example: existing [A, B] and new [A, C] copy A's updates, find that B and C differ, and
        /// swap in the new collection.
        /// </summary>
        public bool UpdateCategories(ObservableCollection<CategoryItemViewModel> newCategories)
        {
            bool changed = false;
            lock (Categories)
            {
                changed = (newCategories.Count != Categories.Count);
                if (!changed)
                {
                    // Comparison code needs to check all child items, too
                    for (int current = 0; current < Categories.Count; ++current)
                    {
                        // Stops at the first difference, because the whole collection is replaced
                        // in that case anyway.
                        if (UpdateCategory(Categories[current], newCategories[current]))
                        {
                            changed = true;
                            break;
                        }
                    }
                }
            }

            if (changed)
            {
                // Assigned outside the lock; the setter raises the property change and registers
                // the new collection for synchronization.
                Categories = newCategories;
            }

            return changed;
        }

        /// <summary>
        /// With matching IDs, copies the new category's updates into the existing one before
        /// checking children, so the existing item is refreshed even when the result is false.
        /// Children are then compared pairwise and recursively. Different IDs return true without
        /// copying anything.
        /// </summary>
        private bool UpdateCategory(
            CategoryItemViewModel existingCategory,
            CategoryItemViewModel newCategory)
        {
            bool changed = false;
            if (existingCategory.ID == newCategory.ID)
            {
                existingCategory.CopyUpdatesFrom(newCategory);
                changed = existingCategory.Children.Count != newCategory.Children.Count;
                if (!changed)
                {
                    for (int current = 0; current < existingCategory.Children.Count; ++current)
                    {
                        if (UpdateCategory(
                            existingCategory.Children[current],
                            newCategory.Children[current]))
                        {
                            changed = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                changed = true;
            }
            return changed;
        }

        public CategoryItemViewModel SelectedCategory
        {
            get
            {
                return _selectedCategory;
            }
            set
            {
                // IsSelected is set only when the reference actually changes, and only on the new
                // item when it is non-null.
                if (SetProperty(ref _selectedCategory, value))
                {
                    if (_selectedCategory != null)
                    {
                        _selectedCategory.IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an item with the given ID - whether that item is
        /// at the root of the given list or in nested folders
        /// </summary>
        private CategoryItemViewModel ItemWithID(
            ObservableCollection<CategoryItemViewModel> categories,
            string ID)
        {
            // Searches depth-first, checking an item's own ID before its children. Only items
            // flagged IsGroup are searched into, and null means no match at any depth.
            foreach (var category in categories)
            {
                if (category.ID == ID)
                {
                    return category;
                }

                if (category.IsGroup)
                {
                    CategoryItemViewModel item = ItemWithID(category.Children, ID);
                    if (item != null)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public string SelectedCategoryID
        {
            get
            {
                return _selectedCategoryID;
            }
            set
            {
                SetProperty(ref _selectedCategoryID, value);
                // Runs even when the ID is unchanged. Setting the same ID again therefore
                // re-resolves it against the current Categories, for example after
                // UpdateCategories swapped the collection.
                SelectedCategory = ItemWithID(Categories, _selectedCategoryID);
            }
        }

        public ICommand GetHelpCommand { get; set; }

        public ICommand RunTroubleshooterCommand { get; set; }

        /// <summary>
        /// Given an item, selects it by ID while SuspendSelectionUpdates is true; the finally
        /// clears the flag even if resolving throws. The SelectedCategory change is raised in every
        /// case, so bindings re-read it even when the reference did not change.
        /// </summary>
        public void RefreshCategory(CategoryItemViewModel categoryItem = null)
        {
            if (categoryItem != null)
            {
                try
                {
                    SuspendSelectionUpdates = true;
                    SelectedCategoryID = categoryItem.ID;
                }
                finally
                {
                    SuspendSelectionUpdates = false;
                }
            }
            OnPropertyChanged(nameof(SelectedCategory));
        }

        public bool SuspendSelectionUpdates
        {
            get
            {
                return _suspendSelectionUpdates;
            }
            set
            {
                SetProperty(ref _suspendSelectionUpdates, value);
            }
        }

        public string SearchFilter
        {
            get
            {
                return _searchFilter;
            }
            set
            {
                if (SetProperty(ref _searchFilter, value))
                {
                    // HasSearchFilter is derived from SearchFilter, so its change is raised
                    // together with it.
                    OnPropertyChanged(nameof(HasSearchFilter));
                }
            }
        }

        public bool HasSearchFilter
        {
            get
            {
                return !string.IsNullOrEmpty(SearchFilter);
            }
        }

        public LibraryItemViewModelCollection LibraryResults
        {
            get
            {
                return _libraryResults;
            }
            set
            {
                if (SetProperty(ref _libraryResults, value))
                {
                    OnPropertyChanged(nameof(LibraryResultCount));
                }
            }
        }

        /// <summary>
        /// Counts both the view model items and the interop list. The change is raised only when
        /// LibraryResults is replaced, not when either list's contents change.
        /// </summary>
        public int LibraryResultCount
        {
            get
            {
                return LibraryResults.Count + LibraryResults.InteropList.Count;
            }
        }

        public LibraryStoreStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                SetProperty(ref _status, value);
            }
        }

        public LibraryStoreStatusDetail StatusDetail
        {
            get
            {
                return _statusDetail;
            }
            set
            {
                SetProperty(ref _statusDetail, value);
            }
        }

        public bool StatusMessageExpanded
        {
            get
            {
                return _statusMessageExpanded;
            }
            set
            {
                SetProperty(ref _statusMessageExpanded, value);
            }
        }
        #endregion
    }
}
