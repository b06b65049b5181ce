using System;
using System.Windows;
using System.Windows.Input;
using WPFCommonViewModel.Command;
using PluginResources = CommonManagedRes.PluginResources;

namespace PluginCommon.UI
{
    /// <summary>
    /// The upload settings dialog's model: file name (when prompted), target folder and whether to
    /// ask again before each upload. Its OK button (text from the caller) runs OkCommand once the
    /// folders are loaded; Cancel runs CancelCommand. A plug-in may set the properties from a pool
    /// thread.
    /// </summary>
    public abstract class UploadSettingsVm : PluginDialogViewModel
    {
        private string _fileName;
        private string _folderName;
        private bool _showFileNamePrompt;
        private bool _doneLoadingFolders;
        private bool _promptForSettings;

        protected UploadSettingsVm(string okButtonText)
        {
            Buttons.Add(new PluginButtonViewModel(okButtonText, true, new RelayCommand(() => OkCommand.Execute(null), () => DoneLoadingFolders)));
            Buttons.Add(new PluginButtonViewModel(PluginResources.ButtonTextCancel, false, new RelayCommand(() => CancelCommand.Execute(null))));
        }

        public char[] InvalidCharacters { get; protected set; } = new char[0];

        public string FileName
        {
            get => _fileName;
            set => SetProperty(ref _fileName, value, nameof(FileName));
        }

        public string FolderName
        {
            get => _folderName;
            set => SetProperty(ref _folderName, value, nameof(FolderName));
        }

        public bool ShowFileNamePrompt
        {
            get => _showFileNamePrompt;
            set => SetProperty(ref _showFileNamePrompt, value, nameof(ShowFileNamePrompt));
        }

        public bool DoneLoadingFolders
        {
            get => _doneLoadingFolders;
            set
            {
                if (SetProperty(ref _doneLoadingFolders, value, nameof(DoneLoadingFolders)))
                {
                    Application.Current?.Dispatcher.BeginInvoke(new Action(CommandManager.InvalidateRequerySuggested));
                }
            }
        }

        public bool PromptForSettings
        {
            get => _promptForSettings;
            set => SetProperty(ref _promptForSettings, value, nameof(PromptForSettings));
        }

        protected abstract RelayCommand OkCommand { get; }

        protected abstract RelayCommand CancelCommand { get; }

        public abstract RelayCommand SelectFolderCommand { get; }
    }
}
