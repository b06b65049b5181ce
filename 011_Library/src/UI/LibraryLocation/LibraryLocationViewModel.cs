/*
 * Describes one candidate library location for binding: its name, icon, folder path, selection and
 * network flags, and its location type. Exists is derived from FolderPath, and EqualsPath compares
 * the location with a given path, ignoring case.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using SnagitCommonDotNet.Utilities;
using WPFCommonViewModel.ViewModel;

namespace Library.UI.LibraryLocation
{
    public sealed class LibraryLocationViewModel : ViewModelBase
    {
        #region Fields
        private string _name;

        private ImageSource _icon;

        private string _folderPath;

        private bool _isSelected;

        private bool _isNetworkLocation;
        #endregion

        #region Properties
        /// <summary>
        /// This is NOT indicative of an actual Library existing - just a flag
        /// used in the initial detection step
        /// </summary>
        public bool HasExistingLibrary { get; set; }

        public Library.LibraryLocation.LocationType LocationType { get; set; }
        #endregion

        #region Ctor
        public LibraryLocationViewModel(string name)
        {
            _name = name;
        }
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                SetProperty(ref _name, value);
            }
        }

        public ImageSource Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                SetProperty(ref _icon, value);
            }
        }

        public string FolderPath
        {
            get
            {
                return _folderPath;
            }
            set
            {
                // Exists depends on FolderPath, so its change is raised whenever the path actually
                // changes.
                if (SetProperty(ref _folderPath, value))
                {
                    OnPropertyChanged(nameof(Exists));
                }
            }
        }

        public bool Exists
        {
            get
            {
                // True for any non-empty path; it does not check the file system. Example: a
                // location whose path has not been set yet reports false.
                return !string.IsNullOrEmpty(FolderPath);
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                SetProperty(ref _isSelected, value);
            }
        }

        public bool IsNetworkLocation
        {
            get
            {
                return _isNetworkLocation;
            }
            set
            {
                SetProperty(ref _isNetworkLocation, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns false if either path is null or empty, so two unset paths never match. Otherwise
        /// both sides go through TrimBackslash and are compared ignoring case, so D:\Lib and d:\lib
        /// match.
        /// </summary>
        public bool EqualsPath(string folderPath)
        {
            return !string.IsNullOrEmpty(FolderPath) &&
                !string.IsNullOrEmpty(folderPath) &&
                string.Equals(folderPath.TrimBackslash(), FolderPath.TrimBackslash(), StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion
    }
}
