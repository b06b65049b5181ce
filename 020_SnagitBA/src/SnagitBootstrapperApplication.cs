/*
 * Runs a WiX Burn bootstrapper application: the engine calls the overridden On* handlers on its
 * own thread, they read and write Burn string variables, and they hand most window work to the
 * dispatcher captured in Run through BeginInvoke at Background priority. Run parses the command
 * line and takes a machine-wide named mutex so only one instance continues; RunSingleInstance then
 * starts Detect and pumps the dispatcher until Exit shuts it down. The detect handlers choose a
 * path: launch-condition error, incompatible version, application still running,
 * modify/repair/uninstall page, or a fresh install. In quiet mode they call Install, Modify,
 * Repair or Uninstall themselves, and OnPlanComplete then calls Apply. The
 * TSC_BOOTSTRAPPER_INTERNAL_STATE variable decides which execute and plan handlers react, and most
 * error paths check Window.HasError so the first error panel shown stays in place. Restart needs
 * flow through DotNetRestartRequired, IsRestartRequired and RestartOnClose to OnShutdown.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics;
using System.Timers;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using WixToolset.BootstrapperApplicationApi;
using SnagitBA;
using SnagitBA.DataTypes;
using SnagitBA.Factory;
using SnagitBA.Helpers;
using System.Globalization;
using SnagitBA.Localization;
using SnagitBA.ViewModel;

namespace SnagitBA
{
    // Main BootstrapperApplication that handles the Burn engine events from WiX, 
    // as well as methods that can be called from the user interface.
    public class SnagitBootstrapperApplication : BootstrapperApplication, ISnagitBootstrapperApplication
    {
        /// <summary>
        /// Raised on the dispatcher thread from OnExecutePackageBegin when the UninstallerTool or
        /// UninstallerTool_Remove25Only package starts, but only while
        /// TSC_BOOTSTRAPPER_INTERNAL_STATE is Install, Modify or Repair. Subscribers receive the
        /// same event for either package id.
        /// </summary>
        public event EventHandler UninstallPreviousMajorsStarted;
        /// <summary>
        /// Raised on the dispatcher thread from OnExecutePackageComplete after either uninstaller
        /// tool package finishes, under the same state rule and whether it succeeded or failed. It
        /// is posted before any error update for that package, so subscribers see it first.
        /// </summary>
        public event EventHandler UninstallPreviousMajorsEnded;

        /// <summary>
        /// Hidden WinForms form created only for quiet runs, so that Detect and Apply still receive
        /// a real window handle. Exit disposes it after shutting the dispatcher down.
        /// </summary>
        private System.Windows.Forms.Form _dummyWindow;

        /// <summary>
        /// Turns true once OnDetectMsiFeature sees the Images feature installed locally in a
        /// product package, and it is never reset. Only features reported after that point get
        /// their Absent state copied into the TSC_FEATURE variables, so the order in which the
        /// engine reports features matters.
        /// </summary>
        private bool _detectedImagesFeatureInstalled = false;
        /// <summary>
        /// Version of the most recently detected related bundle. Each OnDetectRelatedBundle call
        /// overwrites it, and a version string that Version.TryParse rejects leaves it null, which
        /// makes IsIncompatibleVersionInstalled return false.
        /// </summary>
        private Version _detectedRelatedBundle;
        /// <summary>
        /// Set once in RunSingleInstance, before Detect starts: true for any display mode other
        /// than Full. It decides whether the detect and apply handlers drive the UI or plan and
        /// exit on their own.
        /// </summary>
        private bool _isQuietInstall;
        /// <summary>
        /// Last progress percentage recorded. The fake-progress timer writes it on a thread-pool
        /// thread and OnExecuteProgress writes it on the engine thread; once real progress reaches
        /// the fake cap, the next timer tick stops the timer.
        /// </summary>
        private int _currentProgress;
        private SnagitBA.DataTypes.BootstrapperApplicationData _bootstrapperApplicationData;
        /// <summary>
        /// Limits the redirect of the attached container to the original bundle path to one per
        /// run, so only the first miss is answered with Retry.
        /// </summary>
        private bool _haveResetContainerLocation = false;
        /// <summary>
        /// Dispatcher of the thread that entered Run. Engine callbacks post window updates here
        /// because WPF elements may only be touched from the thread that owns them.
        /// </summary>
        private Dispatcher _bootstrapperApplicationDispatcher;
        private SnagitInstallationPathLocator _snagitInstallationPathLocator;
        /// <summary>
        /// The previous side-by-side major and the current major, set in the Create handler. The
        /// installation path locator is asked about both to decide whether this install follows an
        /// install of the previous major.
        /// </summary>
        private int _lastSideBySideMajor;
        private int _currentMajor;

        /// <summary>
        /// Thread-pool timer that advances the progress bar while the NetFx472Redist package is
        /// being acquired. It is created by StartFakeProgressTimer and stopped by its own tick
        /// handler.
        /// </summary>
        private System.Timers.Timer _fakeProgressTimer;
        /// <summary>
        /// With a step of 1 every 10 seconds, climbing from 0 to the cap of 33 takes 33 ticks,
        /// about 330 seconds. After that the bar holds at 33 until real progress arrives.
        /// </summary>
        private readonly int _maxFakeProgress = 33;
        private readonly int _fakeProgressStepAmount = 1;
        private readonly TimeSpan _fakeProgressTimerInterval = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Set from the apply result in OnApplyComplete, and forced to true by
        /// ShowDotNetRestartDialog.
        /// </summary>
        public bool IsRestartRequired { get; set; }
        /// <summary>
        /// Holds the user's answer to a restart prompt. OnShutdown asks the engine to restart only
        /// when this is true.
        /// </summary>
        public bool RestartOnClose { get; set; }
        /// <summary>
        /// Set when the NetFx472Redist package completes and needs a restart. From then on,
        /// OnExecutePackageBegin cancels every further package and OnApplyComplete shows the
        /// restart dialog instead of a result page.
        /// </summary>
        public bool DotNetRestartRequired { get; set; }
        // Held as object so that this class loads where WPF does not (its engine-facing rules are
        // tested under Mono); the property keeps the window's type.
        private object _window;
        /// <summary>
        /// Run assigns Window before Detect starts, so the callbacks dereference it without null
        /// checks; only the quiet-mode close in OnApplyComplete uses a null-conditional.
        /// </summary>
        public InstallerMainWindow Window { get { return (InstallerMainWindow)_window; } set { _window = value; } }
        /// <summary>
        /// Passed to Detect and Apply as the parent window handle. In quiet runs, RunSingleInstance
        /// fills it with the hidden form's handle.
        /// </summary>
        public IntPtr InstallerWindowHandle { get; set; }
        /// <summary>
        /// Null until the Create event fires. Action() falls back to Unknown in that case, while
        /// Run and the detect handlers read it directly.
        /// </summary>
        protected IBootstrapperCommand Command { get; private set; }

        /// <summary>
        /// Win32 and Windows Installer result codes. Handlers compare them with the low 16 bits of
        /// an HRESULT taken through HRESULT_CODE, not with the full status.
        /// </summary>
        public enum ErrorCode
        {
            ERROR_SUCCESS = 0,
            ERROR_FILE_NOT_FOUND = 2,
            ERROR_ACCESS_DENIED = 5,
            ERROR_INVALID_BLOCK = 9,
            ERROR_INSTALL_USEREXIT = 1602, /* Installation suspended, incomplete. */
            ERROR_INSTALL_FAILURE = 1603,
            ERROR_INSTALL_ALREADY_RUNNING = 1618,
            ERROR_SUCCESS_REBOOT_INITIATED = 1641,
            ERROR_SUCCESS_REBOOT_REQUIRED = 3010
        };

        /// <summary>
        /// The unchecked cast is required because the literal exceeds int.MaxValue; the result is a
        /// negative int. OnExecutePackageComplete compares the NetFx472Redist package status
        /// against it after a cancel.
        /// </summary>
        public const int E_ABORT = unchecked((int)0x80004004); // HRESULT = 0x80004004

        /// <summary>
        /// Only subscribes to Create; everything that needs the engine's command waits for that
        /// event.
        /// </summary>
        public SnagitBootstrapperApplication()
        {
            this.Create += SnagitBootstrapperApplication_Create;
        }

        private void SnagitBootstrapperApplication_Create(object sender, CreateEventArgs e)
        {
            // Kept for the whole run: Run parses its command line, RunSingleInstance reads its
            // display mode, and the detect handlers branch on its launch action.
            this.Command = e.Command;

            _snagitInstallationPathLocator = new SnagitInstallationPathLocator(new RegistryAccessor());
            // Both majors are parsed from literals here and passed as arguments to the
            // installation path locator in the location checks.
            _lastSideBySideMajor = int.Parse("25");
            _currentMajor = int.Parse("26");
        }

        /// <summary>
        /// Returns null for a variable Burn does not define, so callers comparing with
        /// string.Equals get false instead of an exception. A defined but empty variable comes back
        /// as empty, not null.
        /// </summary>
        public string GetString(string stringName)
        {
            if (engine.ContainsVariable(stringName))
            {
                return engine.GetVariableString(stringName);
            }
            else
            {
                return null;
            }
        }
        public void SetString(string stringName, string value)
        {
            // The false argument stores the value as given rather than as a formatted string. The
            // null-conditional makes the call a no-op when there is no engine.
            engine?.SetVariableString(stringName, value, false);
        }
        /// <summary>
        /// The order matters. Quit hands the exit code to the engine, and InvokeShutdown makes
        /// Dispatcher.Run in RunSingleInstance return, so Run can unwind and dispose the mutex.
        /// Only then is the hidden form disposed. Each step tolerates a missing engine, dispatcher
        /// or form.
        /// </summary>
        public void Exit(int exitCode)
        {
            engine?.Quit(exitCode);
            _bootstrapperApplicationDispatcher?.InvokeShutdown();
            _dummyWindow?.Dispose();
        }
        /// <summary>
        /// Install, Uninstall, Modify and Repair only start planning. The engine then raises the
        /// plan callbacks, and OnPlanComplete decides whether to Apply.
        /// </summary>
        public void Install()
        {
            engine?.Plan(LaunchAction.Install);
        }
        public void Uninstall()
        {
            engine?.Plan(LaunchAction.Uninstall);
        }
        public void Modify()
        {
            engine?.Plan(LaunchAction.Modify);
        }
        public void Repair()
        {
            engine?.Plan(LaunchAction.Repair);
        }
        public void Log(LogLevel level, string message)
        {
            engine?.Log(level, message);
        }
        /// <summary>
        /// Return the BootstrapperCommand.LaunchAction, or Unknown if command line not passed
        /// </summary>
        public LaunchAction Action()
        {
            if (null == Command) { return LaunchAction.Unknown; }

            return Command.Action;
        }
        public void TogglePluginEnabled(string pluginFeatureName)
        {
            // Flips the feature variable: "0" becomes an empty string, and any other value,
            // including an undefined variable that reads as null, becomes "0". For example, an
            // unset plugin variable turns to "0" on the first toggle and back to empty on the
            // second.
            SetString(pluginFeatureName, string.Equals(GetString(pluginFeatureName), "0") ? "" : "0");

            // This is needed since we are using WixSuppressModifyUI and writing a custom modify page
            SetString("TSC_PLUGIN_STATE_CHANGED", "1");
        }

        protected override void Run()
        {
            engine.Log(LogLevel.Verbose, "#@# Run... #@#");
            // Captured first, on the thread that will later run Dispatcher.Run, because every
            // BeginInvoke in the engine handlers targets this dispatcher.
            _bootstrapperApplicationDispatcher = Dispatcher.CurrentDispatcher;
            SnagitBA.AppContextWrapper.DisableStylusAndTouchSupport();
            // Loads the launch conditions and package data used later by VerifyLaunchConditions
            // and GetDotNetDisplayName.
            _bootstrapperApplicationData = BootstrapperApplicationDataLoader.Load();

            // Reads the bundle's declared overridable variables so that name=value arguments on
            // the command line are copied into engine variables. Arguments that match nothing are
            // only logged below.
            IBootstrapperApplicationData commandLineParams = new WixToolset.BootstrapperApplicationApi.BootstrapperApplicationData();
            var command = Command.ParseCommandLine();
            command.SetOverridableVariables(commandLineParams.Bundle.OverridableVariables, engine);
            foreach (var invalidArg in command.UnknownCommandLineArgs)
            {
                engine.Log(LogLevel.Verbose, string.Format("Unknown command line argument: {0}", invalidArg));
            }
            
            // Created before the mutex check because both the normal path and the already-running
            // path in finally call Window.Init.
            Window = new InstallerMainWindow();

            // Look for another installer instances before starting new installation.
            string mutexName = string.Format("Global\\{0}", "{34E5FF14-865B-42E6-A276-FE0DC44DFCBF}");
            // Stays false when another process already owns the mutex, and also when the Mutex
            // constructor throws before assigning it. The catch and finally blocks below rely on
            // that value.
            bool createnew = false;
            try
            {
                // The Global\ prefix puts the name in the machine-wide namespace, and the rule
                // grants Everyone full control, so instances in other sessions or under other
                // accounts open and test the same mutex.
                MutexAccessRule rule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
                MutexSecurity mutexsecurity = new MutexSecurity();
                mutexsecurity.AddAccessRule(rule);

                // Initial ownership is requested. The using block keeps the mutex until
                // RunSingleInstance returns, which happens after the dispatcher loop ends, so a
                // second launch sees it for the whole session.
                using (Mutex mutex = new Mutex(true, mutexName, out createnew, mutexsecurity))
                {
                    if (createnew)
                    {
                        RunSingleInstance();
                    }
                } 

            }
            catch (Exception ex) // other exceptions may happen due to other issues
            {
                // An exception thrown before createnew was set is treated as having no competing
                // installer: createnew is set to true so finally reports nothing, and the setup
                // runs anyway. An exception after a successful create, such as one escaping
                // RunSingleInstance, ends the run with ERROR_INSTALL_FAILURE.
                engine.Log(LogLevel.Standard, string.Format("Exception occurred: {0}", ex.Message));
                if (!createnew) // If createnew is false that means an installation is already in progress, or we may be in the case where an exception has occurred, so if install hasn't occurred lets just launch the setup in that case
                {
                    engine.Log(LogLevel.Standard, string.Format("Exception occurred but since install did not occur, just to be safe, we will actuall launch the setup"));
                    createnew = true;
                    RunSingleInstance();
                }
                else
                {
                    Exit((int)ErrorCode.ERROR_INSTALL_FAILURE);
                }
            }
            finally
            {
                if (!createnew) // If createnew is false that means an installation is already in progress
                {
                    // The message names the application from resources, and the exit code is
                    // ERROR_INSTALL_ALREADY_RUNNING (1618), so a caller of a silent run can tell
                    // this case apart from a failure.
                    engine.Log(LogLevel.Error, string.Format("There is already an installation in progress, not installing the application."));
                    Window.Init(this);
                    var productName = Properties.Resources.ApplicationName;
                    MessageBox.Show(string.Format(Properties.Resources.InstallAlreadyInProgress, productName), productName);
                    Exit((int)ErrorCode.ERROR_INSTALL_ALREADY_RUNNING);
                }
            }
        }
        /// <summary>
        /// Decides quiet mode, initializes the window and starts detection. It then blocks in
        /// Dispatcher.Run, which executes the work the engine callbacks post and returns only after
        /// Exit calls InvokeShutdown.
        /// </summary>
        protected void RunSingleInstance()
        {
            _isQuietInstall = Command.Display != Display.Full;
            Window.Init(this);

            if (_isQuietInstall)
            {
                // A Form creates its native window when Handle is first read, so reading it here
                // yields a usable handle without ever showing the form.
                _dummyWindow = new System.Windows.Forms.Form();
                this.InstallerWindowHandle = _dummyWindow.Handle;
            }

            engine.Detect(this.InstallerWindowHandle);
            Dispatcher.Run();
        }
        /// <summary>
        /// Reports whether the context-menu handler key exists under HKEY_CLASSES_ROOT for all file
        /// types (the * key). This is how an earlier install of the shell extension is recognized.
        /// </summary>
        private bool IsExplorerShellExtensionInstalled()
        {
            RegistryWrapperHelpers registryWrapperHelpers = new RegistryWrapperHelpers();
            RegistryKey rootKey = Registry.ClassesRoot;
            return registryWrapperHelpers.KeyExists(rootKey, @"*\shellex\ContextMenuHandlers\SnagItMainShellExt");
        }
        /// <summary>
        /// Returns true when TSC_FEATURE_EXPLORERMENU is on, or when TSC_INSTALLED_BY_UPDATER is on
        /// and the handler key already exists. An updater run without the key, and every other
        /// combination, returns false. During an Install, OnPlanMsiFeature writes the result back
        /// into TSC_FEATURE_EXPLORERMENU.
        /// </summary>
        private bool ShouldExplorerShellExtensionBeInstalled()
        {
            if (string.Equals(Constants.TSC_FEATURE_ON, GetString("TSC_FEATURE_EXPLORERMENU")))
            {
                engine.Log(LogLevel.Standard, @"#@#SnagitBootstrapperApplication: ShouldExplorerShellExtensionBeInstalled() returning true");
                return true;
            }
            else if (string.Equals(Constants.TSC_FEATURE_ON, GetString("TSC_INSTALLED_BY_UPDATER")))
            {
                if (IsExplorerShellExtensionInstalled())
                {
                    engine.Log(LogLevel.Standard, @"#@#SnagitBootstrapperApplication: ShouldExplorerShellExtensionBeInstalled() returning true, this is an update where the shell extension was previously installed");
                    return true;
                }
            }
            engine.Log(LogLevel.Standard, @"#@#SnagitBootstrapperApplication: ShouldExplorerShellExtensionBeInstalled() returning false");
            return false;
        }
        private void SetApplicationCulture()
        {
            // SELECTED_LANGUAGE may be undefined (null) or hold a three-letter code written
            // earlier by SetLanguage. The provider maps that value to a supported culture, which
            // SetLanguage then applies.
            var selectedLanguage = GetString("SELECTED_LANGUAGE");
            var defaultLanguageProvider = new SnagitBA.Localization.DefaultLanguageProvider(new SnagitCommonDotNet.Localization.SupportedLanguageProvider(null));
            var defaultSupportedLanguage = defaultLanguageProvider.GetDefaultSupportedLocalCulture(selectedLanguage, new SnagitCommonDotNet.Localization.CultureRetriever());

            SetLanguage(defaultSupportedLanguage);
        }
        /// <summary>
        /// Launches the capture executable from the formatted install directory without the shell,
        /// so FileName must be a full path to the executable. Any failure, such as a missing file,
        /// is swallowed.
        /// </summary>
        public void StartSnagit()
        {
            const string snagitExecutableName = @"SnagitCapture.exe";
            try
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = GetInstallDir() + "\\" + snagitExecutableName,
                    UseShellExecute = false
                };

                var process = new Process { StartInfo = startInfo };
                process.Start();
            }
            catch
            {
                // Ignore any errors that might occur, since this is only convenient.
            }
        }
        public string DesiredProgramFilesPath()
        {
            // Like every GetString call, returns null when the engine lacks the variable.
            return GetString("ProgramFiles6432Folder");
        }
        public string GetInstallDir()
        {
            // INSTALLDIR can contain bracketed variable references. FormatString expands them, so
            // a value like [ProgramFiles6432Folder]App becomes a concrete path, and the location
            // checks compare this expanded form.
            return engine.FormatString(GetString("INSTALLDIR"));
        }
        private bool IsIncompatibleVersionInstalled()
        {
            string version = GetString("WixBundleVersion");
            Version currentVersion = string.IsNullOrEmpty(version) ? null : new Version(NormalizeVersion(version));
            if (currentVersion == null || _detectedRelatedBundle == null)
            {
                engine.Log(LogLevel.Verbose, string.Format("#@# IsIncompatibleVersionInstalled: WixBundleVersion '{0}' or _detectedRelatedBundle '{1}' not found #@#", version, _detectedRelatedBundle));
                return false;
            }
            engine.Log(LogLevel.Verbose, string.Format("#@# IsIncompatibleVersionInstalled {0}:{1} #@#", _detectedRelatedBundle, currentVersion));

            bool newerVersionOfSameMajorInstalled = (Command.Action == LaunchAction.Install && currentVersion.Major == _detectedRelatedBundle.Major && currentVersion < _detectedRelatedBundle);
            bool otherRevisionOfSameBuildInstalled = (currentVersion.Major == _detectedRelatedBundle.Major && currentVersion.Minor == _detectedRelatedBundle.Minor
                    && currentVersion.Build == _detectedRelatedBundle.Build && currentVersion.Revision != _detectedRelatedBundle.Revision);

            return newerVersionOfSameMajorInstalled || otherRevisionOfSameBuildInstalled;
        }
        private static string NormalizeVersion(string version)
        {
            if (string.IsNullOrEmpty(version)) version = "0";
            var versions = version.Split('.').ToList();
            var partCount = versions.Count <= 4 ? versions.Count : 4;
            var normalized = new System.Text.StringBuilder();
            for (var i = 0; i < partCount; i++)
            {
                normalized.Append(i == 0 ? versions[i] : "." + versions[i]);
            }
            for (var j = 0; j < 4 - versions.Count; j++)
            {
                normalized.Append(".0");
            }
            return normalized.ToString();
        }
        private void StartFakeProgressTimer()
        {
            engine.Log(LogLevel.Verbose, "#@# StartFakeProgressTimer #@#");

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the tick handler must
            // marshal window updates to the dispatcher. Each call creates a new timer and replaces
            // the field.
            _fakeProgressTimer = new System.Timers.Timer(_fakeProgressTimerInterval.TotalMilliseconds);
            _fakeProgressTimer.AutoReset = true;
            _fakeProgressTimer.Elapsed += FakeProgressTimerTick;
            _fakeProgressTimer.Start();
        }
        /// <summary>
        /// Each tick adds one step toward the cap. It stops without an update when progress has
        /// already reached the cap, or when the window shows an error or is cancelling. When the
        /// step reaches the cap, it clamps, stops the timer and posts this last update. Example: at
        /// 32 the tick computes 33, stops the timer and shows 33.
        /// </summary>
        private void FakeProgressTimerTick(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            if (_currentProgress >= _maxFakeProgress || Window.HasError || Window.IsCancelling)
            {
                engine.Log(LogLevel.Verbose, String.Format("#@# FakeProgressTimerStop SignalTime={0} #@#", elapsedEventArgs.SignalTime));
                _fakeProgressTimer.Stop();
                return;
            }

            var newProgress = _currentProgress + _fakeProgressStepAmount;
            if (newProgress >= _maxFakeProgress)
            {
                engine.Log(LogLevel.Verbose, String.Format("#@# FakeProgressTimerStop SignalTime={0} #@#", elapsedEventArgs.SignalTime));
                newProgress = _maxFakeProgress;
                _fakeProgressTimer.Stop();
            }

            _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
            {
                Window.SetProgressLevel(newProgress);
            }));

            // Recorded at once on the timer thread, before the posted UI update runs, so the next
            // tick builds on this value.
            _currentProgress = newProgress;
        }
        /// <summary>
        /// Applies the culture to the current thread's formatting and UI lookups and to the
        /// resource class. It stores the upper-cased three-letter Windows language name, for
        /// example ENU for en-US, in SELECTED_LANGUAGE, then raises the culture-changed
        /// notification for observers.
        /// </summary>
        public void SetLanguage(CultureInfo cultureInfo)
        {
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Properties.Resources.Culture = cultureInfo;
            this.SetString("SELECTED_LANGUAGE", cultureInfo.ThreeLetterWindowsLanguageName.ToUpper());

            Localization.CultureObserver.RaiseCultureChanged(this);
        }
        /// <summary>
        /// Switches to the progress page on the dispatcher. On the engine thread, it cancels the
        /// apply at once if the user has already asked to cancel.
        /// </summary>
        protected override void OnApplyBegin(ApplyBeginEventArgs args)
        {
            engine.Log(LogLevel.Verbose, "#@# OnApplyBegin #@#");
            _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
            {
                SetVisualState(Window.MainGrid, "MainPage_ProgressVisible", true);
                Window.SetupProgressPanelState();
            }));

            args.Cancel = Window.IsCancelling;
            base.OnApplyBegin(args);
        }
        protected override void OnExecutePackageBegin(ExecutePackageBeginEventArgs args)
        {
            // After the NetFx472Redist package asks for a restart, every later package is
            // cancelled so nothing else runs before the reboot. OnApplyComplete then shows the
            // restart dialog.
            if (DotNetRestartRequired)
            {
                engine.Log(LogLevel.Verbose, "#@# DotNetRestartRequired: Cancel OnExecutePackageBegin #@#");
                args.Cancel = true;
                base.OnExecutePackageBegin(args);
                return;
            }

            engine.Log(LogLevel.Verbose, string.Format("#@# OnExecutePackageBegin {0},{1} #@#", args.PackageId, args.ShouldExecute ));
            // Status text is updated only during Install, Modify or Repair; an uninstall leaves
            // the text as it is.
            var state = GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE");
            if (string.Equals(state, "Install", StringComparison.Ordinal)
             || string.Equals(state, "Modify", StringComparison.Ordinal)
             || string.Equals(state, "Repair", StringComparison.Ordinal))
            {
                _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(delegate
                {
                    if (args.PackageId.Equals("NetFx472Redist", StringComparison.Ordinal))
                    {
                        Window.SetInstallStatus(Properties.Resources.ProgressDialog_ActionTextBlock_InstallingDotNet);
                    }

                    if (args.PackageId.Equals("WebView2Setup", StringComparison.Ordinal))
                    {
                        Window.SetInstallStatus(Properties.Resources.ProgressDialog_ActionTextBlock_InstallingWebView2);
                    }

                    // Matches any of the product package ids from
                    // Constants.SnagitInstallerPackageId using an ordinal comparison.
                    if (Constants.SnagitInstallerPackageId.Any(x => args.PackageId.Equals(x, StringComparison.Ordinal)))
                    {
                        string installingSnagitMessage = Properties.Resources.ProgressDialog_ActionTextBlock_InstallingSnagit;
                        Window.SetInstallStatus(installingSnagitMessage);
                    }

                    if (args.PackageId.Equals("UninstallerTool", StringComparison.Ordinal))
                    {
                        Window.SetInstallStatus(Properties.Resources.ProgressDialog_ActionTextBlock_UninstallingPrevMajors);
                        if (UninstallPreviousMajorsStarted != null)
                        {
                            UninstallPreviousMajorsStarted(this, EventArgs.Empty);
                        }
                    }

                    // This variant shows the installing text rather than the
                    // uninstalling-previous-majors text, but it still raises
                    // UninstallPreviousMajorsStarted.
                    if (args.PackageId.Equals("UninstallerTool_Remove25Only", StringComparison.Ordinal))
                    {
                        Window.SetInstallStatus(Properties.Resources.ProgressDialog_ActionTextBlock_InstallingSnagit);
                        if (UninstallPreviousMajorsStarted != null)
                        {
                            UninstallPreviousMajorsStarted(this, EventArgs.Empty);
                        }
                    }
                }));
            }

            base.OnExecutePackageBegin(args);
        }
        protected override void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnExecutePackageComplete {0},{1},{2} #@#", args.PackageId, args.Restart, args.Status));
            // A NetFx472Redist install that needs a restart suspends the apply instead of
            // continuing. DotNetRestartRequired then makes the remaining execute callbacks cancel,
            // and it makes OnApplyComplete show the restart dialog.
            if (args.PackageId == "NetFx472Redist" && args.Restart == ApplyRestart.RestartRequired)
            {
                engine.Log(LogLevel.Verbose, "#@# DotNetRestartRequired: Cancel OnExecutePackageComplete for DotNet Package #@#");
                args.Action = BOOTSTRAPPER_EXECUTEPACKAGECOMPLETE_ACTION.Suspend;
                DotNetRestartRequired = true;
                base.OnExecutePackageComplete(args);
                return;
            }

            var exitCode = args.Status;
            // Keeps only the low 16 bits. For example, a status of 0x80070643 yields 0x643, which
            // is 1603, ERROR_INSTALL_FAILURE.
            var errorFacilityCode = HRESULT_CODE(exitCode);

            var bootstrapperInternalState = GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE");

            // A NetFx472Redist abort after the user cancelled shows the finished page rather than
            // an error. Setting HasError keeps later posted error handlers from replacing that
            // page.
            if (args.PackageId == "NetFx472Redist" && bootstrapperInternalState == "Cancel" && exitCode == E_ABORT)
            {
                _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                {
                    if (!Window.HasError)
                    {
                        Window.HasError = true;
                        Window.CloseCancelWindow();
                        SetVisualState(Window.MainGrid, "MainPage_FinishedVisible", true);
                        Window.SetupFinishedPanelState();
                    }
                }));
            }

            if (string.Equals(bootstrapperInternalState, "Install", StringComparison.Ordinal)
             || string.Equals(bootstrapperInternalState, "Modify", StringComparison.Ordinal)
             || string.Equals(bootstrapperInternalState, "Repair", StringComparison.Ordinal))
            {
                var isDotNet = args.PackageId.Equals("NetFx472Redist", StringComparison.Ordinal);
                var isWebView2Runtime = args.PackageId.Equals("WebView2Setup", StringComparison.Ordinal);
                var isUninstallerTool = args.PackageId.Equals("UninstallerTool", StringComparison.Ordinal)
                                     || args.PackageId.Equals("UninstallerTool_Remove25Only", StringComparison.Ordinal);

                // Only the NetFx472Redist, WebView2Setup and uninstaller tool packages get a
                // package-specific message here. Results of other packages are handled by OnError
                // and OnApplyComplete.
                if ((isDotNet || isWebView2Runtime || isUninstallerTool))
                {
                    if (isUninstallerTool)
                    {
                        // Posted before any error update below, so subscribers see the ended event
                        // first. Both items run in queue order at the same priority.
                        _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                        {
                            if (UninstallPreviousMajorsEnded != null)
                            {
                                UninstallPreviousMajorsEnded(this, EventArgs.Empty);
                            }
                        }));
                    }

                    // Success, reboot initiated (1641) and reboot required (3010) all count as
                    // success. For example, a status whose low bits equal 3010 leaves no error.
                    var ok = (errorFacilityCode == (int)ErrorCode.ERROR_SUCCESS) || (errorFacilityCode == (int)ErrorCode.ERROR_SUCCESS_REBOOT_INITIATED) || (errorFacilityCode == (int)ErrorCode.ERROR_SUCCESS_REBOOT_REQUIRED);
                    if (ok)
                    {
                        if (isDotNet)
                        {
                            // Marks in an engine variable that the NetFx472Redist package
                            // installed successfully during this run.
                            SetString("FORCE_DOTNET_ALREADY_INSTALLED", "1");
                        }
                    }
                    else
                    {
                        _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                        {
                            if (!Window.HasError)
                            {
                                // The displayed code is the full status formatted by the resource
                                // string, not the masked low bits used for the success test.
                                Window.ViewModel.ErrorMessageVM.ErrorCode = string.Format(Properties.Resources.ErrorPanel_ErrorCode, exitCode);
                                if (isDotNet)
                                {
                                    Window.ViewModel.ErrorMessageVM.ErrorInPackage = ErrorInPackage.DotNet;
                                    Window.ViewModel.ErrorMessageVM.ErrorMessage = string.Format(Properties.Resources.ErrorMessageDialog_DotNetInstallFailed, GetDotNetDisplayName(), RedirectHelper.FormRedirectUri("netinstallfailure"));
                                }
                                else if(isWebView2Runtime)
                                {
                                    Window.ViewModel.ErrorMessageVM.ErrorInPackage = ErrorInPackage.WebView2Runtime;
                                    Window.ViewModel.ErrorMessageVM.ErrorMessage = string.Format(Properties.Resources.ErrorMessageDialog_WebView2InstallFailed, RedirectHelper.FormRedirectUri("webview2installfailure"), "Snagit");
                                }
                                else if (isUninstallerTool)
                                {
                                    Window.ViewModel.ErrorMessageVM.ErrorInPackage = ErrorInPackage.UninstallerTool;
                                    Window.ViewModel.ErrorMessageVM.ErrorMessage = string.Format(Properties.Resources.ErrorMessageDialog_UninstallerToolFailed, RedirectHelper.FormRedirectUri("snaguninstallhelp"));
                                }
                                
                                Window.HasError = true;
                                SetVisualState(Window.MainGrid, "MainPage_ErrorVisible", true);
                            }
                        }));
                    }
                }
            }

            base.OnExecutePackageComplete(args);
        }
        /// <summary>
        /// Extracts the low 16 bits of an HRESULT, where Win32 codes sit. For 0x80070005 the result
        /// is 5, ERROR_ACCESS_DENIED. A plain non-negative code below 65536 passes through
        /// unchanged.
        /// </summary>
        private int HRESULT_CODE(int hresult)
        {
            return (hresult) & 0xFFFF;
        }
        /// <summary>
        /// Hides the main window, marks a restart as required and asks the user through a modal
        /// RestartWindow; RestartOnClose keeps the answer for OnShutdown. A RunOnce value under the
        /// current user is then pointed at the original bundle path so the installer starts again
        /// at the next logon. The run then ends with exit code 0.
        /// </summary>
        private void ShowDotNetRestartDialog()
        {
            engine.Log(LogLevel.Verbose, "#@# DotNetRestartRequired: Showing Restart dialog #@#");
            Window.Hide();
            IsRestartRequired = true;
            var result = false;
            var restartWindow = new RestartWindow() ;
            result = restartWindow.ShowDialog() == true;
            RestartOnClose = result;
            // Empty when the engine has no original source; in that case an empty command is
            // written to RunOnce.
            var originalSource = engine.ContainsVariable("WixBundleOriginalSource") ? engine.GetVariableString("WixBundleOriginalSource") : string.Empty;
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\RunOnce");
                if (rk != null)
                {
                    rk.SetValue("SnagitInstaller", originalSource, RegistryValueKind.String);
                    rk.Close();
                    engine.Log(LogLevel.Verbose, @"#@# Setting RunOnce key to start installer at startup: " + originalSource + @" #@#");
                }
            }
            catch(Exception exp)
            {
                // A failure to write RunOnce is only logged, and the process still exits with
                // success.
                engine.Log(LogLevel.Verbose, @"#@# Unable to set RunOnce key to start installer at startup: " + exp.Message + @" #@#");
            }
            Exit((int)ErrorCode.ERROR_SUCCESS);
        }
        /// <summary>
        /// Runs when the apply ends. The NetFx472Redist restart case is handled first and returns
        /// before the base call. Otherwise, quiet runs just close the window, and UI runs show
        /// either the finished page or an error page chosen by the masked status code.
        /// </summary>
        protected override void OnApplyComplete(ApplyCompleteEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnApplyComplete {0},{1} #@#", args.Restart, args.Status ));
            var exitCode = args.Status;
            // Recorded for every outcome, including failures; the finished page uses it to decide
            // whether to prompt for a restart.
            IsRestartRequired = args.Restart == ApplyRestart.RestartRequired;
            if(DotNetRestartRequired)
            {
                engine.Log(LogLevel.Verbose, "#@# DotNetRestartRequired: OnApplyComplete#@#");
                _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(ShowDotNetRestartDialog));
                return;
            }
            if (!_isQuietInstall )
            {
                // A non-negative status is a success HRESULT. A user-initiated exit (1602 in the
                // low bits) is also treated as a normal finish rather than an error.
                if (exitCode >= 0 || HRESULT_CODE(exitCode) == (int)ErrorCode.ERROR_INSTALL_USEREXIT)
                {
                    _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                    {
                        if (!Window.HasError)
                        {
                            Window.CloseCancelWindow();
                            SetVisualState(Window.MainGrid, "MainPage_FinishedVisible", true);
                            Window.SetupFinishedPanelState();
                            if (IsRestartRequired)
                            {
                                // The engine restarts at shutdown only if the user agrees now.
                                RestartOnClose = new RestartWindow { Owner = Window }.ShowDialog() == true;
                            }
                        }
                    }));
                }
                else
                {
                    _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                    {
                        if (!Window.HasError)
                        {
                            // Code 9 gets a low-disk-space message, 5 gets an access-denied
                            // message with a help link, and anything else gets the system text for
                            // that Win32 code. For example, a status of 0x80070005 shows the
                            // access-denied message with code 5.
                            int errorCode = HRESULT_CODE(exitCode);
                            if (errorCode == (int)ErrorCode.ERROR_INVALID_BLOCK)
                            {
                                Window.ViewModel.ErrorMessageVM.ErrorCode = string.Format(Properties.Resources.ErrorPanel_ErrorCode, errorCode);
                                Window.ViewModel.ErrorMessageVM.ErrorMessage = Properties.Resources.ErrorPanel_MayBeOutOfDiskSpace;
                            }
                            else if (errorCode == (int)ErrorCode.ERROR_ACCESS_DENIED)
                            {
                                Window.ViewModel.ErrorMessageVM.ErrorCode = string.Format(Properties.Resources.ErrorPanel_ErrorCode, errorCode);
                                Window.ViewModel.ErrorMessageVM.ErrorMessage = string.Format(Properties.Resources.ErrorPanel_AccessDenied, RedirectHelper.FormRedirectUri("installaccessdenied"));
                            }
                            else
                            {
                                // Win32Exception looks up the system message for the code. Only
                                // when that message is empty does the generic error with the
                                // bundle log path appear.
                                var win32Exception = new Win32Exception(errorCode);
                                string message = win32Exception.Message;
                                if (string.IsNullOrEmpty(message))
                                {
                                    Window.ViewModel.ErrorMessageVM.ErrorCode = Properties.Resources.ErrorPanel_Error;
                                    Window.ViewModel.ErrorMessageVM.ErrorMessage = Properties.Resources.ErrorPanel_GeneralError;
                                    Window.ViewModel.ErrorMessageVM.LogFile = engine.ContainsVariable("WixBundleLog") ? engine.GetVariableString("WixBundleLog") : string.Empty;
                                }
                                else
                                {
                                    Window.ViewModel.ErrorMessageVM.ErrorCode = string.Format(Properties.Resources.ErrorPanel_ErrorCode, errorCode);
                                    Window.ViewModel.ErrorMessageVM.ErrorMessage = message;
                                }
                            }

                            Window.HasError = true;
                            SetVisualState(Window.MainGrid, "MainPage_ErrorVisible", true);
                        }
                    }));
                }
            }
            else
            {
                _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                {
                    Window?.Close();
                }));
            }

            base.OnApplyComplete(args);
        }
        /// <summary>
        /// Runs once per detected MSI feature. For product packages, it notes when Images is
        /// installed locally. From then on, each listed feature found Absent has its TSC_FEATURE
        /// variable set to "0"; features found Local leave their variable unchanged.
        /// </summary>
        protected override void OnDetectMsiFeature(DetectMsiFeatureEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnDetectMsiFeature {0},{1},{2} #@#", args.FeatureId, args.PackageId, args.State));
            if (Constants.SnagitInstallerPackageId.Any(x => args.PackageId.Equals(x, StringComparison.Ordinal)))
            {
                if (args.FeatureId == "Images" && args.State == FeatureState.Local)
                {
                    _detectedImagesFeatureInstalled = true;
                }

                // Uninstalled features need to be marked absent because otherwise
                // they will end up getting installed on modifies/repairs
                if (_detectedImagesFeatureInstalled)
                {
                    switch (args.FeatureId)
                    {
                        case "SnagIt_Printer":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_PRINTER", "0");
                            break;
                        case "Explorer_Menu_Extension":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_EXPLORERMENU", "0");
                            break;
                        case "Accessory_Word":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_WORDACCESSORY", "0");
                            break;
                        case "Accessory_Excel":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_EXCELACCESSORY", "0");
                            break;
                        case "Accessory_PowerPoint":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_POWERPOINTACCESSORY", "0");
                            break;
                        case "Accessory_Screeencast":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_SCREENCASTACCESSORY", "0");
                            break;
                        case "Accessory_CS":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_CAMTASIASTUDIOACCESSORY", "0");
                            break;
                        case "Accessory_CamtasiaOnline":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_CAMTASIAONLINEACCESSORY", "0");
                            break;
                        case "Accessory_Youtube":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_YOUTUBEACCESSORY", "0");
                            break;
                        case "Accessory_GoogleDrive":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_GOOGLEDRIVEACCESSORY", "0");
                            break;
                        case "Accessory_Dropbox":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_DROPBOXACCESSORY", "0");
                            break;
                        case "Accessory_OneDrive":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_ONEDRIVEACCESSORY", "0");
                            break;
                        case "Accessory_OneNote":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_ONENOTEACCESSORY", "0");
                            break;
                        case "Accessory_Slack":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_SLACKACCESSORY", "0");
                            break;
                        case "Accessory_Box":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_BOXACCESSORY", "0");
                            break;
                        case "Accessory_Evernote":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_EVERNOTEACCESSORY", "0");
                            break;
                        case "Accessory_Twitter":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_TWITTERACCESSORY", "0");
                            break;
                        case "Accessory_SharePoint":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_SHAREPOINTACCESSORY", "0");
                            break;
                        case "Accessory_MicrosoftTeams":
                            if (args.State == FeatureState.Absent)
                                SetString("TSC_FEATURE_MICROSOFTTEAMSACCESSORY", "0");
                            break;
                    }
                }
            }
            base.OnDetectMsiFeature(args);
        }
        /// <summary>
        /// Runs for each package after detection. Every call first checks the launch conditions and
        /// stops on a failure. For product packages it then chooses the start path, and for the
        /// NetFx472Redist package it may start the download progress display.
        /// </summary>
        protected override void OnDetectPackageComplete(DetectPackageCompleteEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnDetectPackageComplete: PackageId={0}, {1},{2} #@#", args.PackageId, args.State, args.Status));
            if(!VerifyLaunchConditions())
            {
                return;
            }
            if (Constants.SnagitInstallerPackageId.Any(x => args.PackageId.Equals(x, StringComparison.Ordinal)))
            {
                // UPGRADE_1 is filled by the related-bundle and related-MSI handlers. When
                // upgrading and the machine-wide Run key has no entry for the application,
                // auto-start is switched off to match.
                if (!string.IsNullOrEmpty(GetString("UPGRADE_1")))
                {
                    if (!IsKeyOnRegistry(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run\", "ObsaDexSnagit"))
                    {
                        SetString("TSC_START_AUTO", "0");
                    }
                }
                // Quiet runs exit here with code 1. UI runs show the uninstall-required error,
                // which names the detected related version.
                if (IsIncompatibleVersionInstalled())
                {
                    if (!_isQuietInstall)
                    {
                        _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                        {
                            Window.ViewModel.ErrorMessageVM.ErrorCode = Properties.Resources.ErrorPanel_Error;
                            Window.ViewModel.ErrorMessageVM.ErrorMessage = string.Format(Properties.Resources.ErrorPanel_UninstallRequired, _detectedRelatedBundle);
                            Window.HasError = true;
                            SetVisualState(Window.MainGrid, "MainPage_ErrorVisible", true);
                            Window.Show();
                        }));
                    }
                    else
                    {
                        engine.Log(LogLevel.Error, "Incompatible version detected.");
                        Exit(1);
                    }
                }
                else if (Window.IsBlocked)
                {
                    if ((PackageState.Present.Equals(args.State) || PackageState.Obsolete.Equals(args.State)))
                    {
                        SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Uninstall");
                    }
                    else
                    {
                        SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Install");
                    }

                    // Quiet runs ask the running application to close and wait synchronously. A
                    // timeout exits with 1; otherwise an Install action goes on to planning and
                    // any other action exits with 0.
                    if (_isQuietInstall)
                    {
                        if (CleanShutdown.ImmediatelyDetectSnagit())
                        {
                            engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: Snagit is running " + " #@#");
                        }
                        engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: CleanShutdown.CloseSnagit #@#");
                        CleanShutdown.CloseSnagit();
                        if (!CleanShutdown.SyncWaitForClose())
                        {
                            engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: SyncWaitForClose timed out #@#");
                            Exit(1);
                        }
                        else
                        {
                            engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: SyncWaitForClose Snagit has been closed" + " #@#");
                            if (Command.Action == LaunchAction.Install)
                            {
                                this.Install();
                            }
                            else
                            {
                                Exit(0);
                            }
                        }
                    }
                    else
                    {
                        _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                        {
                            engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: window.IsBlocked: GoToElementState: SnagitIsRunningVisible #@#");
                            SetVisualState(Window.MainGrid, "MainPage_SnagitIsRunningVisible", true);
                            Window.Show();

                            // For updater-started runs, the window closes the application itself
                            // instead of waiting for the user.
                            if (string.Equals(Constants.TSC_FEATURE_ON, GetString("TSC_INSTALLED_BY_UPDATER")))
                            {
                                engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: Updater installation detected, automatically closing Snagit #@#");
                                Window.DetectAndCloseSnagit();
                            }
                        }));
                    }
                }
                else
                {
                    engine.Log(LogLevel.Verbose, string.Format("#@# OnDetectPackageComplete: PackageState={0} #@#", args.State));
                    engine.Log(LogLevel.Verbose, string.Format("#@# OnDetectPackageComplete: PackageState={0} #@#", Command.Action));
                    // Present or Obsolete means a product is already installed. UI runs open the
                    // modify/repair/uninstall page, jumping straight to the remove page for an
                    // Uninstall action. Quiet runs plan the command-line action, and a quiet
                    // Install of an installed product exits with 0.
                    if (PackageState.Present.Equals(args.State) || PackageState.Obsolete.Equals(args.State))
                    {
                        if (!_isQuietInstall)
                        {
                            _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                            {
                                engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: GoToElementState: MainPage_ModifyRepairUninstallVisible #@#");
                                SetVisualState(Window.MainGrid, "MainPage_ModifyRepairUninstallVisible", true);
                                Window.Show();

                                if (Command.Action == LaunchAction.Uninstall)
                                {
                                    SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Uninstall");
                                    SetVisualState(Window.ModifyRepairUninstallPanel.MainGrid, "ModifyRepairUninstall_RemovePageVisible", true);
                                }
                            }));
                        }
                        else
                        {
                            if (Command.Action == LaunchAction.Uninstall)
                            {
                                SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Uninstall");
                                this.Uninstall();
                            }
                            else if (Command.Action == LaunchAction.Modify)
                            {
                                SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Modify");
                                this.Modify();
                            }
                            else if (Command.Action == LaunchAction.Repair)
                            {
                                SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Repair");
                                this.Repair();
                            }
                            else if (Command.Action == LaunchAction.Install)
                            {
                                engine.Log(LogLevel.Verbose, "#@# OnDetectPackageComplete: args.State equals Present or Obsolete and Command.Action equals Install, and this is a quiet install. This probably means the version you are trying to install is already installed. Exiting the installation now with exit code 0. #@#");
                                Exit(0);
                            }
                            else
                            {
                                Exit(0);
                            }
                        }
                    }
                    else
                    {
                        // A product not yet installed starts the install flow on the dispatcher in
                        // UI runs. Quiet Install runs fail with 1603 when the target equals the
                        // previous major's directory and plan an Install otherwise. Any other
                        // quiet action exits with 0.
                        if (!_isQuietInstall)
                        {
                            _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                            {
                                BeginInstallationFlow();
                            }));
                        }
                        else if (Command.Action == LaunchAction.Install)
                        {
                            SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Install");

                            if (ShouldShowNonDefaultLocationError())
                            {
                                engine.Log(LogLevel.Error, "The last side-by-side major's install location is the same as the current major's target install location.");
                                Exit((int)ErrorCode.ERROR_INSTALL_FAILURE);
                            }
                            else
                            {
                                this.Install();
                            }
                        }
                        else
                        {
                            Exit(0);
                        }
                    }
                }
            }

            // Uses whatever value the variable holds at this point, including one set by the
            // branches above.
            var internalState = GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE");
            if (string.Equals(internalState, "Install", StringComparison.Ordinal)
                || string.Equals(internalState, "Modify", StringComparison.Ordinal)
                || string.Equals(internalState, "Repair", StringComparison.Ordinal))
            {
                if (args.PackageId.Equals("NetFx472Redist", StringComparison.Ordinal))
                {
                    // An absent NetFx472Redist package will be downloaded, so the window is shown
                    // with download text and the fake progress timer starts. The timer is created
                    // on the dispatcher thread but ticks on the thread pool.
                    if(args.State == PackageState.Absent)
                    {
                        _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                        {
                            Window.SetInstallStatus(Properties.Resources.ProgressDialog_ActionTextBlock_DownloadingDotNet);
                            Window.Show();
                            StartFakeProgressTimer();

                        }));
                    }
                }
            }
            base.OnDetectPackageComplete(args);
        }
        /// <summary>
        /// Called on the dispatcher thread. The checks run in this order: a location error that
        /// stops the flow, a location warning that can send the user off to choose another folder,
        /// the normal install page, and, for updater runs only, the progress page with an immediate
        /// Install.
        /// </summary>
        public void BeginInstallationFlow()
        {
            engine.Log(LogLevel.Verbose, "#@# BeginInstallationFlow #@#");

            if (ShouldShowNonDefaultLocationError())
            {
                engine.Log(LogLevel.Standard, "#@# BeginInstallationFlow: Showing non-default location error #@#");
                ShowInstallScreen();
                Window.ShowNonDefaultLocationError();
                return;
            }

            if (ShouldShowNonDefaultLocationWarning())
            {
                engine.Log(LogLevel.Standard, "#@# BeginInstallationFlow: Showing non-default location warning #@#");
                ShowInstallScreen();
                Window.ShowNonDefaultLocationWarning();
                // ShowNonDefaultLocationWarning has returned by this point, so
                // ChooseLocationRequested already holds the user's choice. When it is false, the
                // flow falls through to the install page or the updater install.
                if (Window.ChooseLocationRequested)
                {
                    engine.Log(LogLevel.Verbose, "#@# BeginInstallationFlow: User chose to change location #@#");
                    return;
                }
            }

            if (!string.Equals(Constants.TSC_FEATURE_ON, GetString("TSC_INSTALLED_BY_UPDATER")))
            {
                engine.Log(LogLevel.Verbose, "#@# BeginInstallationFlow: Not an updater installation, showing install screen #@#");
                ShowInstallScreen();
                return;
            }

            engine.Log(LogLevel.Verbose, "#@# BeginInstallationFlow: Updater installation, showing progress and starting install #@#");
            ShowProgressScreen();
            Install();
        }
        private void ShowInstallScreen()
        {
            engine.Log(LogLevel.Verbose, "#@# ShowInstallScreen #@#");
            // The install panel is initialized in the selected culture before the window appears.
            SetVisualState(Window.MainGrid, "MainPage_InstallVisible", true);
            Window.Show();
        }
        private void ShowProgressScreen()
        {
            engine.Log(LogLevel.Verbose, "#@# ShowProgressScreen #@#");
            SetVisualState(Window.MainGrid, "MainPage_ProgressVisible", true);
            Window.SetupProgressPanelState();
            // The cancel and close controls are hidden, so an updater-driven install cannot be
            // interrupted from this page.
            Window.ProgressPanel.CancelSetupButton.Visibility = Visibility.Hidden;
            Window.btnClose.Visibility = Visibility.Collapsed;
            Window.Show();
        }
        /// <summary>
        /// True only when the previous side-by-side major has an install directory and the current
        /// major has none. Example: previous major found and current major not found gives true;
        /// both found, or the previous one missing, gives false.
        /// </summary>
        private bool IsUpdatingFromLastSideBySideMajor()
        {
            var lastSideBySideInstallationPath = _snagitInstallationPathLocator.GetSnagitInstallDirectory(_lastSideBySideMajor);
            var currentInstallationPath = _snagitInstallationPathLocator.GetSnagitInstallDirectory(_currentMajor);
            var result = !string.IsNullOrEmpty(lastSideBySideInstallationPath) && string.IsNullOrEmpty(currentInstallationPath);
            engine.Log(LogLevel.Verbose, $"#@# IsUpdatingFromLastSideBySideMajor: lastSideBySideInstallationPath='{lastSideBySideInstallationPath}', currentInstallationPath='{currentInstallationPath}', result={result} #@#");
            return result;
        }
        /// <summary>
        /// Returns true when the chosen INSTALLDIR equals major 25's directory, compared ignoring
        /// case and a trailing separator.
        /// </summary>
        public bool ShouldShowNonDefaultLocationError()
        {
            // Returns false without reading INSTALLDIR unless IsUpdatingFromLastSideBySideMajor
            // holds. Otherwise the locator checks the expanded install directory against the
            // previous major's location.
            engine.Log(LogLevel.Verbose, "#@# ShouldShowNonDefaultLocationError #@#");
            if (!IsUpdatingFromLastSideBySideMajor())
            {
                engine.Log(LogLevel.Verbose, $"#@# ShouldShowNonDefaultLocationError: Not updating from last side-by-side major, returning false #@#");
                return false;
            }

            var installDir = GetInstallDir();
            var lastSideBySideInstallationPath = _snagitInstallationPathLocator.GetSnagitInstallDirectory(_lastSideBySideMajor);
            var installDirIsLastSideBySideLocation = _snagitInstallationPathLocator.IsSnagitInstalledAtLocation(_lastSideBySideMajor, installDir);
            engine.Log(LogLevel.Standard, $"#@# ShouldShowNonDefaultLocationError: lastSideBySideInstallationPath='{lastSideBySideInstallationPath}', installDir='{installDir}', result={installDirIsLastSideBySideLocation} #@#");
            return installDirIsLastSideBySideLocation;
        }
        /// <summary>
        /// Warns only when all three hold: this is an update from the previous side-by-side major,
        /// that major sat outside its default location, and the chosen directory is the current
        /// major's default. Example: previous at a custom folder and chosen default gives true;
        /// previous at its default, or a non-default chosen folder, gives false.
        /// </summary>
        public bool ShouldShowNonDefaultLocationWarning()
        {
            engine.Log(LogLevel.Verbose, "#@# ShouldShowNonDefaultLocationWarning #@#");
            if (!IsUpdatingFromLastSideBySideMajor())
            {
                engine.Log(LogLevel.Verbose, $"#@# ShouldShowNonDefaultLocationWarning: Not updating from last side-by-side major, returning false #@#");
                return false;
            }

            var installDir = GetInstallDir();
            var chosenInstallDirIsDefault = _snagitInstallationPathLocator.IsDefaultInstallLocation(installDir, _currentMajor);

            var lastSideBySideInstallationPath = _snagitInstallationPathLocator.GetSnagitInstallDirectory(_lastSideBySideMajor);
            var lastSideBySideIsDefault = _snagitInstallationPathLocator.IsDefaultInstallLocation(lastSideBySideInstallationPath, _lastSideBySideMajor);

            var result = lastSideBySideIsDefault == false && chosenInstallDirIsDefault == true;
            engine.Log(LogLevel.Standard, $"#@# ShouldShowNonDefaultLocationWarning: lastSideBySideInstallationPath='{lastSideBySideInstallationPath}', installDir='{installDir}', lastSideBySideIsDefault={lastSideBySideIsDefault}, chosenInstallDirIsDefault={chosenInstallDirIsDefault}, result={result} #@#");
            return result;
        }
        /// <summary>
        /// Looks for a named value in an HKEY_LOCAL_MACHINE key. On 64-bit Windows the key is
        /// opened in the 64-bit view, so the native key is read instead of the redirected 32-bit
        /// one. A missing key or value returns false.
        /// </summary>
        private bool IsKeyOnRegistry(string keyPath, string value)
        {
            RegistryHive hive = RegistryHive.LocalMachine;
            RegistryView view = System.Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;

            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                if (baseKey != null)
                {
                    using (RegistryKey subKey = baseKey.OpenSubKey(keyPath))
                    {
                        // GetValue returns the "None" default when the value is missing, so only a
                        // stored value makes the method return true.
                        if (subKey != null && !subKey.GetValue(value, "None").Equals("None"))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Burn reports each related bundle here. The last version seen is kept for the
        /// incompatible-version check. An upgrade relation records the related product code in
        /// UPGRADE_1, together with the fixed UPGRADINGPRODUCTCODE value; OnDetectPackageComplete
        /// reads UPGRADE_1 later.
        /// </summary>
        protected override void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnDetectRelatedBundle {0},{1},{2},{3},{4} #@#", args.BundleTag, args.PerMachine,args.ProductCode,args.RelationType,args.Version));
            Version.TryParse(args.Version, out _detectedRelatedBundle);
            if (args.RelationType == RelationType.Upgrade)
            {
                SetString("UPGRADINGPRODUCTCODE", "{34E5FF14-865B-42E6-A276-FE0DC44DFCBF}");
                SetString("UPGRADE_1", args.ProductCode);
            }
            base.OnDetectRelatedBundle(args);
        }
        protected override void OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnDetectRelatedMsiPackage {0},{1},{2},{3},{4} #@#", args.Operation, args.PackageId, args.PerMachine, args.ProductCode, args.Version));
            // Sets the same variables as for a related bundle, when the related MSI package's
            // operation is a major upgrade.
            if (args.Operation == RelatedOperation.MajorUpgrade)
            {
                SetString("UPGRADINGPRODUCTCODE", "{34E5FF14-865B-42E6-A276-FE0DC44DFCBF}");
                SetString("UPGRADE_1", args.ProductCode);
            }
            base.OnDetectRelatedMsiPackage(args);
        }
        /// <summary>
        /// Logs every error field, then takes one of two outcomes. A declined elevation (1602 in
        /// the low bits with ErrorType.Elevate) is treated as a cancel: the state becomes Cancel
        /// and the finished page is shown. Any other error shows the retriever's message with the
        /// full code on the error page.
        /// </summary>
        protected override void OnError(ErrorEventArgs args)
        {
            engine.Log(LogLevel.Error, string.Format("#@# OnError {0},{1},{2},{3},{4},{5},{6} #@#", args.Data, args.ErrorCode, args.ErrorMessage, args.ErrorType, args.PackageId, args.Result, args.UIHint));

            if (HRESULT_CODE(args.ErrorCode) == (int)ErrorCode.ERROR_INSTALL_USEREXIT && args.ErrorType == ErrorType.Elevate)
            {
                // Set on the engine thread before posting, so later handlers that check HasError
                // skip their own panels even before this update runs.
                Window.HasError = true;
                this._bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                {
                    SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Cancel");
                    Window.SetupFinishedPanelState();
                    SetVisualState(Window.MainGrid, "MainPage_FinishedVisible", true);
                }));
            }
            else
            {
                var errorMessageRetriever = new ErrorMessageRetriever();
                var message = errorMessageRetriever.GetErrorMessageForErrorCode(args.ErrorCode, args.Data, this);
                this._bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                {
                    Window.ViewModel.ErrorMessageVM.ErrorCode = string.Format(Properties.Resources.ErrorPanel_ErrorCode, args.ErrorCode);
                    Window.ViewModel.ErrorMessageVM.ErrorMessage = message;
                    Window.HasError = true;
                    SetVisualState(Window.MainGrid, "MainPage_ErrorVisible", true);
                }));
            }
            base.OnError(args);
        }
        /// <summary>
        /// Forwards overall progress to the window when it changes and no error is shown. It then
        /// records the value and passes any pending cancel to the engine.
        /// </summary>
        protected override void OnExecuteProgress(ExecuteProgressEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnExecuteProgress {0},{1},{2} #@#", args.OverallPercentage, args.PackageId, args.ProgressPercentage));
            if (!Window.HasError)
            {
                // Only update the progress bar if the value is greater than the current value. This
                // is because we keep track of a fake progress amount for payloads that do not report progress.
                if (args.OverallPercentage != _currentProgress)
                {
                    this._bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                    {
                        SetVisualState(Window.MainGrid, "MainPage_ProgressVisible", true);
                        Window.IsWorking = true;
                        Window.SetupProgressPanelState();
                        Window.SetProgressLevel(args.OverallPercentage);
                    }));
                }
            }

            // Recorded even while an error is shown. This also overwrites the fake-progress value,
            // so the timer stops once real progress reaches its cap.
            _currentProgress = args.OverallPercentage;
            args.Cancel = Window.IsCancelling;
            base.OnExecuteProgress(args);
        }
        protected override void OnPlanComplete(PlanCompleteEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnPlanComplete {0} #@#", args.Status));
            // A successful plan goes straight to Apply with the stored window handle. A failed
            // plan ends the run with exit code 0.
            if (args.Status >= 0)
            {
                Window.IsWorking = true;
                engine.Apply(InstallerWindowHandle);
            }
            else
            {
                Exit(0);
            }
            base.OnPlanComplete(args);
        }
        protected override void OnPlanPackageBegin(PlanPackageBeginEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnPlanPackageBegin {0},{1} #@#", args.PackageId, args.State));
            // A repair request for NetFx472Redist is changed to None, so no repair of that package
            // is ever planned.
            if (args.State == RequestState.Repair && args.PackageId.Equals("NetFx472Redist", StringComparison.Ordinal))
            {
                args.State = RequestState.None;
            }
            base.OnPlanPackageBegin(args);
        }
        /// <summary>
        /// Changes only product packages under Install or Modify. Every feature is first set Local,
        /// then each listed feature whose TSC_FEATURE variable equals the off constant is set
        /// Absent. Features not listed stay Local; Repair and Uninstall keep the engine's own plan.
        /// </summary>
        protected override void OnPlanMsiFeature(PlanMsiFeatureEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnPlanMsiFeature {0},{1},{2} #@#", args.FeatureId, args.PackageId, args.State));
            if (Constants.SnagitInstallerPackageId.Any(x => args.PackageId.Equals(x, StringComparison.Ordinal)))
            {
                if (string.Equals(GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE"), "Install")
                 || string.Equals(GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE"), "Modify"))
                {
                    args.State = FeatureState.Local;
                    switch (args.FeatureId)
                    {
                        case "SnagIt_Printer":
                            if (string.Equals(GetString("TSC_FEATURE_PRINTER"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Explorer_Menu_Extension":
                            // On Install, the shell extension choice is recomputed and written
                            // back to TSC_FEATURE_EXPLORERMENU. On Modify, the current variable
                            // decides, as set by detection or by the modify page.
                            if (string.Equals(GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE"), "Install"))
                            {
                                SetString("TSC_FEATURE_EXPLORERMENU", ShouldExplorerShellExtensionBeInstalled() ? Constants.TSC_FEATURE_ON : Constants.TSC_FEATURE_OFF);
                                var shouldInstallShellExtension = GetString("TSC_FEATURE_EXPLORERMENU");
                                engine.Log(LogLevel.Standard, @"#@#SnagitBootstrapperApplication: OnPlanMsiFeature() the windows shell extension value is now: '" + shouldInstallShellExtension + "'");
                            }
                            if (string.Equals(GetString("TSC_FEATURE_EXPLORERMENU"), Constants.TSC_FEATURE_OFF))
                            {
                                args.State = FeatureState.Absent;
                                engine.Log(LogLevel.Standard, @"#@#SnagitBootstrapperApplication: OnPlanMsiFeature() setting feature windows shell extension to Absent!#@#");
                            }
                            break;
                        case "Accessory_Word":
                            if (string.Equals(GetString("TSC_FEATURE_WORDACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Excel":
                            if (string.Equals(GetString("TSC_FEATURE_EXCELACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_PowerPoint":
                            if (string.Equals(GetString("TSC_FEATURE_POWERPOINTACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Screeencast":
                            if (string.Equals(GetString("TSC_FEATURE_SCREENCASTACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_CS":
                            if (string.Equals(GetString("TSC_FEATURE_CAMTASIASTUDIOACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_CamtasiaOnline":
                            if (string.Equals(GetString("TSC_FEATURE_CAMTASIAONLINEACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Youtube":
                            if (string.Equals(GetString("TSC_FEATURE_YOUTUBEACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_GoogleDrive":
                            if (string.Equals(GetString("TSC_FEATURE_GOOGLEDRIVEACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_OneDrive":
                            if (string.Equals(GetString("TSC_FEATURE_ONEDRIVEACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Dropbox":
                            if (string.Equals(GetString("TSC_FEATURE_DROPBOXACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_OneNote":
                            if (string.Equals(GetString("TSC_FEATURE_ONENOTEACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Slack":
                            if (string.Equals(GetString("TSC_FEATURE_SLACKACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Box":
                            if (string.Equals(GetString("TSC_FEATURE_BOXACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Evernote":
                            if (string.Equals(GetString("TSC_FEATURE_EVERNOTEACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_Twitter":
                            if (string.Equals(GetString("TSC_FEATURE_TWITTERACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_SharePoint":
                            if (string.Equals(GetString("TSC_FEATURE_SHAREPOINTACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                        case "Accessory_MicrosoftTeams":
                            if (string.Equals(GetString("TSC_FEATURE_MICROSOFTTEAMSACCESSORY"), Constants.TSC_FEATURE_OFF))
                                args.State = FeatureState.Absent;
                            break;
                    }
                }
            }
            base.OnPlanMsiFeature(args);
        }
        protected override void OnProgress(ProgressEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnProgress {0},{1},{2} #@#", args.OverallPercentage, args.OverallPercentage, args.ProgressPercentage));
            // Cancel is polled on every progress callback, so a cancel request reaches the engine
            // at its next progress report.
            args.Cancel = Window.IsCancelling;
            base.OnProgress(args);
        }
        protected override void OnCacheAcquireResolving(CacheAcquireResolvingEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnCacheAcquireResolving {0},{1},{2},{3} #@#", args.DownloadUrl,args.FoundLocal, args.PackageOrContainerId,args.PayloadId) );

            // When the attached container is not found locally, the engine is pointed at
            // WixBundleOriginalSource and told to retry. The flag limits this to the first such
            // miss.
            if (!_haveResetContainerLocation && string.Compare(args.PackageOrContainerId, "WixAttachedContainer", StringComparison.Ordinal) == 0 && !args.FoundLocal && engine.ContainsVariable("WixBundleOriginalSource"))
            {
                engine.SetLocalSource(args.PackageOrContainerId, args.PayloadId, this.engine.GetVariableString("WixBundleOriginalSource"));
                _haveResetContainerLocation = true;

                args.Action = CacheResolveOperation.Retry;
            }

            // Needed so I can test with something that is not hosted online
            if (string.IsNullOrEmpty(args.PayloadId) == false && args.PayloadId.Equals("NetFx472Redist", StringComparison.Ordinal))
            {
                args.Action = CacheResolveOperation.Download;
            }

            args.Cancel = Window.IsCancelling;
            base.OnCacheAcquireResolving(args);
        }
        protected override void OnCacheAcquireComplete(CacheAcquireCompleteEventArgs args)
        {
            engine.Log(LogLevel.Verbose, string.Format("#@# OnCacheAcquireComplete {0},{1},{2} #@#", args.PackageOrContainerId,args.PayloadId,args.Status));
            // Non-zero statuses other than a user exit are failures, but only a NetFx472Redist
            // failure gets a message here, using the package's display name.
            if (args.Status != 0 && HRESULT_CODE(args.Status) != (int)ErrorCode.ERROR_INSTALL_USEREXIT)
            {
                if (args.PackageOrContainerId.Equals("NetFx472Redist", StringComparison.Ordinal))
                {
                    _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                    {
                        if (!Window.HasError)
                        {
                            int errorCode = HRESULT_CODE(args.Status);
                            Window.ViewModel.ErrorMessageVM.ErrorCode = string.Format(Properties.Resources.ErrorPanel_ErrorCode, errorCode);
                            Window.ViewModel.ErrorMessageVM.ErrorMessage = string.Format(Properties.Resources.ErrorMessageDialog_DotNetDownloadFailed, GetDotNetDisplayName());
                            Window.HasError = true;
                            SetVisualState(Window.MainGrid, "MainPage_ErrorVisible", true);
                        }
                    }));
                }
            }
            // None is set for every outcome, so this handler never asks the engine to retry an
            // acquire.
            args.Action = BOOTSTRAPPER_CACHEACQUIRECOMPLETE_ACTION.None;
        }
        protected override void OnCachePackageComplete(CachePackageCompleteEventArgs args)
        {
            var originalSource = engine.ContainsVariable("WixBundleOriginalSource") ? engine.GetVariableString("WixBundleOriginalSource") : string.Empty;
            // A file-not-found result while the original bundle file is also gone means the bundle
            // can no longer be read from its original location. The error panel names that path.
            if (HRESULT_CODE(args.Status) == (int)ErrorCode.ERROR_FILE_NOT_FOUND && !string.IsNullOrEmpty(originalSource))
            {
                if (!System.IO.File.Exists(originalSource))
                {
                    _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                    {
                        if (!Window.HasError)
                        {
                            Window.ViewModel.ErrorMessageVM.ErrorCode = Properties.Resources.ErrorPanel_Error;
                            Window.ViewModel.ErrorMessageVM.ErrorMessage = string.Format(Properties.Resources.ErrorPanel_OriginalSourceMissing, originalSource);
                            Window.HasError = true;
                            SetVisualState(Window.MainGrid, "MainPage_ErrorVisible", true);
                        }
                    }));
                }
            }

            // None is set for every outcome, so a failed package is never retried from here.
            args.Action = BOOTSTRAPPER_CACHEPACKAGECOMPLETE_ACTION.None;
        }
        protected override void OnShutdown(ShutdownEventArgs args)
        {
            // The engine default is kept unless the user agreed to restart, after the .NET install or
            // after an apply that asked for a restart.
            args.Action = RestartOnClose ? BOOTSTRAPPER_SHUTDOWN_ACTION.Restart : args.Action;
            base.OnShutdown(args);
        }

        /// <summary>
        /// Reads the display name from the data loaded in Run, so it can be used only after Run.
        /// </summary>
        public string GetDotNetDisplayName()
        {
            return _bootstrapperApplicationData.GetDotNetPackageDisplayName();
        }

        // We run the launch conditions on the client side instead of letting WiX
        // do it for us, because all native code gets mangled since this WixToolset.BootstrapperApplicationApi targets .NET 4.
        private bool VerifyLaunchConditions()
        {
            // Conditions are checked in order, and the first false one stops the loop. UI runs
            // show its formatted message on the error page; quiet runs log the condition and
            // message and exit with code 1. Either way false is returned, and the caller stops
            // handling that package.
            foreach (var launchCondition in _bootstrapperApplicationData.LaunchConditions)
            {
                if (!engine.EvaluateCondition(launchCondition.Condition))
                {
                    if (!_isQuietInstall)
                    {
                        var errorMessageRetriever = new SnagitBA.Helpers.ErrorMessageRetriever();
                        var launchConditionMessage = errorMessageRetriever.GetConditionMessage(launchCondition.Message);
                        _bootstrapperApplicationDispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                        {
                            Window.HasError = true;
                            Window.ViewModel.ErrorMessageVM.ErrorMessage = engine.FormatString(launchConditionMessage);
                            SetVisualState(Window.MainGrid, "MainPage_ErrorVisible", true);
                        }));
                    }
                    else
                    {
                        engine.Log(LogLevel.Verbose, "#@# Launch Condition not met, Condition: '" + launchCondition.Condition + "', Message: '" + engine.FormatString(launchCondition.Message) + "' #@#");
                        Exit(1);
                    }

                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Runs per-page initialization, then moves the window to the named visual state. The
        /// install, progress, modify/repair/uninstall and application-running pages reapply the
        /// culture first so their text loads in the selected language; the finished and error pages
        /// do not. It touches WPF elements, so it must run on the dispatcher thread.
        /// </summary>
        public void SetVisualState(FrameworkElement stateGroupsRoot, string stateName, bool useTransitions)
        {
            switch (stateName)
            {
                case "MainPage_InstallVisible":
                    SetApplicationCulture();
                    Window.InstallPanel.Init(this);
                    break;
                case "MainPage_ProgressVisible":
                    SetApplicationCulture();
                    // The progress panel's cancel button opens the cancel confirmation window.
                    Window.ProgressPanel.Init(new RoutedEventHandler((object _sender, RoutedEventArgs _e) =>
                    {
                        Window.ShowCancelWindow();
                    }));
                    break;
                case "MainPage_ModifyRepairUninstallVisible":
                    SetApplicationCulture();
                    Window.ModifyRepairUninstallPanel.Init(this);
                    break;
                case "MainPage_FinishedVisible":
                    Window.FinishedPanel.Init(this);
                    break;
                case "MainPage_ErrorVisible":
                    // The error page only becomes visible here; callers fill
                    // Window.ViewModel.ErrorMessageVM before calling.
                    Window.ErrorPanel.Visibility = Visibility.Visible;
                    break;
                case "MainPage_SnagitIsRunningVisible":
                    SetApplicationCulture();
                    Window.SnagitIsRunningPanel.Visibility = Visibility.Visible;
                    break;
            }

            VisualStateManager.GoToElementState(stateGroupsRoot, stateName, useTransitions);
        }
        private void OnWindowClosed(object sender, EventArgs e)
        {
            this.Exit((int)ErrorCode.ERROR_SUCCESS);
        }
    }
}
