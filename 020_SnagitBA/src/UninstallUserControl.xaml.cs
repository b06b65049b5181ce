/*
 * Drives the maintenance screen of an installer bootstrapper. It has a main page offering modify,
 * repair and remove, a modify page of feature checkboxes, and a remove confirmation page, switched
 * with SetVisualState on MainGrid. All state passes through named string variables on the object
 * given to Init: the Modify and Remove buttons write TSC_BOOTSTRAPPER_INTERNAL_STATE, and the
 * shared confirm button reads it back to pick Modify or Uninstall. On the modify page,
 * SetupCheckBoxStates unchecks each box whose TSC_FEATURE_ variable is "0", and each checkbox
 * handler then flips its variable. Init must run before any button is clicked, since the button
 * handlers use the bootstrapper without a null check.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SnagitBA
{
    /// <summary>
    /// Interaction logic for UninstallUserControl.xaml
    /// </summary>
    public partial class UninstallUserControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Starts true so checkbox handlers ignore events until SetupCheckBoxStates has run once.
        /// SetupCheckBoxStates also holds it true while it sets boxes in code, so those changes are
        /// not written back as user toggles.
        /// </summary>
        private bool InitialSetup = true;

        /// <summary>
        /// Set by Init; the checkbox handlers test it for null, but the button handlers do not.
        /// </summary>
        private SnagitBootstrapperApplication Bootstrapper;

        public UninstallUserControl()
        {
            // Merged before InitializeComponent because static resource references in the XAML are
            // resolved while that call runs, and the shared styles must already be present.
            this.Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);

            InitializeComponent();
        }

        /// <summary>
        /// Keeps only the first non-null application, and later calls leave the stored one in
        /// place. A call with null leaves the field null, so a later call can still set it.
        /// </summary>
        public void Init(SnagitBootstrapperApplication application)
        {
            if (Bootstrapper == null)
            {
                Bootstrapper = application;
            }
        }

        /// <summary>
        /// Mirrors each feature variable into its checkbox. A value of exactly "0" unchecks the
        /// box; any other value, empty or missing included, leaves the box as it already is, so
        /// boxes are never set back to checked here. Runs each time the modify page is opened.
        /// </summary>
        private void SetupCheckBoxStates()
        {
            // Raised first so any handler fired by the IsChecked assignments below skips its work.
            // Otherwise such a handler would flip the variable just read, turning "0" into ""
            // while the box stays unchecked.
            InitialSetup = true;

            {
                // Example: a printer value of "0" unchecks the printer box, while "1" or "" keeps
                // whatever state the XAML or an earlier visit to this page left.
                string value = Bootstrapper.GetString("TSC_FEATURE_PRINTER");
                if (string.Equals(value, "0"))
                {
                    SnagitPrinterCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_EXPLORERMENU");
                if (string.Equals(value, "0"))
                {
                    ExplorerMenuCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_WORDACCESSORY");
                if (string.Equals(value, "0"))
                {
                    WordAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_EXCELACCESSORY");
                if (string.Equals(value, "0"))
                {
                    ExcelAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_POWERPOINTACCESSORY");
                if (string.Equals(value, "0"))
                {
                    PowerPointAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_SCREENCASTACCESSORY");
                if (string.Equals(value, "0"))
                {
                    ScreencastAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_CAMTASIASTUDIOACCESSORY");
                if (string.Equals(value, "0"))
                {
                    CamtasiaStudioAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_CAMTASIAONLINEACCESSORY");
                if (string.Equals(value, "0"))
                {
                    CamtasiaOnlineAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_YOUTUBEACCESSORY");
                if (string.Equals(value, "0"))
                {
                    YoutubeAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_GOOGLEDRIVEACCESSORY");
                if (string.Equals(value, "0"))
                {
                    GoogleDriveAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_DROPBOXACCESSORY");
                if (string.Equals(value, "0"))
                {
                    DropboxAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_ONEDRIVEACCESSORY");
                if (string.Equals(value, "0"))
                {
                    OneDriveAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_ONENOTEACCESSORY");
                if (string.Equals(value, "0"))
                {
                    OneNoteAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_SLACKACCESSORY");
                if (string.Equals(value, "0"))
                {
                    SlackAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_BOXACCESSORY");
                if (string.Equals(value, "0"))
                {
                    BoxAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_EVERNOTEACCESSORY");
                if (string.Equals(value, "0"))
                {
                    EvernoteAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_TWITTERACCESSORY");
                if (string.Equals(value, "0"))
                {
                    TwitterAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                string value = Bootstrapper.GetString("TSC_FEATURE_SHAREPOINTACCESSORY");
                if (string.Equals(value, "0"))
                {
                    SharePointAccessoryCheckBox.IsChecked = false;
                }
            }

            {
                // Last of the read-and-uncheck blocks. Each feature needs one block here and a
                // matching handler below, both using the same variable name.
                string value = Bootstrapper.GetString("TSC_FEATURE_MICROSOFTTEAMSACCESSORY");
                if (string.Equals(value, "0"))
                {
                    MicrosoftTeamsAccessoryCheckBox.IsChecked = false;
                }
            }

            // Cleared only after every block has run; from here on each checkbox event is treated
            // as a user change.
            InitialSetup = false;
        }

        /// <summary>
        /// Records Modify as the pending action, so the confirm button later calls Modify. It then
        /// refreshes the boxes from the variables, relabels the shared confirm button, and shows
        /// the modify page.
        /// </summary>
        private void ModifyButton_Click(object sender, RoutedEventArgs e)
        {
            Bootstrapper.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Modify");
            SetupCheckBoxStates();
            ModifyUninstallButton.Content = Properties.Resources.UninstallDialog_ModifyButton;
            Bootstrapper.SetVisualState(MainGrid, "ModifyRepairUninstall_ModifyPageVisible", true);
        }

        /// <summary>
        /// Repair has no confirm page: both variables are set and Repair is called at once. Writing
        /// them before the call means anything Repair reads already sees "1" and "Repair".
        /// </summary>
        private void RepairButton_Click(object sender, RoutedEventArgs e)
        {
            Bootstrapper.SetString("TSC_REPAIR", "1");
            Bootstrapper.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Repair");
            Bootstrapper.Repair();
        }

        /// <summary>
        /// Only records Uninstall, relabels the confirm button and shows the remove page; nothing
        /// is removed until the confirm button is clicked. Unlike Modify, checkbox states are not
        /// refreshed here.
        /// </summary>
        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            Bootstrapper.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Uninstall");
            ModifyUninstallButton.Content = Properties.Resources.UninstallDialog_UninstallButton;
            Bootstrapper.SetVisualState(MainGrid, "ModifyRepairUninstall_RemovePageVisible", true);
        }

        /// <summary>
        /// Returns to the main page without clearing TSC_BOOTSTRAPPER_INTERNAL_STATE, so the last
        /// Modify or Uninstall choice stays stored until another button overwrites it.
        /// </summary>
        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            Bootstrapper.SetVisualState(MainGrid, "ModifyRepairUninstall_MainPageVisible", true);
        }

        /// <summary>
        /// Runs whichever action the last Modify or Remove click recorded. If the state is neither,
        /// such as "Repair" or unset, the click does nothing.
        /// </summary>
        private void ModifyUninstallButton_Click(object sender, RoutedEventArgs e)
        {
            string state = Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE");
            if (string.Equals(state, "Uninstall"))
            {
                // IsChecked is a nullable bool, so comparing with true treats null like unchecked.
                // TSC_DATA_STORE is only ever set here, never cleared, so a "1" written by an
                // earlier click stays.
                if (DeleteCustomizationsButton.IsChecked == true)
                {
                    Bootstrapper.SetString("TSC_DATA_STORE", "1");
                }

                Bootstrapper.Uninstall();
            }

            // The variable is read again rather than reusing the local, so this test sees any
            // change made to it during the Uninstall call. While it still reads "Uninstall",
            // Modify is not called.
            if (string.Equals(Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE"), "Modify"))
            {
                Bootstrapper.Modify();
            }
        }

        /// <summary>
        /// Flips the stored value on each event instead of reading IsChecked, so box and variable
        /// stay matched only while each user change causes exactly one call here. Trace: "0"
        /// becomes "", and "" or any other value becomes "0".
        /// </summary>
        private void SnagitPrinterCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Skips events that arrive before Init has stored the bootstrapper, or while
            // SetupCheckBoxStates is assigning boxes.
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_PRINTER");
                Bootstrapper.SetString("TSC_FEATURE_PRINTER", string.Equals(state, "0") ? "" : "0");
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one flips between "0" and "1": "0" becomes "1", and
        /// anything else, "" included, becomes "0".
        /// </summary>
        private void ExplorerMenuCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_EXPLORERMENU");
                Bootstrapper.SetString("TSC_FEATURE_EXPLORERMENU", string.Equals(state, "0") ? "1" : "0");
            }
        }

        /// <summary>
        /// Same toggle as the printer handler: "0" becomes "" and any other value becomes "0".
        /// </summary>
        private void WordAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_WORDACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_WORDACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void ExcelAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_EXCELACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_EXCELACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void PowerPointAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_POWERPOINTACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_POWERPOINTACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }
        /// <summary>
        /// Handlers are not in the same order as the blocks in SetupCheckBoxStates. Each is tied to
        /// its feature only through the variable name it passes, so order here has no effect.
        /// </summary>
        private void OneNoteAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_ONENOTEACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_ONENOTEACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void ScreencastAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_SCREENCASTACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_SCREENCASTACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        /// <summary>
        /// The name is written twice, once to read and once to write. Both strings must match, or
        /// the toggle reads one variable and writes another.
        /// </summary>
        private void CamtasiaStudioAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_CAMTASIASTUDIOACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_CAMTASIASTUDIOACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void CamtasiaOnlineAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_CAMTASIAONLINEACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_CAMTASIAONLINEACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void YoutubeAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_YOUTUBEACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_YOUTUBEACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }
        /// <summary>
        /// A first event after setup turns an unset, empty or "1" value into "0"; a second event
        /// turns that "0" into "".
        /// </summary>
        private void GoogleDriveAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_GOOGLEDRIVEACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_GOOGLEDRIVEACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void DropboxAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_DROPBOXACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_DROPBOXACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void OneDriveAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_ONEDRIVEACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_ONEDRIVEACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }
        /// <summary>
        /// Same pattern again: read the current value, then write its flip under the same name.
        /// </summary>
        private void SlackAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_SLACKACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_SLACKACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void BoxAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_BOXACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_BOXACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void EvernoteAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_EVERNOTEACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_EVERNOTEACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void TwitterAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_TWITTERACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_TWITTERACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        private void SharePointAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_SHAREPOINTACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_SHAREPOINTACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }

        /// <summary>
        /// The variable string must match the one read for this box in SetupCheckBoxStates, or the
        /// box shown on the modify page and the stored value drift apart.
        /// </summary>
        private void MicrosoftTeamsAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if ((null != Bootstrapper) && (!InitialSetup))
            {
                string state = Bootstrapper.GetString("TSC_FEATURE_MICROSOFTTEAMSACCESSORY");
                Bootstrapper.SetString("TSC_FEATURE_MICROSOFTTEAMSACCESSORY", string.Equals(state, "0") ? "" : "0");
            }
        }
    }
}
