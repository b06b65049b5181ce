/*
 * View model for the program picker, holding the share type, the matching program list and the
 * current choice. Its one command opens the manage dialog through ProgramOutputManager and then
 * rebuilds the list for the same share type.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using SnagitCommonDotNet.Outputs;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.ProgramOutput
{
    class SelectProgramOutputVm : ViewModelBase
    {
        private readonly Window _window;
        private readonly ProgramOutputManager _manager;
        private DocumentShareType _shareType;
        private ObservableCollection<ProgramOutputSettings> _programs;
        private ProgramOutputSettings _selectedSettings;
        private RelayCommand _showManageProgramsDialog;

        public SelectProgramOutputVm(Window window, ProgramOutputManager programOutputManager)
        {
            _window = window;
            _manager = programOutputManager;
        }

        public DocumentShareType ShareType
        {
            get { return _shareType; }
            set { SetProperty(ref _shareType, value); }
        }

        public ObservableCollection<ProgramOutputSettings> Programs
        {
            get { return _programs; }
            set { SetProperty(ref _programs, value); }
        }

        public ProgramOutputSettings SelectedSettings
        {
            get { return _selectedSettings; }
            set { SetProperty(ref _selectedSettings, value); }
        }

        public RelayCommand ShowManageProgramsDialog
        {
            get
            {
                return _showManageProgramsDialog ?? (_showManageProgramsDialog = new RelayCommand(delegate
                {
                    _manager.ShowManagePrograms();

                    // After the dialog reloads from the file, the list may hold new objects, so
                    // the old choice is found again by executable and parameters rather than by
                    // reference. If nothing matches, or nothing was selected, the first program is
                    // taken, or null when the list is empty.
                    ProgramOutputSettings oldSelection = SelectedSettings;
                    Programs = _manager.GetProgramsForShareType(ShareType);
                    SelectedSettings = Programs.FirstOrDefault(item => item.IsConsistent(oldSelection))
                                       ?? Programs.FirstOrDefault();
                }));
            }
        }
    }
}
