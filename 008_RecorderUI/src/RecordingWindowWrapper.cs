/*
 * Wraps a RecordingWindow so that AllowsTransparency can be changed after the window has already
 * been shown. A change is only recorded at first. On the next DataContext assignment or Show call,
 * the old window is replaced by a new one built with the new value. Its owned windows, automation
 * name, custom resources and event handlers are carried over to the replacement. The wrapper also
 * keeps the native click-through style in step with transparency, and it re-raises the current
 * window's Closed event as its own.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

using ObsaDex.Win32;

namespace RecorderUI
{
    /// <summary>
    /// Class to wrap the WPF Window class to deal with a WPF issue with AllowsTransparency not being settable 
    /// and then settable when the WindowsIsVisibleProperty is false.
    /// </summary>
    public class RecordingWindowWrapper : IRecordingWindow
    {
        /// <summary>
        /// Replaced whenever a pending transparency change is applied, so a window obtained earlier
        /// from GetWindow can be a closed one after DataContext or Show runs.
        /// </summary>
        private RecordingWindow _recordingWindow;
        private bool _allowsTransparency;
        /// <summary>
        /// Set by the AllowsTransparency setter and cleared by RecreateWindowIfNecessary, so a
        /// change takes effect only at the next DataContext assignment or Show call.
        /// </summary>
        private bool _pendingTransparencyUpdate;
        /// <summary>
        /// Kept here so that every recreated window receives the same dictionary.
        /// </summary>
        private ResourceDictionary _customResources;
        private string _accessibilityWindowName = "Recording Window";
        /// <summary>
        /// Click-through is on by default but is applied only when AllowsTransparency is also true.
        /// </summary>
        private bool _clickThruIfTransparent = true;

        public RecordingWindowWrapper()
        {
            _recordingWindow = new RecordingWindow { AllowsTransparency = _allowsTransparency };
            _recordingWindow.MouseUp += WindowMouseUp;
            _recordingWindow.Closed += OnWindowClosed;
        }

        public string AccessibilityWindowName
        {
            get
            {
                return _accessibilityWindowName;
            }
            set
            {
                // Only an actual change is applied. The name is pushed to the live window at once,
                // and RecreateWindowIfNecessary applies it again to each replacement.
                if (_accessibilityWindowName != value)
                {
                    _accessibilityWindowName = value;
                    if (_recordingWindow != null)
                        SetWindowAutomationName(_recordingWindow, _accessibilityWindowName);
                }
            }
        }

        /// <summary>
        /// Returns true if the window was in a visible state and had to be hidden to recreate the window.
        /// </summary>
        private bool RecreateWindowIfNecessary()
        {
            // WPF refuses to change AllowsTransparency once a window has been shown, so a fresh
            // window is built with the new value instead.
            if (_pendingTransparencyUpdate)
            {
                _pendingTransparencyUpdate = false;
                var newRecordingWindow = new RecordingWindow();
                newRecordingWindow.MouseUp += WindowMouseUp;
                newRecordingWindow.Closed += OnWindowClosed;
                newRecordingWindow.AllowsTransparency = _allowsTransparency;
                SetWindowAutomationName(newRecordingWindow, _accessibilityWindowName);
                var isVisible = _recordingWindow.Visibility == Visibility.Visible;
                var customResourceHolder = newRecordingWindow.CustomResourceHolder;
                if (customResourceHolder != null)
                    customResourceHolder.Resources = _customResources;

                // Owned windows are detached before the old window closes, because WPF closes
                // owned windows along with their owner. They are reattached in Loaded because a
                // window can only become an owner after it has been shown.
                var ownedWindows = _recordingWindow.OwnedWindows.Cast<Window>().ToList();
                ownedWindows.ForEach(child => child.Owner = null);
                newRecordingWindow.Loaded += (sender, args) =>
                {
                    ownedWindows.ForEach(child => child.Owner = newRecordingWindow);
                    ownedWindows.Clear();
                };
                // Handlers are removed before Close so that the old window's Closed event does not
                // reach wrapper subscribers as if the recording window itself had ended.
                _recordingWindow.MouseUp -= WindowMouseUp;
                _recordingWindow.Closed -= OnWindowClosed;
                _recordingWindow.Close();
                // The click-through style needs the native handle, so it is applied in
                // SourceInitialized rather than here.
                newRecordingWindow.SourceInitialized += WindowSourceInitialized;
                // If we were visible before we need to show again as soon as we have set the DataContext.
                _recordingWindow = newRecordingWindow;
                // Reports the old window's visibility so the caller can decide whether to show
                // again. DataContext uses this result, while Show ignores it because it shows the
                // window in any case.
                return isVisible;
            }
            return false;
        }

        public bool AllowsTransparency
        {
            get { return _allowsTransparency; }
            set
            {
                if (_allowsTransparency != value)
                {
                    _allowsTransparency = value;
                    _pendingTransparencyUpdate = true;
                }
            }
        }

        public bool ClickThruIfTransparent
        {
            get
            {
                return _clickThruIfTransparent;
            }
            set
            {
                if (value != _clickThruIfTransparent)
                {
                    _clickThruIfTransparent = value;
                    // The applied style combines both flags. For example, if AllowsTransparency is
                    // false, turning click-through on still clears the transparent bit.
                    if (_recordingWindow != null && _recordingWindow.IsInitialized)
                        SetWindowTransparencyStyle(_recordingWindow, _clickThruIfTransparent && AllowsTransparency);
                }
            }
        }

        private void WindowSourceInitialized(object sender, EventArgs e)
        {
            var window = sender as Window;
            if (window == null)
                return;
            // The handler unsubscribes itself, so it runs once for each new window.
            if (ClickThruIfTransparent && AllowsTransparency)
                SetWindowTransparencyStyle(window, true);
            window.SourceInitialized -= WindowSourceInitialized;
        }

        private void SetWindowAutomationName(Window window, string name)
        {
            window.SetValue(AutomationProperties.NameProperty, name);
        }

        private void SetWindowTransparencyStyle(Window window, bool transparent)
        {
            var intPtr = new WindowInteropHelper(window).Handle;
            // Reads the current extended style and changes only the TransparentWindow bit: OR sets
            // it and AND with its complement clears it, leaving all other bits as they were.
            var windowLongValue = User32.GetWindowLong(intPtr, WindowLongIndex.EXSTYLE);
            if (!transparent)
            {
                User32.SetWindowLong(intPtr, WindowLongIndex.EXSTYLE, windowLongValue & ~(int)ExtendedWindowStyles.TransparentWindow);
                return;
            }
            User32.SetWindowLong(intPtr, WindowLongIndex.EXSTYLE, windowLongValue | (int)ExtendedWindowStyles.TransparentWindow);
        }

        private void ActivateChildThatIsPreferablyHud()
        {
            // Prefers a HudWindow found anywhere in the ownership tree and otherwise falls back to
            // the first directly owned window. WindowMouseUp checks beforehand that at least one
            // owned window exists.
            var hudWindow = GetHighestLevelChildHudWindow(_recordingWindow);
            if (hudWindow == null)
                _recordingWindow.OwnedWindows[0]?.Activate();
            else
                hudWindow?.Activate();
        }

        private Window GetHighestLevelChildHudWindow(Window parentWindow)
        {
            // Direct children of each window are checked before recursing depth-first into each
            // owned window, so the first HudWindow found in that order is returned, or null if
            // there is none.
            var children = parentWindow.OwnedWindows.OfType<HudWindow>();
            if (children != null && children.Count() > 0)
                return children.First();

            if (parentWindow.OwnedWindows != null)
                foreach (Window window in parentWindow.OwnedWindows)
                {
                    var hudWindow = GetHighestLevelChildHudWindow(window);
                    if (hudWindow != null)
                        return hudWindow;
                }

            return null;
        }

        private void WindowMouseUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Returns early when nothing is owned. Otherwise a click on the recording window
            // reactivates a child so that it stays in front of the recording window.
            if (_recordingWindow == null || _recordingWindow.OwnedWindows.Count < 1)
                return;

            // SHIP-1477, if RW has optional hud, make sure it doesn't get covered
            ActivateChildThatIsPreferablyHud();
        }

        public object DataContext
        {
            get
            {
                return _recordingWindow.DataContext;
            }
            set
            {
                // Recreation runs before the DataContext is set so that the new window receives
                // it. The window is shown again only after that, and only if the old one was
                // visible.
                var shouldReshow = RecreateWindowIfNecessary();
                _recordingWindow.DataContext = value;
                if (shouldReshow)
                {
                    _recordingWindow.Show();
                }
            }
        }

        public Window GetWindow()
        {
            return _recordingWindow;
        }

        public void Close()
        {
            // The handler is attached only while Close runs. It marks as handled a Win32Exception
            // whose stack trace contains "dpi" in any letter case, and all other exceptions pass
            // through.
            Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
            _recordingWindow.Close();
            Application.Current.DispatcherUnhandledException -= Current_DispatcherUnhandledException;
        }

        protected void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception is Win32Exception && e.Exception.StackTrace.ToLower().Contains("dpi") )
            {
                e.Handled = true;
            }
        }

        public ResourceDictionary CustomResources
        {
            get
            {
                return _customResources;
            }
            set
            {
                _customResources = value;
                // The stored value is also applied to the current window at once when it has a
                // resource holder.
                if (_recordingWindow?.CustomResourceHolder != null)
                    _recordingWindow.CustomResourceHolder.Resources = value;
            }
        }

        public void Show()
        {
            // A pending transparency change is applied first, so the window that ends up shown is
            // the new one whether or not the old one was visible.
            RecreateWindowIfNecessary();
            _recordingWindow.Show();
        }

        private void OnWindowClosed(object sender, EventArgs args)
        {
            // Re-raised with the wrapper, not the window, as sender.
            Closed?.Invoke(this, args);
        }

        public event EventHandler Closed;
    }
}
