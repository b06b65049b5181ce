/*
 * Picks the data template for the location window from the dialog view model's precomputed flags.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Library.UI.LibraryLocation
{
    [ExcludeFromCodeCoverage]
    internal sealed class LibraryLocationSelectionTemplateSelector : DataTemplateSelector
    {
        #region Properties
        public DataTemplate FoundLocationsWithExistingLibraryTemplate { get; set; }

        public DataTemplate FoundLocationsButNoExistingLibraryTemplate { get; set; }

        public DataTemplate NoLocationsFoundTemplate { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Returns null for anything other than the dialog view model. A found existing library
        /// wins. Otherwise, if no found location lacks a library, the not-found template is used,
        /// even when there are no cloud locations at all. Example: zero locations with a library
        /// and two without give FoundLocationsButNoExistingLibraryTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return
                !(item is LibraryLocationDialogViewModel viewModel) ? null :
                viewModel.AnyLocationsWithExistingLibraryFound ? FoundLocationsWithExistingLibraryTemplate :
                !viewModel.AnyLocationsWithoutExistingLibraryFound ? NoLocationsFoundTemplate :
                FoundLocationsButNoExistingLibraryTemplate;
        }
        #endregion
    }
}
