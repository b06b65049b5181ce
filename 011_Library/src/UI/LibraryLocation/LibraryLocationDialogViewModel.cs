/*
 * Holds the choices for the library location window: a local location, an "other" location and a
 * set of cloud locations, plus the message and flags the window shows. At construction the cloud
 * locations are split once into three lists, each with a matching Any flag, which the template
 * selector uses to pick a layout. GetSelectedLocation reads the IsSelected flag that the bound
 * view sets on each location.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace Library.UI.LibraryLocation
{
    /// <summary>
    /// We allow searching for *existing* Library locations which do NOT equal Library's default location
    /// </summary>
    public sealed class LibraryLocationDialogViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Snapshot of the cloud locations passed in; GetSelectedLocation searches it in its
        /// original order.
        /// </summary>
        private readonly List<LibraryLocationViewModel> _cloudLibraryLocations;

        private bool _isLibraryNetworkLocation;
        #endregion


        #region Properties
        public string Message { get; }

        public bool ShowDialogTitle { get; }

        /// <summary>
        /// We allow for a "Network Location" check box to be passed in/used which can be mutated externally.
        /// This is so some folder paths can be flagged as a Network Location BUT it doesn't have to be specified.
        /// </summary>
        public bool IsLibraryNetworkLocation
        {
            get
            {
                return _isLibraryNetworkLocation;
            }
            set
            {
                SetProperty(ref _isLibraryNetworkLocation, value);
            }
        }
        #endregion

        #region Ctor
        public LibraryLocationDialogViewModel(
            string message,
            bool showDialogTitle,
            bool isLibraryNetworkLocation,
            LibraryLocationViewModel localLocation,
            LibraryLocationViewModel otherLocation,
            IEnumerable<LibraryLocationViewModel> cloudLocations)
        {
            Message = message;
            ShowDialogTitle = showDialogTitle;
            IsLibraryNetworkLocation = isLibraryNetworkLocation;

            LocalLocation = localLocation;
            OtherLocation = otherLocation;
            // cloudLocations must not be null. It is copied, so later changes to the source
            // sequence do not affect the lists below.
            _cloudLibraryLocations = cloudLocations.ToList();

            // A location without a folder path lands only in LocationsNotFound, whatever its
            // HasExistingLibrary flag. These lists and flags are not recomputed if FolderPath or
            // HasExistingLibrary change later. Example: cloud entries with (path, true), (path,
            // false) and (empty, true) put one entry in each list.
            LocationsWithExistingLibraryFound = _cloudLibraryLocations.Where(x => x.Exists && x.HasExistingLibrary).ToList();
            LocationsWithoutExistingLibraryFound = _cloudLibraryLocations.Where(x => x.Exists && !x.HasExistingLibrary).ToList();
            LocationsNotFound = _cloudLibraryLocations.Where(x => !x.Exists).ToList();

            AnyLocationsWithExistingLibraryFound = LocationsWithExistingLibraryFound.Any();
            AnyLocationsWithoutExistingLibraryFound = LocationsWithoutExistingLibraryFound.Any();
            AnyLocationsNotFound = LocationsNotFound.Any();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the local location if it is selected, else the other location if selected, else
        /// the first selected cloud location in input order. Returns null when nothing is selected.
        /// LocalLocation and OtherLocation must not be null.
        /// </summary>
        public LibraryLocationViewModel GetSelectedLocation()
        {
            return LocalLocation.IsSelected ? LocalLocation :
                OtherLocation.IsSelected ? OtherLocation :
                _cloudLibraryLocations.FirstOrDefault(x => x.IsSelected);
        }
        #endregion

        #region Properties
        public LibraryLocationViewModel LocalLocation { get; }

        public LibraryLocationViewModel OtherLocation { get; }

        public IReadOnlyCollection<LibraryLocationViewModel> LocationsWithExistingLibraryFound { get; }

        public bool AnyLocationsWithExistingLibraryFound { get; }

        public IReadOnlyCollection<LibraryLocationViewModel> LocationsWithoutExistingLibraryFound { get; }

        public bool AnyLocationsWithoutExistingLibraryFound { get; }

        public IReadOnlyCollection<LibraryLocationViewModel> LocationsNotFound { get; }

        public bool AnyLocationsNotFound { get; }

        public ICommand SelectOtherLocationFolderPathCommand { get; set; }
        #endregion
    }
}
