/*
 * Backs the window for editing the program output list. It works directly on the collection passed
 * in, so adding, removing and browsing change the caller's list in place. Whether those edits are
 * kept is up to the code that opened the window. SelectedSettings is the entry the browse command
 * writes to.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using SnagitCommonDotNetRes;
using WPFCommonControls;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.ProgramOutput
{
    public class ManageProgramsVm : ViewModelBase
    {
        private ProgramOutputSettings _selectedSettings;
        private ObservableCollection<ProgramOutputSettings> _programs;
        private RelayCommand _addNewProgramCommand;
        private RelayCommand<ProgramOutputSettings> _removeProgramSettingsCommand;
        private RelayCommand _browseForExecutableCommand;

        /// <summary>
        /// Stores the reference, not a copy, so ProgramOutputManager sees the edits in
        /// ProgramOutputs after the dialog closes.
        /// </summary>
        public ManageProgramsVm(ObservableCollection<ProgramOutputSettings> programs)
        {
            Programs = programs;
        }

        public ProgramOutputSettings SelectedSettings
        {
            get { return _selectedSettings; }
            set { SetProperty(ref _selectedSettings, value); }
        }

        public ObservableCollection<ProgramOutputSettings> Programs
        {
            get { return _programs; }
            set { SetProperty(ref _programs, value); }
        }

        public RelayCommand AddNewProgramCommand
        {
            get
            {
                // Each command is created on first access and cached, so bindings always get the
                // same instance. A new entry gets the localized placeholder name plus the class
                // defaults: image output, the quoted capture-file parameter and no executable.
                return _addNewProgramCommand ?? (_addNewProgramCommand = new RelayCommand(delegate
                {
                    Programs.Add(new ProgramOutputSettings
                    {
                        DisplayName = Resources.NewProgramOutput
                    });
                }));
            }
        }

        public RelayCommand<ProgramOutputSettings> RemoveProgramSettingsCommand
        {
            get
            {
                return _removeProgramSettingsCommand ?? (_removeProgramSettingsCommand = new RelayCommand<ProgramOutputSettings>(delegate(ProgramOutputSettings settings)
                {
                    Programs.Remove(settings);
                }));
            }
        }

        public RelayCommand BrowseForExecutableCommand
        {
            get
            {
                return _browseForExecutableCommand ?? (_browseForExecutableCommand = new RelayCommand(delegate
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    // Nothing changes when the dialog is cancelled or no entry is selected.
                    // OpenFileDialog allows one file by default, so the first name is the chosen
                    // path.
                    if (dlg.ShowDialog() == DialogResult.OK && SelectedSettings != null)
                    {
                        SelectedSettings.Executable = dlg.FileNames.FirstOrDefault();
                    }
                    dlg.Dispose();
                }));
            }
        }
    }
}
