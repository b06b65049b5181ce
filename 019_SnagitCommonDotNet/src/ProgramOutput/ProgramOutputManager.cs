/*
 * Keeps the list of external programs that a capture can be sent to, shared with other processes
 * through one XML file guarded by a named mutex. Construction builds the built-in defaults,
 * replaces them with the saved list when one exists, drops entries whose executable the controller
 * cannot find, and saves the result. The dialog methods reload from the file before showing. The
 * manage dialog then either saves the edited list or reloads to discard the edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using SnagitCommonDotNet.Outputs;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNetRes;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.ProgramOutput
{
    /// <summary>
    /// Encapsulates loading, serializing and saving of program output settings.
    /// Provides convenience methods to be used from other parts of the system.
    /// </summary>
    public class ProgramOutputManager : ViewModelBase
    {
        /// <summary>
        /// The same name is handed to the serializer for both loading and saving.
        /// </summary>
        private const string ProgramFileName = "ProgramOutputs.xml";

        private readonly IProgramOutputManagerController _controller;
        private readonly IParentWindowWrapper _parentWindowWrapper;
        private readonly ISettingsSerializer<List<ProgramOutputSettings>> _serializer;
        private ObservableCollection<ProgramOutputSettings> _programOutputs;


        public ProgramOutputManager(IProgramOutputManagerController controller, IParentWindowWrapper parentWindowWrapper, ISettingsSerializer<List<ProgramOutputSettings>> serializer)
        {
            _controller = controller;
            _parentWindowWrapper = parentWindowWrapper;
            _serializer = serializer;
            // Defaults are built first; a saved list replaces them before filtering, so they only
            // stand when nothing is saved yet.
            CreateDefaultPrograms();
            RemoveMissingProgramEntries();
        }

        /// <summary>
        /// Loads saved defaults and removes all settings which point to non existent executables.
        /// </summary>
        public void RemoveMissingProgramEntries()
        {
            // Reload first, so filtering works on what any process last saved rather than on stale
            // data in memory.
            LoadCustomPrograms();
            ObservableCollection<ProgramOutputSettings> programs = new ObservableCollection<ProgramOutputSettings>();
            foreach (ProgramOutputSettings programOutput in ProgramOutputs)
            {
                // A null executable is tested as an empty string rather than passed as null.
                if (_controller.ProgramExists(programOutput.Executable ?? string.Empty))
                    programs.Add(programOutput);
            }
            ProgramOutputs = programs;
            // Writing back makes dropped entries disappear from the file too, unless another
            // process holds the mutex at that moment and the save is skipped.
            SaveCustomPrograms();
        }

        /// <summary>
        /// Creates the set of 'pre-installed' programs to be used for the Share to output.
        /// </summary>
        private void CreateDefaultPrograms()
        {
            // Six built-ins: five image editors, and one media player that takes video and
            // animated GIF. The player gets its own parameter string; the others keep the class
            // default.
            ProgramOutputs = new ObservableCollection<ProgramOutputSettings>
            {
                new ProgramOutputSettings
                {
                    DisplayName = Resources.ProgramOutputPaint, Executable = @"mspaint.exe",
                    IsImageOutput = true,
                },
                new ProgramOutputSettings
                {
                    DisplayName = Resources.ProgramOutputPhotoshop, Executable = @"photoshop.exe",
                    IsImageOutput = true,
                },
                new ProgramOutputSettings
                {
                    DisplayName = Resources.ProgramOutputImageReady, Executable = @"ImageReady.exe",
                    IsImageOutput = true,
                },
                new ProgramOutputSettings
                {
                    DisplayName = Resources.ProgramOutputPaintShopPro, Executable = @"Paint Shop Pro.exe",
                    IsImageOutput = true,
                },
                new ProgramOutputSettings
                {
                    DisplayName = Resources.ProgramOutputJascPaintShopPro, Executable = @"psp.exe",
                    IsImageOutput = true,
                },
                new ProgramOutputSettings
                {
                    DisplayName = Resources.ProgramOutputWinMediaPlayer, Executable = @"wmplayer.exe",
                    Parameters = "/Open \"<CaptureFilename>\"",
                    IsImageOutput = false, IsVideoOutput = true, IsAnimatedGIFOutput = true
                }
            };
        }

        /// <summary>
        /// Opens a window to manage the program output settings.
        /// </summary>
        public void ShowManagePrograms()
        {
            // Reload so the dialog shows the latest saved list, because the view model edits
            // ProgramOutputs directly.
            LoadCustomPrograms();
            ManageProgramsWindow window = new ManageProgramsWindow
            {
                DataContext = new ManageProgramsVm(ProgramOutputs)
            };

            bool? dialogResult = window.ShowDialog(_parentWindowWrapper.Handle);
            if (dialogResult == true)
            {
                // The notification is raised by hand because the edits changed the collection's
                // contents, not the instance held by ProgramOutputs.
                SaveCustomPrograms();
                OnPropertyChanged(nameof(ProgramOutputs));
            }
            else
            {
                // On cancel or close, reading the file again replaces the edited collection with
                // the saved one when a saved file exists, which discards the edits.
                LoadCustomPrograms();
            }
        }

        private void LoadCustomPrograms()
        {
            // Waits up to five seconds for the mutex. If another process still holds it, the load
            // is skipped and ProgramOutputs keeps its current list.
            RunThroughSaveLoadMutex(() =>
            {
                List<ProgramOutputSettings> savedProgramOutputs =
                    _serializer.MigrateAndDeserialize(ProgramFileName, null, null, null);
                // A null result from the serializer (no saved file yet) keeps the current list, so
                // the defaults stand on the first run.
                ProgramOutputs = savedProgramOutputs != null
                    ? new ObservableCollection<ProgramOutputSettings>(savedProgramOutputs)
                    : ProgramOutputs;
            }, TimeSpan.FromSeconds(5));
        }


        private void SaveCustomPrograms()
        {
            // Uses a zero timeout: if the mutex is held at that moment, the save is skipped
            // without error and the file keeps its previous contents. The collection is copied
            // into a List because the serializer is typed for List.
            RunThroughSaveLoadMutex(() =>
            {
                _serializer.Serialize(ProgramFileName,
                    new List<ProgramOutputSettings>(ProgramOutputs));
            }, TimeSpan.Zero);
        }

        /// <summary>
        /// Provides a subset of program output entries with consistency exactly to meet a specific image or video output need.
        /// </summary>
        /// <param name="shareType">The target image or video share output.</param>
        /// <returns>The subset of program output entries being supported by the target share output.</returns>
        public ObservableCollection<ProgramOutputSettings> GetProgramsForShareType(DocumentShareType shareType)
        {
            // The filtered cases return new collections holding the same settings objects, so
            // removing items from them leaves ProgramOutputs intact, but editing an entry changes
            // it. Any other share type returns the live ProgramOutputs itself. For example, with
            // all six defaults present, Image yields the five editors and Video yields only the
            // media player.
            switch (shareType)
            {
                case DocumentShareType.Image:
                    return new ObservableCollection<ProgramOutputSettings>(ProgramOutputs.Where(pg => pg.IsImageOutput));
                case DocumentShareType.Video:
                    return new ObservableCollection<ProgramOutputSettings>(ProgramOutputs.Where(pg => pg.IsVideoOutput));
                case DocumentShareType.AnimatedImage:
                    return new ObservableCollection<ProgramOutputSettings>(ProgramOutputs.Where(pg => pg.IsAnimatedGIFOutput));
                default:
                    return ProgramOutputs;
            }
        }

        /// <summary>
        /// Shows a picker listing the programs that fit the share type, with the first one
        /// preselected, and returns the chosen settings or null. The WPF owner is used when given,
        /// otherwise the native handle. If owner is null and the handle is IntPtr.Zero, the window
        /// is never shown and null is returned.
        /// </summary>
        public ProgramOutputSettings ShowSelectProgramOutputDialog(
            DocumentShareType docType, IntPtr parentHandle, System.Windows.Window owner = null)
        {
            LoadCustomPrograms();
            Controls.CommonWindow window = new SelectProgramOutputWindow();
            SelectProgramOutputVm vm = new SelectProgramOutputVm(window, this);
            window.DataContext = vm;
            vm.ShareType = docType;

            vm.Programs = GetProgramsForShareType(docType);
            vm.SelectedSettings = vm.Programs.FirstOrDefault();

            bool? canOpen = null;
            if (owner != null)
                canOpen = window.ShowDialog(owner);
            else if (parentHandle != IntPtr.Zero)
                canOpen = window.ShowDialog(parentHandle);

            return (canOpen == true) ? vm.SelectedSettings : null;
        }


        /// <summary>
        /// Serializes access to the program file across processes through a named mutex. Each call
        /// opens its own handle and disposes it. On timeout the action does not run and nothing is
        /// reported.
        /// </summary>
        private static void RunThroughSaveLoadMutex(Action action, TimeSpan mutexTimeout)
        {
            using (Mutex processMutex = new Mutex(false, "SnagitProgramOutputAccessMutex"))
            {
                bool hasLock = false;
                try
                {
                    try
                    {
                        hasLock = processMutex.WaitOne(mutexTimeout);
                        if (!hasLock)
                        {
                            return;
                        }
                    }
                    catch (AbandonedMutexException)
                    {
                        // An abandoned mutex is still acquired by this thread, so the action runs
                        // and the mutex must be released.
                        hasLock = true;
                    }
                    action();
                }
                finally
                {
                    // Release only when the mutex is owned, because ReleaseMutex throws without
                    // ownership.
                    if (hasLock)
                    {
                        processMutex.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// The setter is private, so only the defaults, loading and filtering replace the list.
        /// </summary>
        public ObservableCollection<ProgramOutputSettings> ProgramOutputs
        {
            get { return _programOutputs; }
            private set { SetProperty(ref _programOutputs, value); }
        }
    }
}
