/*
 * Relays guided-tour (coachmark) workflow signals between this process and its peer process
 * through an IPC controller. The constructor fixes the peer once: Common and Capture talk to the
 * Editor, and the Editor talks to Capture. The Send and Start methods do their IPC work on a
 * BackgroundWorker and then run the caller's callback. The Receive methods turn incoming signals
 * into .NET events that carry CoachmarkEventArgs. When the peer is the editor, continuing a
 * workflow first copies a sample file, registers it in the editor tray and brings the editor
 * forward before the continue signal goes out.
 */
using System;
using SnagitCommonDotNet.IUE.Interfaces;
using System.ComponentModel;
using SnagitCommonDotNet.Utilities;
using System.IO;
using SnagitCommonDotNet.Utilities.Wrappers;
using System.Windows;
using Directory = System.IO.Directory;

namespace SnagitCommonDotNet.IUE.Coachmarks
{
    public class CoachmarkMessenger : ICoachmarkMessenger, ICoachmarkMessengerInterop
    {
        private readonly IIPCNotifyController _ipcController;
        private readonly SnagitProcess _snagitProcessToNotify;
        private readonly ICoachMarkConstants _coachMarkConstants;
        private readonly IFileAccessor _file;

        public CoachmarkMessenger(IDotNetAppUtils utils, IIPCNotifyController controller, IFileAccessor fileAccessor, ICoachMarkConstants constants)
        {
            // The switch runs on a nullable value, so a null utils falls into the discard arm and
            // throws, just like an unknown application type. For example, running as Editor makes
            // every later signal go to the Capture process.
            _snagitProcessToNotify = utils?.ApplicationType() switch
            {
                ApplicationType.Common => SnagitProcess.Editor,
                ApplicationType.Capture => SnagitProcess.Editor,
                ApplicationType.Editor => SnagitProcess.Capture,
                _ => throw new ArgumentOutOfRangeException(),
            };
            _ipcController = controller;
            _file = fileAccessor;
            _coachMarkConstants = constants;
        }

        #region Event Functionality
        // Also send any necessary IPC signals to notify
        public void SendContinueWorkflow(OnboardingEnum walkthroughMode, Action callback)
        {
            // This preparation runs synchronously on the caller's thread, before the worker
            // starts, and only when the peer is the editor. The sample content is registered and
            // the editor is foregrounded, then pending UI messages are pumped, all before the
            // continue signal is sent.
            if(_snagitProcessToNotify == SnagitProcess.Editor)
            {
                switch (walkthroughMode)
                {
                    case OnboardingEnum.EnhancedScreenshots:
                        SpecialCaseEnhancedScreenshotAddDefaultImageToTray();
                        break;
                    case OnboardingEnum.QuickVideo:
                        SpecialCaseQuickVideoExecute();
                        break;
                    default:
                        break;
                }
                ForegroundEditor();
                UIMessageProcessor.ProcessUIMessages(200);
            }

            // The continue signal goes out on a worker thread. RunWorkerCompleted is raised
            // through the synchronization context captured when RunWorkerAsync is called, so on a
            // UI thread the callback runs back on that thread.
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += (_, _) =>
            {
                SendIPCSignal(IPCNotifyWhich.ipcContinueCoachMarkWorkflow, walkthroughMode);
            };
            bgWorker.RunWorkerCompleted += (_, e) =>
            {
                // If the IPC send threw, the exception arrives in e.Error, the callback is skipped
                // and the error is not rethrown.
                if (e.Error != null)
                {
                    return;
                }
                callback?.Invoke();
            };
            bgWorker.RunWorkerAsync();
        }

        // Also send any necessary IPC signals to notify
        public void SendEndWorkflow(bool hasLostFocusDuringTour, Action callback)
        {
            // Unlike SendContinueWorkflow, this callback runs whether or not the send failed. The
            // flag travels as the integer 1 or 0.
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += (_, _) =>
            {
                _ipcController?.SendIPCNotify(_snagitProcessToNotify, IPCNotifyWhich.ipcEndCoachMarkWorkflow, hasLostFocusDuringTour ? 1 : 0, new SendIPCNotifyParameters() { });
            };
            bgWorker.RunWorkerCompleted += (_, _) =>
            {
                callback?.Invoke();
            };
            bgWorker.RunWorkerAsync();
        }

        // Also send any necessary IPC signals to notify
        public void StartOtherAppIfNotRunning(Action callback)
        {
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += (_, _) =>
            {
                _ipcController?.StartProcess(_snagitProcessToNotify, true);
            };
            bgWorker.RunWorkerCompleted += (_, _) =>
            {
                callback?.Invoke();
            };
            bgWorker.RunWorkerAsync();
        }

        // Also send any necessary IPC signals to notify
        public void SendWorkflowActive(bool isActive, Action callback)
        {
            // The active state travels as the integer 1 or 0, and the callback runs even if the
            // send threw.
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += (_, _) =>
            {
                _ipcController?.SendIPCNotify(_snagitProcessToNotify, IPCNotifyWhich.ipcIsCoachmarkWorkflowActive, isActive ? 1 : 0, new SendIPCNotifyParameters() { });
            };
            bgWorker.RunWorkerCompleted += (_, _) =>
            {
                callback?.Invoke();
            };
            bgWorker.RunWorkerAsync();
        }

        public event EventHandler Continue;
        /// <summary>
        /// This is the entry point for an incoming continue signal. Handlers receive the args typed
        /// as EventArgs and must cast them to CoachmarkEventArgs to read the walkthrough mode.
        /// </summary>
        public void ReceiveContinueCoachMarkWorkflow(OnboardingEnum walkthroughMode)
        {
            Continue?.Invoke(this, new CoachmarkEventArgs() { WalkthroughModeEnum = walkthroughMode });
        }

        public event EventHandler CancelWorkflow;
        public void ReceiveEndWorkflow(bool hasLostFocusDuringTour)
        {
            CancelWorkflow?.Invoke(this, new CoachmarkEventArgs() { HasLostFocusDuringTour = hasLostFocusDuringTour });
        }

        public event EventHandler WorkflowActive;
        public void ReceiveWorkflowActive(bool isActive)
        {
            WorkflowActive?.Invoke(this, new CoachmarkEventArgs() { IsWorkflowActive = isActive });
        }

        public bool CheckIsOtherProcessRunning(SnagitProcess currentProcess)
        {
            // With no controller this reports false, so callers treat the other process as not
            // running.
            return _ipcController?.IsOtherProcessRunning(currentProcess) ?? false;
        }

        public void ForegroundEditor()
        {
            // This always targets the editor, whichever peer was chosen in the constructor, and
            // asks for it to be started if it is not running.
            _ipcController?.SendIPCNotify(SnagitProcess.Editor, IPCNotifyWhich.ipcForegroundEditor, 1, new SendIPCNotifyParameters() { StartProcessIfNotRunning = true });
        }
        #endregion

        #region helpers
        private void SendIPCSignal(IPCNotifyWhich methodToCall, OnboardingEnum workflowEnum)
        {
            // The workflow enum is cast to its integer value as the payload, and the peer is
            // started if it is not running.
            _ipcController?.SendIPCNotify(_snagitProcessToNotify, methodToCall, (int)workflowEnum, new SendIPCNotifyParameters() { StartProcessIfNotRunning = true });
        }
        #endregion

        #region Special Cases
        /// <summary>
        /// The sample is cloned only when the origin exists and no clone exists yet, so repeated
        /// tours reuse the first copy. If the origin is missing and no clone exists,
        /// AddFileToEditorTrayByFilepath returns without sending anything.
        /// </summary>
        public void SpecialCaseEnhancedScreenshotAddDefaultImageToTray()
        {
            var originPath = _coachMarkConstants?.GetSpecialEnhancedScreenshotsExampleImagePath();
            var clonePath = _coachMarkConstants?.GetSpecialEnhancedScreenshotsCloneImagePath();

            if (_file.Exists(originPath) && !_file.Exists(clonePath))
            {
                // The clone's parent directory is created first so the copy has somewhere to land.
                // CreateDirectory does nothing if the directory already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(clonePath));
                _file.Copy(originPath, clonePath);
            }

            AddFileToEditorTrayByFilepath(clonePath, IPCNotifyWhich.ipcRegisterCMEnhancedScreenshotsWorkflow);
        }

        private void SpecialCaseQuickVideoExecute()
        {
            var originPath = _coachMarkConstants?.GetSpecialQuickVideoCaseExampleVideoPath();
            var clonePath = _coachMarkConstants?.GetSpecialQuickVideoCaseExampleVideoClonePath();

            if (_file.Exists(originPath) && !_file.Exists(clonePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(clonePath));
                _file.Copy(originPath, clonePath);
            }
            AddFileToEditorTrayByFilepath(clonePath, IPCNotifyWhich.ipcRegisterCMQuickVideoWorkflow);
        }

        /// <summary>
        /// The file path itself is the IPC payload, so nothing is sent for a file that does not
        /// exist.
        /// </summary>
        private void AddFileToEditorTrayByFilepath(string filepath, IPCNotifyWhich workflowEnum)
        {
            if (!_file.Exists(filepath))
            {
                return;
            }

            _ipcController?.SendIPCNotify(_snagitProcessToNotify, workflowEnum, filepath, new SendIPCNotifyParameters() { StartProcessIfNotRunning = true });
            UIMessageProcessor.ProcessUIMessages(200);
        }
        #endregion
        #region Routed events
        /// <summary>
        /// These register bubbling routed events owned by this class, named to match the CLR events
        /// above and using the plain EventHandler delegate type.
        /// </summary>
        public static readonly RoutedEvent ContinueEvent = EventManager.RegisterRoutedEvent("Continue", RoutingStrategy.Bubble, typeof(EventHandler), typeof(CoachmarkMessenger));
        public static readonly RoutedEvent CancelWorkflowEvent = EventManager.RegisterRoutedEvent("CancelWorkflow", RoutingStrategy.Bubble, typeof(EventHandler), typeof(CoachmarkMessenger));
        public static readonly RoutedEvent WorkflowActiveEvent = EventManager.RegisterRoutedEvent("WorkflowActive", RoutingStrategy.Bubble, typeof(EventHandler), typeof(CoachmarkMessenger));
        #endregion
    }
}
