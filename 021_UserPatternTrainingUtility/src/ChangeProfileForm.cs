/*
 * Dialog behind the "Recognition settings" link: the predefined profile to load, and whether a
 * user profile file is loaded on top of it and from where. OK stores the choice in the settings,
 * which MainForm.loadProfile reads when it rebuilds the processing params.
 */
namespace UserPatternTrainingUtility
{
    using System;
    using System.Windows.Forms;
    using UserPatternTrainingUtility.Properties;

    public class ChangeProfileForm : System.Windows.Forms.Form
    {
        private TextBox predefinedProfileTextBox;
        private CheckBox useUserProfileFileCheckBox;
        private TextBox profileLocationTextBox;
        private Button browseProfileButton;
        private OpenFileDialog openProfileDialog;

        public ChangeProfileForm()
        {
            InitializeComponent();
            predefinedProfileTextBox.Text = Settings.Default.PredefinedProfile;
            useUserProfileFileCheckBox.Checked = Settings.Default.UseUserProfileFile;
            profileLocationTextBox.Text = Settings.Default.ProfileLocation;
            // Called by hand because setting Checked only raises CheckedChanged when the value
            // changes: with a stored false the box stays unchecked, no event fires, and without
            // this call the path box and browse button would stay enabled.
            useUserProfileFile_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// OK and Cancel carry a DialogResult, so either one closes the dialog once its Click
        /// handlers have run; AcceptButton and CancelButton map Enter and Esc to them.
        /// </summary>
        private void InitializeComponent()
        {
            Label predefinedProfileLabel = new Label { Text = "Predefined profile:", Left = 10, Top = 14, AutoSize = true };
            predefinedProfileTextBox = new TextBox { Left = 130, Top = 10, Width = 250 };
            useUserProfileFileCheckBox = new CheckBox { Text = "Load user profile file:", Left = 10, Top = 42, AutoSize = true };
            useUserProfileFileCheckBox.CheckedChanged += useUserProfileFile_CheckedChanged;
            profileLocationTextBox = new TextBox { Left = 28, Top = 68, Width = 322 };
            browseProfileButton = new Button { Text = "...", Left = 356, Top = 67, Width = 24 };
            browseProfileButton.Click += browseProfileButton_Click;
            openProfileDialog = new OpenFileDialog { Filter = "Profile file (*.ini)|*.ini|All files (*.*)|*.*" };
            Button okButton = new Button { Text = "OK", Left = 224, Top = 104, DialogResult = DialogResult.OK };
            okButton.Click += okButton_Click;
            Button cancelButton = new Button { Text = "Cancel", Left = 305, Top = 104, DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { predefinedProfileLabel, predefinedProfileTextBox, useUserProfileFileCheckBox,
                profileLocationTextBox, browseProfileButton, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(392, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Recognition settings";
        }

        private void useUserProfileFile_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling keeps the typed path, so unchecking the box does not erase it, and OK
            // still stores it.
            profileLocationTextBox.Enabled = useUserProfileFileCheckBox.Checked;
            browseProfileButton.Enabled = useUserProfileFileCheckBox.Checked;
        }

        private void browseProfileButton_Click(object sender, EventArgs e)
        {
            // Cancelling the file picker leaves the current path unchanged.
            if (DialogResult.OK == openProfileDialog.ShowDialog(this))
            {
                profileLocationTextBox.Text = openProfileDialog.FileName;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Only OK writes the settings, so Cancel leaves them as they were; these lines change
            // the values in memory and do not save them.
            Settings.Default.PredefinedProfile = predefinedProfileTextBox.Text;
            Settings.Default.UseUserProfileFile = useUserProfileFileCheckBox.Checked;
            Settings.Default.ProfileLocation = profileLocationTextBox.Text;
        }
    }
}
