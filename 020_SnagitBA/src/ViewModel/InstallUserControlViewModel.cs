/*
 * Backs the install screen's language choice and previous-version check.
 * CheckForPreviousMajorVersions runs PreviousMajorDetection, copies its results into properties
 * and writes bundle variables. It returns a comma-separated list of major versions.
 * SelectedLanguage is recomputed from the bundle's SELECTED_LANGUAGE variable on every read, and a
 * write passes the culture to the bootstrapper. The constructor subscribes to CultureObserver and
 * Dispose unsubscribes.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using WPFCommonControls.ExtensionMethods;
using SnagitBA.Helpers;
using SnagitBA.DataTypes;
using SnagitBA.Localization;
using SnagitCommonDotNet.Localization;
using WPFCommonViewModel.ViewModel;

namespace SnagitBA.ViewModel
{
    public class InstallUserControlViewModel : ViewModelBase, IDisposable
    {
        private ISnagitBootstrapperApplication _bootstrapper;
        private readonly ISupportedLanguageProvider _supportedLanguageProvider;
        private readonly IDefaultLanguageProvider _defaultLanguageProvider;
        private readonly ICultureRetriever _cultureRetriever;
        private bool _cultureWasInitializedByDetection;
        /// <summary>
        /// These properties are set by CheckForPreviousMajorVersions without raising change
        /// notifications.
        /// </summary>
        public bool PreviousMajorVersionsFound { get; set; }
        public bool PreviousMajorRequiresReboot { get; set; }
        public bool AllowUninstallingPreviousVersions
        {
            get { return !PreviousMajorRequiresReboot; }
        }

        public ObservableCollection<CultureInfo> SupportedLanguages
        {
            // Every read asks the provider again and builds a fresh collection.
            get { return _supportedLanguageProvider.GetSupportedLanguages().ToObservableCollection(); }
        }

        public string CheckForPreviousMajorVersions(bool UninstallFromCommandLine)
        {
            // Newer majors are appended only when an earlier major was also found. For example, a
            // kept list of [27, 26] turns "7,8,26" into "7,8,26,27".
            string PublisherWhiteList = "7,8,26";
            RegistryWrapperHelpers registryHelper = new RegistryWrapperHelpers();
            SnagitValidator snagitValidator = new SnagitValidator();
            PreviousMajorDetection previousMajorDetection = new PreviousMajorDetection(_bootstrapper, registryHelper, snagitValidator);

            bool requiresReboot;
            PreviousMajorVersionsFound = previousMajorDetection.DetectPreviousMajors(out requiresReboot);
            PreviousMajorRequiresReboot = requiresReboot;
            if (PreviousMajorVersionsFound)
            {
                if (!UninstallFromCommandLine)
                {
                    // A command-line uninstall leaves TSC_UNINSTALL_PREVIOUS_MAJORS untouched.
                    _bootstrapper?.SetString("TSC_UNINSTALL_PREVIOUS_MAJORS", "2");
                }

                if (previousMajorDetection._keepNewerMajorVersions.Count > 0)
                {
                    foreach (int vers in previousMajorDetection._keepNewerMajorVersions)
                    {
                        // 26 is skipped because the starting list already contains it.
                        if (vers.ToString() != "26")
                        {
                            PublisherWhiteList += "," + vers.ToString();
                        }
                    }
                }
            }

            // TSC_DISABLE_SQLCE is set to "1" only when no major from 1 to 21 and no data-store
            // folder were found.
            if (!previousMajorDetection._versionWithOldLibraryFound)
            {
                _bootstrapper?.SetString("TSC_DISABLE_SQLCE", "1");
            }
            return PublisherWhiteList;
        }

        private CultureInfo _selectedLanguage;

        public CultureInfo SelectedLanguage
        {
            get
            {
                // The field is overwritten on every read. A value set earlier is reflected only
                // through the SELECTED_LANGUAGE variable and the providers.
                _selectedLanguage = _defaultLanguageProvider.GetDefaultSupportedLocalCulture(_bootstrapper.GetString("SELECTED_LANGUAGE"), _cultureRetriever);

                for (int i = 0; i < SupportedLanguages.Count(); i++)
                {
                    // Matches by Name and returns the collection's own instance.
                    if (SupportedLanguages.ElementAt(i).Name == _selectedLanguage.Name)
                    {
                        return SupportedLanguages.ElementAt(i);
                    }
                }

                // Falls back to the first supported language. An empty list makes ElementAt throw,
                // so at least one supported language is required.
                return SupportedLanguages.ElementAt(0);
            }
            set
            {
                _selectedLanguage = value;
                _bootstrapper.SetLanguage(_selectedLanguage);
                OnPropertyChanged("SelectedLanguage");
            }
        }

        /// <summary>
        /// Only the first culture change refreshes the selection; every later one returns
        /// immediately.
        /// </summary>
        private void OnCultureChanged(object sender, EventArgs e)
        {
            if (_cultureWasInitializedByDetection)
            {
                return;
            }

            _cultureWasInitializedByDetection = true;

            var derivedSelectedLanguage = SelectedLanguage;

            OnPropertyChanged("SelectedLanguage");
        }

        public InstallUserControlViewModel(ISnagitBootstrapperApplication bootstrapper, ISupportedLanguageProvider supportedLanguageProvider, IDefaultLanguageProvider defaultLanguageProvider, ICultureRetriever cultureRetriever)
        {
            _bootstrapper = bootstrapper;
            _supportedLanguageProvider = supportedLanguageProvider;
            _defaultLanguageProvider = defaultLanguageProvider;
            _cultureRetriever = cultureRetriever;
            // The static event keeps this instance reachable until Dispose removes the handler.
            CultureObserver.CultureChanged += OnCultureChanged;
        }

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    CultureObserver.CultureChanged -= OnCultureChanged;
                }

                _disposed = true;
            }
        }

        ~InstallUserControlViewModel()
        {
            Dispose(false);
        }
    }
}
