/*
 * Hosts the first page of setup. Init builds the view model from the language providers and stores
 * in a bootstrapper variable a summary of which previous major versions to keep. It then loads the
 * markup and the options panel. The constructor is empty, so the markup elements exist only after
 * the first Init, and later Init calls do nothing. The button handlers start the install, switch
 * between the install and options panels through visual states, open the privacy link and a single
 * license window, and keep the variable for uninstalling previous majors in step with its
 * checkbox.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using SnagitBA.Helpers;
using SnagitBA.ViewModel;
using SnagitCommonDotNet.Localization;

namespace SnagitBA
{
    /// <summary>
    /// Interaction logic for InstallUserControl.xaml
    /// </summary>
    public partial class InstallUserControl : UserControl
    {
        /// <summary>
        /// Created by the first Init call and null until then.
        /// </summary>
        public InstallUserControlViewModel ViewModel { get; set; }
        private SnagitBootstrapperApplication Bootstrapper;

        /// <summary>
        /// Holds the open license window, if there is one, so a second click does not open another.
        /// </summary>
        private EulaWindow eulaWindow;

        public void Init(SnagitBootstrapperApplication application)
		{
            // This guard covers the whole setup, including InitializeComponent, so repeated calls
            // cannot load the markup twice or merge the dictionary again.
            if (Bootstrapper == null)
            {
                Bootstrapper = application;
                var supportedLanguages = new SupportedLanguageProvider(null);
                ViewModel = new InstallUserControlViewModel(Bootstrapper, supportedLanguages, new SnagitBA.Localization.DefaultLanguageProvider(supportedLanguages), new CultureRetriever());

                // Passes true only when the uninstall-previous-majors variable is "1". The
                // returned summary is stored for later steps in the keep variable.
                var previousMajorsSummary = ViewModel.CheckForPreviousMajorVersions(Bootstrapper.GetString("TSC_UNINSTALL_PREVIOUS_MAJORS") == "1");
                Bootstrapper?.SetString("TSC_NEWER_MAJORS_TO_KEEP", previousMajorsSummary);
                // Add the shared text to the resources cache
                Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);

                // Called here rather than in the constructor, and after the merge, so the markup
                // can resolve the shared text.
                InitializeComponent();
                OptionsPanel.Init(application);
            }
        }

        public InstallUserControl()
		{
		}

        #region Event Handlers
        private void InstallButton_Click(object sender, RoutedEventArgs e)
        {
            Bootstrapper.Install();
        }

        private void AdvancedButton_Click(object sender, RoutedEventArgs e)
        {
            // set install manager so that it can set itself correctly
            OptionsPanel.Init(Bootstrapper);
            // Switches MainGrid to the options state with transitions. The panel was initialized
            // again just before, so it shows current bootstrapper values.
            Bootstrapper.SetVisualState(MainGrid, "Install_OptionsPanelVisible", useTransitions: true);
        }

        // back to first
        private void ExitAdvancedButton_Click(object sender, RoutedEventArgs e)
        {
            // Updater installations skip the return to the first panel and start installing at
            // once.
            if (Bootstrapper.Window.ViewModel.IsUpdaterInstallation)
            {
                Bootstrapper.Install();
            }
            else
            {
               Bootstrapper.SetVisualState(MainGrid, "Install_InstallPanelVisible", useTransitions: true);
            }
        }

        private void PrivacyPolicy_Click(object sender, RoutedEventArgs e)
        {
            // A null redirect URI is replaced by an empty string instead of being passed as a null
            // argument.
            Process.Start(RedirectHelper.FormRedirectUri("tsprivacy") ?? string.Empty);
        }

        private void LicenseTermsLinkClick(object sender, RoutedEventArgs e)
        {
            if (eulaWindow == null)
            {
                eulaWindow = new EulaWindow();
            }
            else
            {
                return;
            }

            // Clearing the field when the window closes lets the link open a new window next time.
            eulaWindow.Closed += (object s, System.EventArgs args) => { eulaWindow = null; };
            eulaWindow.ShowDialog();
        }

        private void UninstallPrevMajorsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // show a modal window, if the button clicked says no, bring the checked value back down to unchecked
            var dialog = new UninstallOldVersionsDialog();
            dialog.Owner = Bootstrapper.Window; 
            dialog.ShowDialog();
            // A dialog closed without an answer counts as "keep".
            UninstallPrevMajorsCheckBox.IsChecked = dialog.DialogResult == true;
            // Stores "1" when the dialog was confirmed and "2" otherwise. Unchecking the box here
            // also raises the Unchecked handler, which writes "2" as well.
            Bootstrapper?.SetString("TSC_UNINSTALL_PREVIOUS_MAJORS", UninstallPrevMajorsCheckBox.IsChecked.Value ? "1" : "2");
        }

        private void UninstallPrevMajorsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            Bootstrapper?.SetString("TSC_UNINSTALL_PREVIOUS_MAJORS", "2");
        }
        #endregion Event Handlers
    }
}
