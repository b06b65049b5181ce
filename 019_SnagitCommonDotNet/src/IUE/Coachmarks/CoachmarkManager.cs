/*
 * Runs a guided onboarding tour of step popups that spans a capture side and an editor side, which
 * coordinate through a messenger. Popups register per walkthrough mode and share one view model
 * for step, totals and button text, while a spotlight view model highlights each target and
 * reports clicks, keys and focus changes. StartWorkflow may launch the other process before
 * FinishStartWorkflow opens the first popup. NextStep advances locally or hands off with a
 * continue message, which the receiver resumes in ContinueWorkflow. ExitWorkflow and
 * ShowFinalCoachmark end the tour on a shared ending popup, and _advancingStep blocks re-entrant
 * advancing or exiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SnagitCommonDotNet.IUE.Interfaces;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNetRes;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IUE.Coachmarks
{
    public class CoachmarkManager : ICoachmarkManager, ICoachmarkManagerInterop
    {
        #region Member Variables
        /// <summary>
        /// Popup of the step now shown, or null when this side holds no step; ContinueWorkflow uses
        /// null to tell a side joining the tour apart from one advancing within its own steps.
        /// </summary>
        private CoachmarkPopup _currentCoachMark;
        private readonly CoachmarkVm _coachmarkVm;
        private readonly CoachmarkMessenger _coachmarkMessenger;
        /// <summary>
        /// Position in the sorted list of the current mode, not the step number; a side's list can
        /// skip step numbers that live in the other process, so position 1 may hold step 3.
        /// </summary>
        private int _currentCoachmarkIndex;
        private readonly SnagitProcess _snagitProcess;
        /// <summary>
        /// Popup registered with the ending step index; it is kept out of the per-mode lists and
        /// reused by every mode as the closing tip.
        /// </summary>
        private CoachmarkPopup _endingCoachmark;
        /// <summary>
        /// Set when the spotlight loses activation during a step or when the other process reports
        /// a focus loss; it switches the ending popup to regain-focus text and is cleared only by
        /// ResetManager.
        /// </summary>
        private bool HasLostFocusDuringTour;
        /// <summary>
        /// Re-entrancy guard shared by NextStep, ContinueWorkflow and ExitWorkflow and checked by
        /// the key and click handlers, so a double click or a key pressed during a transition
        /// cannot skip a step or exit halfway.
        /// </summary>
        private bool _advancingStep;
        private ICoachmarkAnalytics _coachmarkAnalytics;

        /// <summary>
        /// Registered popups per walkthrough mode; each list holds at most one popup per step index
        /// and is sorted by step index before positions are used.
        /// </summary>
        private readonly Dictionary<OnboardingEnum, List<CoachmarkPopup>> _coachmarkDictionary = new Dictionary<OnboardingEnum, List<CoachmarkPopup>>();
        /// <summary>
        /// Last step number per mode. NextStep compares StepIndex + 1 with it, so for VisualDocs
        /// (6) leaving step 5 counts as completion and shows the ending popup in place of step 6.
        /// </summary>
        private readonly Dictionary<OnboardingEnum, int> _walkthroughModeInfo = new Dictionary<OnboardingEnum, int>()
        {
            { OnboardingEnum.VisualDocs, 6 },
            { OnboardingEnum.EnhancedScreenshots, 6 },
            { OnboardingEnum.QuickVideo, 5 },
            { OnboardingEnum.None, 1 }
        };

        private ISpotlightVm _spotlightVm;
        private readonly IParentWindowWrapper _parentWindowWrapper;
        private readonly IRegistryConfig _registryConfig;
        private readonly ITourPreparer _tourPreparer;

        private OnboardingEnum _walkthroughMode = OnboardingEnum.None;
        /// <summary>
        /// Default origin, restored by ResetManager; NextStep may rewrite it on the editor before
        /// reporting completion.
        /// </summary>
        private WorkflowStartedFrom _workflowStartedFrom = WorkflowStartedFrom.StartedFromOtherProcess;
        #endregion

        /// <summary>
        /// Kept in the registry rather than a field so both processes see the same value; it reads
        /// false, and writes are dropped, when no registry config was given.
        /// </summary>
        public bool IsWorkflowActive
        {
            get => _registryConfig != null && _registryConfig.GetValue(BoolItem.OnboardingCoachmarkWFActive);
            set => _registryConfig?.SetValue(BoolItem.OnboardingCoachmarkWFActive, value);
        }

        public event RoutedEventHandler TourStarted;
        /// <summary>
        /// Registered with bubble routing under the ICoachmarkManager owner; the TourStarted event
        /// above is a plain event that PrepareForStart raises directly.
        /// </summary>
        public static readonly RoutedEvent TourStartedEvent =
            EventManager.RegisterRoutedEvent("TourStarted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ICoachmarkManager));
        /// <summary>
        /// Binds the shared view model commands, maps the host application type to a side and
        /// subscribes to the messenger and spotlight events. The messenger's events are reached
        /// through the concrete CoachmarkMessenger type.
        /// </summary>
        public CoachmarkManager(IDotNetAppUtils utils, ICoachmarkMessengerInterop messenger, ICoachmarkAnalytics coachmarkAnalytics, ISpotlightVm spotlightVm,
            IParentWindowWrapper parentWindowWrapper, IRegistryConfig registryConfig, ITourPreparer tourPreparer)
        {
            _coachmarkVm = new CoachmarkVm
            {
                NextStepCommand = new WPFCommonViewModel.Command.RelayCommand(NextStep),
                ExitWorkflowCommand = new WPFCommonViewModel.Command.RelayCommand(ExitWorkflowCommandHandler)
            };

            // Common and Capture both map to the capture side; any other value, including the null
            // produced when utils is null, throws.
            _snagitProcess = utils?.ApplicationType() switch
            {
                ApplicationType.Common => SnagitProcess.Capture,
                ApplicationType.Capture => SnagitProcess.Capture,
                ApplicationType.Editor => SnagitProcess.Editor,
                _ => throw new ArgumentOutOfRangeException()
            };

            _coachmarkAnalytics = coachmarkAnalytics;
            _coachmarkMessenger = messenger as CoachmarkMessenger;
            _coachmarkMessenger.Continue += CmInteropMessengerOnContinue;
            _coachmarkMessenger.CancelWorkflow += CmInteropMessengerOnExitWorkflow;
            _coachmarkMessenger.WorkflowActive += CmInteropMessengerOnWorkflowActive;

            _spotlightVm = spotlightVm;
            _spotlightVm.SpotlightClicked += OnSpotlightClicked;
            _spotlightVm.SpotlightParentChanged += OnSpotlightParentChanged;
            _spotlightVm.SpotlightEscapeKey += OnSpotlightEscapeKey;
            _spotlightVm.SpotlightEnterKey += OnSpotlightEnterKey;
            _parentWindowWrapper = parentWindowWrapper;
            _registryConfig = registryConfig;
            _tourPreparer = tourPreparer;
            // Clearing the shared flag at construction means a tour only counts as active after
            // this instance starts or joins one.
            IsWorkflowActive = false;
            // The editor shows the pending closing tip that the capture side asked for, for
            // example after a tour started with None, once its window is used (OnParentWindowFocused).
            if (_snagitProcess == SnagitProcess.Editor && _registryConfig.GetValue(BoolItem.DiscoverMoreCoachmarkNeeded))
            {
                _parentWindowWrapper.MouseLeftButtonDown += OnParentWindowFocused;
                _parentWindowWrapper.WindowPositionChanged += OnParentWindowFocused;
                // _walkthroughMode is still None here, so on the editor this only closes the
                // spotlight, clears the flag, sets the Ok button and reports the tour inactive;
                // the tip itself waits for OnParentWindowFocused.
                ExitWorkflow(true);
            }
        }

        /// <summary>
        /// Enter acts like the popup's next button, but only while a step popup is open and no
        /// transition is running.
        /// </summary>
        private void OnSpotlightEnterKey(object sender, RoutedEventArgs e)
        {
            if (_advancingStep || !(_currentCoachMark?.IsOpen ?? false))
            {
                return;
            }

            NextStep();
        }

        /// <summary>
        /// Escape ends the tour from this side, with the same guard as Enter.
        /// </summary>
        private void OnSpotlightEscapeKey(object sender, RoutedEventArgs e)
        {
            if (_advancingStep || !(_currentCoachMark?.IsOpen ?? false))
            {
                return;
            }

            ExitWorkflow();
        }

        /// <summary>
        /// Losing spotlight activation during an open step abandons the tour: the other side is
        /// told it is inactive, the exit is tracked as a focus loss, and the regain-focus popup
        /// waits for a click on, or a move of, this window.
        /// </summary>
        private void OnSpotlightDeactivated(object sender, EventArgs e)
        {
            if(_currentCoachMark != null && _currentCoachMark.IsOpen)
            {
                _coachmarkMessenger?.SendWorkflowActive(false, null);
                // Setting this before ExitWorkflow makes the editor branch there close the popup
                // instead of showing the ending tip, and makes the end message carry the focus
                // loss.
                HasLostFocusDuringTour = true;
                ExitWorkflow();
                // Runs after ExitWorkflow; if that reset the manager, the current popup is null
                // and the step falls back to the view model's CurrentStep.
                _coachmarkAnalytics?.TrackCustomEventExitedTour(_walkthroughMode, _currentCoachMark?.StepIndex ?? _coachmarkVm.CurrentStep, false,
                    _snagitProcess, true, _coachmarkVm.WorkflowStartedFromEditor, false);
                _parentWindowWrapper.MouseLeftButtonDown += OnParentWindowFocused;
                _parentWindowWrapper.WindowPositionChanged += OnParentWindowFocused;
            }
        }

        /// <summary>
        /// Fires on each click or move of the parent window until it gets through. It does nothing
        /// on the capture side, while the window is minimized or hidden, or before the editor has
        /// ever been shown. Once it passes, it unsubscribes itself, so the ending popup opens once.
        /// </summary>
        private void OnParentWindowFocused(object sender, EventArgs e)
        {
            var hasEditorEverShown = _registryConfig.GetValue(BoolItem.HasEditorEverShown);
            if ((_parentWindowWrapper.IsMinimized || !_parentWindowWrapper.IsVisible) || _snagitProcess == SnagitProcess.Capture || !hasEditorEverShown)
            {
                return;
            }
            _parentWindowWrapper.MouseLeftButtonDown -= OnParentWindowFocused;
            _parentWindowWrapper.WindowPositionChanged -= OnParentWindowFocused;
            ShowFinalCoachmark();
        }

        /// <summary>
        /// One-shot handler for a mode whose first step is not on the capture side: after the
        /// capture window first renders, it is minimized, the editor is brought forward and told to
        /// continue, and the handler unsubscribes.
        /// </summary>
        private void OnCaptureWindowRenderedOnStart(object sender, EventArgs e)
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
            _coachmarkMessenger?.ForegroundEditor();
            _coachmarkMessenger?.SendContinueWorkflow(this._walkthroughMode, null);
            Application.Current.MainWindow.ContentRendered -= OnCaptureWindowRenderedOnStart;
        }

        /// <summary>
        /// Receives a handoff from the other process, taking the mode from the message. A null
        /// current popup means this side has no tour state yet, so it prepares counts, sorting and
        /// the tour before ContinueWorkflow opens the next step.
        /// </summary>
        private void CmInteropMessengerOnContinue(object sender, EventArgs e)
        {
            var eventArgs = (CoachmarkEventArgs)e;
            _walkthroughMode = eventArgs.WalkthroughModeEnum;

            if (_snagitProcess == SnagitProcess.Capture)
            {
                ForegroundCapture();
            }

            _spotlightVm.ShowSpotlight(true);

            if (_currentCoachMark == null)
            {
                if (_snagitProcess == SnagitProcess.Capture)
                {
                    // A handoff into the capture side means the tour began in the editor; this
                    // flag stops PrepareForStart from reducing the total and ContinueWorkflow from
                    // skipping the first list entry.
                    _coachmarkVm.WorkflowStartedFromEditor = true;
                }
                ResetManager();
                PrepareForStart();
            }

            ContinueWorkflow();
        }

        /// <summary>
        /// Restores and activates the capture main window. The Topmost on/off pair and the
        /// minimize/restore pair leave it in Normal state and not topmost; they are kept for their
        /// effect on bringing the window forward.
        /// </summary>
        private void ForegroundCapture()
        {
            if (Application.Current?.MainWindow?.WindowState == WindowState.Minimized)
            {
                Application.Current.MainWindow.WindowState = WindowState.Normal;
            }

            if (!Application.Current.MainWindow.IsActive)
            {
                Application.Current?.MainWindow?.Show();
                Application.Current?.MainWindow?.Activate();
                Application.Current.MainWindow.ShowInTaskbar = true;
            }

            Application.Current?.MainWindow?.Focus();
            Application.Current.MainWindow.Topmost = true;
            Application.Current.MainWindow.Topmost = false;
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
            Application.Current.MainWindow.WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Handles the other process ending the tour: it adopts that side's focus-loss flag and
        /// tracks the exit. On the editor, a focus loss shows the regain-focus popup now if the
        /// application is active, or else on the next click or move, and returns without calling
        /// ExitWorkflow.
        /// </summary>
        private void CmInteropMessengerOnExitWorkflow(object sender, EventArgs e)
        {
            var eventArgs = (CoachmarkEventArgs)e;
            HasLostFocusDuringTour = eventArgs.HasLostFocusDuringTour;
            _coachmarkAnalytics?.TrackCustomEventExitedTour(_walkthroughMode, _currentCoachMark?.StepIndex ?? _coachmarkVm.CurrentStep, false,
                _snagitProcess, HasLostFocusDuringTour, _coachmarkVm.WorkflowStartedFromEditor, true);

            if (_snagitProcess == SnagitProcess.Editor)
            {
                if (HasLostFocusDuringTour)
                {
                    _spotlightVm?.CloseSpotlight();
                    if (_parentWindowWrapper.IsApplicationActive())
                    {
                        ShowFinalCoachmark();
                        return;
                    }
                    
                    _parentWindowWrapper.MouseLeftButtonDown += OnParentWindowFocused;
                    _parentWindowWrapper.WindowPositionChanged += OnParentWindowFocused;
                    return;
                }
                else if (_walkthroughMode == OnboardingEnum.None)
                {
                    // In None mode, ExitWorkflow(true) below does not open the ending popup, so it
                    // is left to the next click or move of the window.
                    _parentWindowWrapper.MouseLeftButtonDown += OnParentWindowFocused;
                    _parentWindowWrapper.WindowPositionChanged += OnParentWindowFocused;
                }
            }

            ExitWorkflow(true);
        }

        /// <summary>
        /// Mirrors the tour state sent by the other process. When active, this side shows its
        /// spotlight and watches activation; when inactive, it closes the spotlight.
        /// </summary>
        private void CmInteropMessengerOnWorkflowActive(object sender, EventArgs e)
        {
            var eventArgs = (CoachmarkEventArgs)e;
            if (eventArgs.IsWorkflowActive)
            {
                _spotlightVm?.ShowSpotlight(false);
                // Removing before adding keeps exactly one subscription however often the message
                // arrives; the same pair recurs below.
                _spotlightVm.SpotlightActivated -= OnSpotlightActivated;
                _spotlightVm.SpotlightActivated += OnSpotlightActivated;
            }
            else
            {
                _spotlightVm?.CloseSpotlight();
            }
        }

        private void OnSpotlightClicked(object sender, RoutedEventArgs e)
        {
            // Like the keys, a click only advances an open step popup.
            if (_advancingStep || !(_currentCoachMark?.IsOpen ?? false))
            {
                return;
            }

            NextStep();
        }

        /// <summary>
        /// Recomputes the spotlight for the current step when its parent changes; without a current
        /// popup there is nothing to highlight.
        /// </summary>
        private void OnSpotlightParentChanged(object sender, RoutedEventArgs e)
        {
            if (_currentCoachMark == null)
            {
                return;
            }

            _spotlightVm.SpotlightForPathStep(_walkthroughMode, _currentCoachMark.StepIndex);
        }

        /// <summary>
        /// Popups register themselves here and all bind to the shared view model. The ending popup
        /// is stored apart. Others are stored by mode, and a second registration with the same mode
        /// and step index replaces the first in place: registering VisualDocs step 3 twice leaves
        /// one step-3 entry. Lists are not ordered here; SortCMDictionary orders them before use.
        /// </summary>
        public void RegisterCoachMark(CoachmarkPopup coachmark)
        {
            coachmark.DataContext = _coachmarkVm;
            if(coachmark.StepIndex == CoachmarkVm.EndingCoachmarkIdx)
            {
                _endingCoachmark = coachmark;
                return;
            }

            // -1 also covers a mode seen for the first time, which then falls through to Add.
            var index = -1;
            if (!_coachmarkDictionary.ContainsKey(coachmark.WalkthroughModeEnum))
            {
                _coachmarkDictionary.Add(coachmark.WalkthroughModeEnum, new List<CoachmarkPopup>());
            }
            else
            {
                index = _coachmarkDictionary[coachmark.WalkthroughModeEnum].FindIndex(cm => cm.StepIndex == coachmark.StepIndex);
            }

            if (index >= 0)
            {
                _coachmarkDictionary[coachmark.WalkthroughModeEnum][index] = coachmark;
            }
            else
            {
                _coachmarkDictionary[coachmark.WalkthroughModeEnum].Add(coachmark);
            }
        }

        /// <summary>
        /// Sets the progress total from the mode table and resets last-step state. When the tour
        /// did not start in the editor and the mode starts on the capture side, one step is
        /// removed, so VisualDocs from capture shows 5 rather than 6. It then sorts the mode's
        /// list, runs the tour preparer and raises TourStarted. The mode needs registered popups,
        /// because SortCMDictionary indexes the dictionary directly.
        /// </summary>
        private void PrepareForStart()
        {
            _coachmarkVm.TotalSteps = _walkthroughModeInfo[_walkthroughMode];
            if (!_coachmarkVm.WorkflowStartedFromEditor && WalkthroughCanStartInCapture())
            {
                _coachmarkVm.TotalSteps--;
            }
            _coachmarkVm.ShowProgress = true;
            _coachmarkVm.IsLastStep = false;
            _coachmarkVm.FinalButtonText = Resources.Done;
            SortCMDictionary();
            _tourPreparer.PrepareTour();
            TourStarted?.Invoke(this, new RoutedEventArgs());
        }

        /// <summary>
        /// Tells StartWorkflow whether the tour needs the other process: always from the capture
        /// side, and from the editor only for EnhancedScreenshots and QuickVideo.
        /// </summary>
        private bool CheckForCoachmarksInOtherProcess()
        {
            if (_snagitProcess == SnagitProcess.Capture)
            {
                return true;
            }

            return _walkthroughMode switch
            {
                OnboardingEnum.VisualDocs => false,
                OnboardingEnum.EnhancedScreenshots => true,
                OnboardingEnum.QuickVideo => true,
                _ => false
            };
        }

        /// <summary>
        /// Entry point for starting a tour from this process. For None it only records that the
        /// closing tip is needed and ends at once. Otherwise it marks the tour active, resets step
        /// state and raises the spotlight. If the other process is needed but not running, it is
        /// launched behind a modal waiting window whose callback closes that window and finishes
        /// the start.
        /// </summary>
        public void StartWorkflow(OnboardingEnum walkthroughModeEnum, WorkflowStartedFrom startedFromEnum)
        {
            _coachmarkAnalytics?.TrackWorkflowStarted(walkthroughModeEnum, startedFromEnum, _snagitProcess);

            _walkthroughMode = walkthroughModeEnum;
            // On capture, a mode that cannot start there, such as QuickVideo, is passed to the
            // editor once the capture window renders.
            if (_snagitProcess == SnagitProcess.Capture && !WalkthroughCanStartInCapture()
                && _walkthroughMode != OnboardingEnum.None)
            {
                Application.Current.MainWindow.ContentRendered += OnCaptureWindowRenderedOnStart;
            }

            if (walkthroughModeEnum == OnboardingEnum.None)
            {
                // The editor reads this flag at construction to arm the closing tip for its
                // window.
                _registryConfig?.SetValue(BoolItem.DiscoverMoreCoachmarkNeeded, true);
                if (_snagitProcess == SnagitProcess.Capture)
                {
                    _coachmarkMessenger?.SendEndWorkflow(false, ResetManager);
                }
                else
                {
                    ExitWorkflow();
                }
                return;
            }

            IsWorkflowActive = true;

            _workflowStartedFrom = startedFromEnum;
            ResetManager();
            _spotlightVm?.ShowSpotlight(false);
            _spotlightVm?.MakeSpotlightTopmost();
            if (CheckForCoachmarksInOtherProcess() && _coachmarkMessenger != null && !_coachmarkMessenger.CheckIsOtherProcessRunning(_snagitProcess))
            {
                var msgBox = new PreparingForTourWindow();
                _coachmarkMessenger.StartOtherAppIfNotRunning(() =>
                {
                    msgBox.Close();
                    FinishStartWorkflow();
                });
                if (_spotlightVm != null)
                {
                    // The modal wait lasts until the launch callback closes the window.
                    msgBox.ShowDialog(_spotlightVm.ParentWindowHandle);
                }
            }
            else
            {
                // Dispatcher.Invoke runs FinishStartWorkflow synchronously on the UI thread.
                Application.Current.Dispatcher.Invoke(FinishStartWorkflow);
            }
        }

        /// <summary>
        /// Runs when the spotlight is activated while no step popup is open here, for example while
        /// the other process holds the step. If that process has stopped or the shared flag is
        /// cleared, the spotlight closes and the flag is cleared, and the capture side also resets.
        /// The handler detaches during the check and reattaches afterwards.
        /// </summary>
        private void OnSpotlightActivated(object sender, EventArgs e)
        {
            if (_spotlightVm == null || _coachmarkMessenger == null || _currentCoachMark is {IsOpen: true})
            {
                return;
            }

            _spotlightVm.SpotlightActivated -= OnSpotlightActivated;
            //If the other app is no longer running then we should end the tour
            if (!_coachmarkMessenger.CheckIsOtherProcessRunning(_snagitProcess) || !IsWorkflowActive)
            {
                _spotlightVm?.CloseSpotlight();
                IsWorkflowActive = false;
                if (_snagitProcess == SnagitProcess.Capture)
                {
                    ResetManager();
                }
            }
            _spotlightVm.SpotlightActivated += OnSpotlightActivated;
        }

        /// <summary>
        /// Second half of a start. With popups registered for the mode, it opens the popup at the
        /// current position and spotlights its target. With none, the steps live in the other
        /// process, so it only pumps pending UI messages and lowers the spotlight. Either way it
        /// publishes the tour as active to the other side.
        /// </summary>
        private void FinishStartWorkflow()
        {
            _spotlightVm.SpotlightActivated -= OnSpotlightActivated;
            _spotlightVm.SpotlightActivated += OnSpotlightActivated;
            _spotlightVm.SpotlightDeactivated -= OnSpotlightDeactivated;
            _spotlightVm.SpotlightDeactivated += OnSpotlightDeactivated;

            if (_coachmarkDictionary != null && _coachmarkDictionary.ContainsKey(_walkthroughMode))
            {
                if (_snagitProcess == SnagitProcess.Editor)
                {
                    // Starting in the editor keeps the full total in PrepareForStart.
                    _coachmarkVm.WorkflowStartedFromEditor = true;
                }

                PrepareForStart();
                _currentCoachMark = _coachmarkDictionary[_walkthroughMode].ElementAt(_currentCoachmarkIndex);
                _currentCoachMark.PrepareToOpenCurrentStep();
                _spotlightVm.MakeSpotlightNotTopmost();
                _currentCoachMark.IsOpen = true;
                _spotlightVm.SpotlightForPathStep(_walkthroughMode, _currentCoachMark.StepIndex);
                _spotlightVm.ActivateSpotlightWindow();
            }
            else
            {
                UIMessageProcessor.ProcessUIMessages(200);
                _spotlightVm.MakeSpotlightNotTopmost();
            }
            IsWorkflowActive = true;
            _coachmarkMessenger?.SendWorkflowActive(true, null);
        }

        /// <summary>
        /// Opens the next step after a handoff. With no current popup, this side is joining: when
        /// the tour began on capture in a mode that starts there, the first list entry is skipped,
        /// so an editor joining VisualDocs opens position 1. Otherwise it closes the current popup
        /// and moves to the next entry. It ends by opening and spotlighting that step.
        /// </summary>
        public void ContinueWorkflow()
        {
            if (_advancingStep)
                return;

            _advancingStep = true;
            _spotlightVm.SpotlightActivated -= OnSpotlightActivated;
            _spotlightVm.SpotlightActivated += OnSpotlightActivated;
            _spotlightVm.SpotlightDeactivated -= OnSpotlightDeactivated;
            _spotlightVm.SpotlightDeactivated += OnSpotlightDeactivated;
            _spotlightVm.ClearSpotlight();
            _spotlightVm.MakeSpotlightTopmost();

            if (_currentCoachMark == null)
            {
                if (!_coachmarkVm.WorkflowStartedFromEditor && WalkthroughCanStartInCapture())
                {
                    _currentCoachmarkIndex++;
                }

                _currentCoachMark = _coachmarkDictionary[_walkthroughMode].ElementAt(_currentCoachmarkIndex);
                // Reaching step 1 in the editor means the tour began there, which analytics and
                // later counts rely on.
                if (_snagitProcess == SnagitProcess.Editor && _currentCoachMark.StepIndex == 1)
                {
                    _coachmarkVm.WorkflowStartedFromEditor = true;
                }
            }
            else
            {
                SortCMDictionary();
                _currentCoachMark.Close();
                _currentCoachMark.PrepareForNextStep();
                _currentCoachmarkIndex++;
                _currentCoachMark = _coachmarkDictionary[_walkthroughMode].ElementAt(_currentCoachmarkIndex);
                // Compares the step shown before the move with the mode's total.
                if (_coachmarkVm.CurrentStep == _walkthroughModeInfo[_walkthroughMode])
                {
                    _coachmarkVm.IsLastStep = true;
                }
            }

            _coachmarkVm.CurrentStep = _currentCoachMark.StepIndex;
            _currentCoachMark.PrepareToOpenCurrentStep();
            _spotlightVm.MakeSpotlightNotTopmost();
            _currentCoachMark.IsOpen = true;
            _spotlightVm.SpotlightForPathStep(_walkthroughMode, _currentCoachMark.StepIndex);
            _spotlightVm.ActivateSpotlightWindow();
            _advancingStep = false;

        }

        /// <summary>
        /// Bound to the popups' exit command. In None mode there is no tour to track, so it only
        /// resets. Otherwise it tracks the exit, reporting completion when the current popup has
        /// the ending step index, and exits.
        /// </summary>
        public void ExitWorkflowCommandHandler()
        {
            if (_walkthroughMode == OnboardingEnum.None)
            {
                ResetManager();
                return;
            }

            _coachmarkAnalytics?.TrackCustomEventExitedTour(_walkthroughMode, _currentCoachMark.StepIndex,
                _currentCoachMark?.StepIndex == _endingCoachmark?.StepIndex, _snagitProcess,
                HasLostFocusDuringTour, _coachmarkVm.WorkflowStartedFromEditor, false);

            ExitWorkflow();
        }

        /// <summary>
        /// Ends the tour on this side: drops the spotlight handlers, closes the spotlight, clears
        /// the shared flag, switches the final button to Ok and hides progress. An exit from the
        /// other app shows the ending popup on the editor (unless the mode is None) and resets the
        /// capture side. A local exit on the editor resets after the last step, closes the popup
        /// after a focus loss, or shows the ending popup.
        /// </summary>
        public void ExitWorkflow(bool commandCameFromOtherApp = false)
        {
            if (_advancingStep)
                return;

            _advancingStep = true;
            _spotlightVm.SpotlightActivated -= OnSpotlightActivated;
            _spotlightVm.SpotlightDeactivated -= OnSpotlightDeactivated;
            _spotlightVm.CloseSpotlight();
            IsWorkflowActive = false;

            _coachmarkVm.FinalButtonText = Resources.Ok;
            _coachmarkVm.ShowProgress = false;

            if (commandCameFromOtherApp && _snagitProcess == SnagitProcess.Editor)
            {
                if (_walkthroughMode != OnboardingEnum.None)
                {
                    ShowFinalCoachmark();
                }
                _coachmarkMessenger?.SendWorkflowActive(false, null);
            }
            else if (commandCameFromOtherApp && _snagitProcess == SnagitProcess.Capture)
            {
                ResetManager();
            }
            else if (_snagitProcess == SnagitProcess.Editor)
            {
                if (_coachmarkVm.IsLastStep)
                {
                    ResetManager();
                }
                else if (HasLostFocusDuringTour)
                {
                    _currentCoachMark?.PrepareForExit();
                    _currentCoachMark?.Close();
                }
                else
                {
                    ShowFinalCoachmark();
                }

                _coachmarkMessenger?.SendEndWorkflow(HasLostFocusDuringTour, null);
            }
            else if (_snagitProcess == SnagitProcess.Capture)
            {
                ResetManager();
            }

            // A local exit also brings the editor forward, unless focus was lost or the mode is
            // None, and tells the other process the tour ended, passing the focus-loss flag.
            if (!commandCameFromOtherApp)
            {
                if (!HasLostFocusDuringTour && _walkthroughMode != OnboardingEnum.None)
                {
                    _coachmarkMessenger?.ForegroundEditor();
                }
                _coachmarkMessenger?.SendEndWorkflow(HasLostFocusDuringTour, null);
            }

            _advancingStep = false;
        }


        /// <summary>
        /// Replaces the current step with the shared ending popup; without one registered, it only
        /// closes the spotlight. ExitedEarly is true unless the last step was reached. After a
        /// focus loss, the popup shows the regain-focus title and body with an Ok button and no
        /// progress. Clearing the registry request makes the closing tip appear once.
        /// </summary>
        private void ShowFinalCoachmark()
        {
            _spotlightVm.CloseSpotlight();
            if (_endingCoachmark == null)
            {
                return;
            }
            _currentCoachMark?.PrepareForExit();
            _currentCoachMark?.Close();

            _coachmarkVm.ExitedEarly = !_coachmarkVm.IsLastStep;
            _currentCoachMark = _endingCoachmark;
            _currentCoachMark.PrepareToOpenCurrentStep();
            _coachmarkVm.IsLastStep = true;

            if (HasLostFocusDuringTour)
            {
                _coachmarkVm.ExitedEarly = false;
                _coachmarkVm.ShowProgress = false;
                _coachmarkVm.FinalButtonText = Resources.Ok;
                _currentCoachMark.StepTitleText = Resources.RegainFocusAfterLeavingCoachmarkTitle;
                _currentCoachMark.StepBodyText = Resources.RegainFocusAfterLeavingCoachmarkBody;
            }

            _coachmarkMessenger?.SendWorkflowActive(false, null);
            _currentCoachMark.IsOpen = true;
            _registryConfig.SetValue(BoolItem.DiscoverMoreCoachmarkNeeded, false);
        }

        /// <summary>
        /// Returns step state to its start: step 1, position 0, flags cleared. It does nothing when
        /// no popup is current, so state set while no step was shown, such as
        /// WorkflowStartedFromEditor, survives it.
        /// </summary>
        private void ResetManager()
        {
            if (_currentCoachMark == null)
            {
                return;
            }

            _currentCoachMark.Close();
            _coachmarkVm.CurrentStep = 1;
            _currentCoachmarkIndex = 0;
            _currentCoachMark = null;
            _coachmarkVm.WorkflowStartedFromEditor = false;
            _coachmarkVm.IsLastStep = false;
            _coachmarkVm.ExitedEarly = false;
            // Restores the ending popup's normal texts, which ShowFinalCoachmark replaced after a
            // focus loss.
            if (HasLostFocusDuringTour && _endingCoachmark != null)
            {
                _endingCoachmark.StepBodyText = Resources.DiscoverMoreCoachMarkText;
                _endingCoachmark.StepTitleText = Resources.TourCompleteTitle;
                HasLostFocusDuringTour = false;
            }
            _workflowStartedFrom = WorkflowStartedFrom.StartedFromOtherProcess;

            IsWorkflowActive = false;
            _spotlightVm.SpotlightActivated -= OnSpotlightActivated;
            _spotlightVm.SpotlightDeactivated -= OnSpotlightDeactivated;
        }

        /// <summary>
        /// Advances from the current popup through the next command, Enter or a spotlight click. If
        /// the next step number equals the mode's total, the tour is complete: QuickVideo (5)
        /// leaving step 4 tracks completion and shows the ending popup. Otherwise, if the next step
        /// is not the next list entry, control passes to the other process through a continue
        /// message; if it is, that entry opens here.
        /// </summary>
        public void NextStep()
        {
            if (_advancingStep)
                return;

            _advancingStep = true;
            _spotlightVm.ClearSpotlight();
            _spotlightVm.MakeSpotlightTopmost();
            _currentCoachMark.Close();
            _currentCoachMark.PrepareForNextStep();
            SortCMDictionary();
            if (_currentCoachMark.StepIndex + 1 == _walkthroughModeInfo[_walkthroughMode])
            {
                _coachmarkVm.CurrentStep = _walkthroughModeInfo[_walkthroughMode];
                _coachmarkVm.IsLastStep = true;

                // On the editor, a tour joined through a handoff still holds the default origin,
                // and completion reports it as WelcomeWindow.
                if (_snagitProcess == SnagitProcess.Editor && _workflowStartedFrom == WorkflowStartedFrom.StartedFromOtherProcess)
                {
                    _workflowStartedFrom = WorkflowStartedFrom.WelcomeWindow;
                }

                _coachmarkAnalytics?.TrackWorkflowCompleted(_walkthroughMode, _workflowStartedFrom);

                ShowFinalCoachmark();
                _advancingStep = false;
            }
            else
            {
                if (CheckIfNextElementIsInOtherApp())
                {
                    // The current popup stays set while the other process shows its steps, and
                    // deactivation is no longer handled, so switching to the other process is not
                    // treated as leaving the tour.
                    _spotlightVm.SpotlightDeactivated -= OnSpotlightDeactivated;
                    _spotlightVm.MakeSpotlightNotTopmost();
                    _coachmarkMessenger?.SendContinueWorkflow(_walkthroughMode, null);
                    _advancingStep = false;
                }
                else
                {
                    _currentCoachmarkIndex++;
                    _currentCoachMark = _coachmarkDictionary[_walkthroughMode].ElementAt(_currentCoachmarkIndex);
                    _coachmarkVm.CurrentStep = _currentCoachMark.StepIndex;
                    if (_coachmarkVm.CurrentStep == _walkthroughModeInfo[_walkthroughMode])
                    {
                        _coachmarkVm.IsLastStep = true;
                    }
                    _spotlightVm.MakeSpotlightNotTopmost();
                    _currentCoachMark.PrepareToOpenCurrentStep();
                    _currentCoachMark.IsOpen = true;
                    _spotlightVm.SpotlightForPathStep(_walkthroughMode, _currentCoachMark.StepIndex);
                    _spotlightVm.ActivateSpotlightWindow();
                    _advancingStep = false;
                }
            }
        }

        /// <summary>
        /// Orders the current mode's list by step index so positions follow step order; indexing
        /// the dictionary throws KeyNotFoundException when the mode has no registered popups.
        /// </summary>
        private void SortCMDictionary()
        {
            _coachmarkDictionary[_walkthroughMode]?.Sort((coachmark1, coachmark2) => coachmark1.StepIndex.CompareTo(coachmark2.StepIndex));
        }

        /// <summary>
        /// Decides whether NextStep must hand off: never on the last step, always at the end of
        /// this side's list. Otherwise it hands off when the next entry is not exactly one step on:
        /// with local steps 1, 2 and 5 and step 2 current, the next entry is 5, not 3, so steps 3
        /// and 4 are shown by the other process.
        /// </summary>
        private bool CheckIfNextElementIsInOtherApp()
        {
            if (_coachmarkVm is { IsLastStep: true })
            {
                return false;
            }

            if (_coachmarkDictionary[_walkthroughMode].Count - 1 == _currentCoachmarkIndex)
            {
                return true;
            }

            return _coachmarkDictionary != null
                   && !(_coachmarkDictionary[_walkthroughMode].ElementAt(_currentCoachmarkIndex + 1).StepIndex
                        == _currentCoachMark.StepIndex + 1);
        }

        /// <summary>
        /// Modes whose first step is on the capture side; this decides the reduced total and the
        /// skipped first entry when the tour did not begin in the editor.
        /// </summary>
        private bool WalkthroughCanStartInCapture()
        {
            return _walkthroughMode switch
            {
                OnboardingEnum.VisualDocs => true,
                OnboardingEnum.EnhancedScreenshots => true,
                _ => false
            };
        }

        /// <summary>
        /// Launches the other process with no completion callback.
        /// </summary>
        public void StartOtherAppIfNotRunning()
        {
            _coachmarkMessenger?.StartOtherAppIfNotRunning(null);
        }
    }
}
