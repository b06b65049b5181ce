/*
 * Shows a web-based tooltip popup for one placement target, building a fresh web view each time
 * the pointer arrives and disposing it on every close. When the registry flag enables the feature,
 * entering the target hides the standard tooltips, creates the web view bound to the view model's
 * source URI and starts a 1000 ms hover timer that opens the popup. Leaving the target or the web
 * content starts a 50 ms leave timer that closes it. Entering the content stops that timer, so the
 * pointer can travel from target to popup. After each navigation a 5 ms timer feeds the page's
 * scroll height to the view model until two readings match.
 */
using Microsoft.Web.WebView2.Core;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Web;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using WPFCommonViewModel.Command;
using Panel = System.Windows.Controls.Panel;

namespace SnagitCommonDotNet.EnhancedTooltip
{
    /// <summary>
    /// This popup class will set itself as the placementTarget's child.
    ///
    /// This is the popup that is responsible for displaying complex Enhanced Tooltips using a
    /// WebView2 control. The popup is able to be shown larger and with more functionality
    /// than a text tooltip. It also supports rich content such as images and video.
    /// </summary>
    public partial class EnhancedTooltip
    {
        /// <summary>
        /// Created in PlacementTarget_MouseEnter and disposed and nulled in
        /// TryCloseEnhancedToolTip, so it is null whenever no hover cycle is active; the null
        /// checks in the handlers rely on this.
        /// </summary>
        private SnagitWebView _snagitWebView;
        /// <summary>
        /// One-shot delay between entering the target and opening the popup; leaving the target
        /// stops it, so a shorter hover never opens anything.
        /// </summary>
        private DispatcherTimer _hoverDelayTimer;
        /// <summary>
        /// Grace period before closing, so that whichever of target or web content the pointer
        /// moves into can report MouseEnter and stop the close.
        /// </summary>
        private DispatcherTimer _leaveDelayTimer;
        /// <summary>
        /// Polls the page height after each navigation until it stops changing.
        /// </summary>
        private DispatcherTimer _resizeTimer;
        /// <summary>
        /// Last height read by the resize timer, starting at 0; it is not reset between hovers or
        /// navigations.
        /// </summary>
        private double _resizedHeight;

        /// <see cref="TryCloseEnhancedToolTipCommand"/>
        private RelayCommand tryCloseEnhancedToolTipCommand;

        /// <summary>
        /// InitializeTimers must run before the target handlers are attached because every handler
        /// calls Stop or Start on the timers. The handlers added here are removed only in
        /// ClosedAfterInitializationError.
        /// </summary>
        public EnhancedTooltip(UIElement placementTarget)
        {
            InitializeComponent();
            InitializeTimers();

            PlacementTarget = placementTarget;
            PlacementTarget.MouseEnter += PlacementTarget_MouseEnter;
            PlacementTarget.MouseLeave += PlacementTarget_MouseLeave;
            PlacementTarget.PreviewMouseDown += PlacementTarget_PreviewMouseDown;
        }

        #region WebView2 Events

        /// <summary>
        /// Runs when the web view's core finishes initializing. The null check and the
        /// ObjectDisposedException catch cover a callback that arrives after
        /// TryCloseEnhancedToolTip has already disposed or nulled the web view.
        /// </summary>
        private void WebViewInitialized(object sender, EventArgs e)
        {
            //Being called once after the tooltip is disposed.
            try
            {
                if (_snagitWebView?.WebView?.CoreWebView2 == null)
                {
                    return;
                }
            }
            catch(ObjectDisposedException)
            { 
                return; 
            }

            // Hooks DOMContentLoaded on the UI thread; TryCloseEnhancedToolTip removes the same
            // handler.
            Dispatcher?.Invoke(() =>
            {
                _snagitWebView.WebView.CoreWebView2.DOMContentLoaded += ContentLoaded;
            });
        }

        private void ContentLoaded(object sender, EventArgs e)
        {
            // When the view model allows media the page is left as loaded; otherwise the script
            // hides the first element with class visual-content-container.
            if ((DataContext as EnhancedTooltipVm)?.ShowMediaContent == true)
            {
                return;
            }

            _snagitWebView.WebView.ExecuteScriptAsync("document.getElementsByClassName('visual-content-container')[0].style.display = 'none'");
        }

        /// <summary>
        /// Makes the same view model call the resize timer makes with a measured scroll height,
        /// here with a fixed 350. It then arranges a one-time teardown for the next time the popup
        /// closes.
        /// </summary>
        private void WebView2InitializationError(object sender, EventArgs e)
        {
            (DataContext as EnhancedTooltipVm)?.SetTooltipProperties(350);
            Closed += ClosedAfterInitializationError;
        }

        /// <summary>
        /// Detaches itself and the three target handlers, removes this popup from its parent panel,
        /// re-enables the standard tooltips and clears DataContext. After this, the target shows
        /// only ordinary tooltips, and a later AddToControl for it finds no existing tooltip in the
        /// panel and creates a new one.
        /// </summary>
        private void ClosedAfterInitializationError(object sender, EventArgs e)
        {
            Closed -= ClosedAfterInitializationError;
            PlacementTarget.MouseEnter -= PlacementTarget_MouseEnter;
            PlacementTarget.MouseLeave -= PlacementTarget_MouseLeave;
            PlacementTarget.PreviewMouseDown -= PlacementTarget_PreviewMouseDown;
            (VisualParent as Panel)?.Children.Remove(this);

            (DataContext as EnhancedTooltipVm)?.ToggleDefaultTooltips(true);
            DataContext = null;
        }

        #endregion

        #region Events

        /// <summary>
        /// Any press on the target closes the tooltip, including while the hover timer is still
        /// counting, because the close path stops that timer and disposes the web view.
        /// </summary>
        private void PlacementTarget_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TryCloseEnhancedToolTip();
        }

        /// <summary>
        /// Ignored while the popup is closed.
        /// </summary>
        private void CloseCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsOpen)
            {
                TryCloseEnhancedToolTip();
            }
        }

        private void PlacementTarget_MouseEnter(object sender, MouseEventArgs e)
        {
            // Cancels a pending close so moving from the popup content back onto the target keeps
            // it open.
            _leaveDelayTimer.Stop();
            // Starting the timer each time the mouse enters the placement target was
            // restarting the timer continually when sliding that mouse from one item to the next
            // This leads to a behavior where the first item you slide into will immediately
            // display the default tooltip instead of the enhanced tooltip
            // Making sure that the timer is not enabled first ensures that we don't have
            // "flickering" behavior
            if (!_hoverDelayTimer.IsEnabled && !IsOpen)
            {
                // The timer starts before the registry check. When the feature is disabled, the
                // timer is stopped again and the standard tooltips are re-enabled, so that enter
                // does nothing else.
                _hoverDelayTimer.Start();
                if (RegistryConfig.GetValue(BoolItem.EnableEnhancedTooltips))
                {
                    (DataContext as EnhancedTooltipVm)?.ToggleDefaultTooltips(false);
                }
                else
                {
                    (DataContext as EnhancedTooltipVm)?.ToggleDefaultTooltips(true);
                    _hoverDelayTimer?.Stop();
                    return;
                }

                (DataContext as EnhancedTooltipVm)?.SetTooltipProperties(0);

                // Source is the URI value itself, not a path on the view model. A later change to
                // ToolTipSourceUri therefore takes effect only on the next hover, when a new
                // binding is made. With no view model, Source is null.
                var binding = new Binding
                {
                    Source = (DataContext as EnhancedTooltipVm)?.ToolTipSourceUri,
                    Mode = BindingMode.OneWay
                };

                // A new web view for every hover; the previous one was disposed by
                // TryCloseEnhancedToolTip.
                _snagitWebView = new SnagitWebView { DefaultBackgroundColor = Color.Transparent, ShowOpenInBrowser = false };

                // The redirect behavior's LearnMoreCommand is bound to this popup's close command
                // before the behavior is attached to the new web view.
                Binding closeBinding = new Binding
                {
                    Source = TryCloseEnhancedToolTipCommand
                };
                var snagitWebViewBehavior = new SnagitWebViewBrowserRedirectBehavior();
                BindingOperations.SetBinding(snagitWebViewBehavior, SnagitWebViewBrowserRedirectBehavior.LearnMoreCommandProperty, closeBinding);
                snagitWebViewBehavior.Attach(_snagitWebView);

                // Every handler attached here, plus DOMContentLoaded from WebViewInitialized, is
                // removed in TryCloseEnhancedToolTip; a new subscription needs a matching removal
                // there.
                _snagitWebView.WebView.CoreWebView2InitializationCompleted += WebViewInitialized;

                _snagitWebView.MouseEnterWebContent += Content_MouseEnter;
                _snagitWebView.MouseLeaveWebContent += Content_MouseLeave;
                _snagitWebView.OnWebView2InitializationError += WebView2InitializationError;
                _snagitWebView.OnEnsureCoreWebView2Failed += EnsureCoreWebView2Failed;
                _snagitWebView.WebView.NavigationCompleted += WebView_NavigationCompleted;

                _snagitWebView.SetBinding(SnagitWebView.SourceProperty, binding);
                WebViewContainer.Child = _snagitWebView;
            }
        }

        /// <summary>
        /// Ensures size is correct after navigating to a new page
        /// </summary>
        private void WebView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Restarts height polling for the new page. Because _resizedHeight still holds the
            // previous reading, a page of the same height stops the timer after one tick.
            _resizeTimer.Start();
        }

        private void PlacementTarget_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving cancels a pending open.
            _hoverDelayTimer.Stop();

            //Delay the execution of Leave until Enter fires so that Content_MouseEnter can stop the timer first.
            if (!_leaveDelayTimer.IsEnabled)
            {
                _leaveDelayTimer.Start();
            }
        }

        /// <summary>
        /// Cancels the close started when the pointer left the target, and keeps the popup open.
        /// </summary>
        private void Content_MouseEnter(object sender, MouseEventArgs e)
        {
            _leaveDelayTimer.Stop();
            IsOpen = true;
        }

        /// <summary>
        /// Starts the close only while the popup is open.
        /// </summary>
        private void Content_MouseLeave(object sender, MouseEventArgs e)
        {
            //Delay the execution of Leave until Enter fires to that the Placement_MouseEnter can stop the timer first.
            if (!_leaveDelayTimer.IsEnabled && IsOpen)
            {
                _leaveDelayTimer.Start();
            }
        }

        private void InitializeTimers()
        {
            _hoverDelayTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(1000) };
            _hoverDelayTimer.Tick += (a, b) =>
            {
                // Stops itself after opening, so the popup opens once per hover.
                IsOpen = true;
                _hoverDelayTimer.Stop();
            };

            _leaveDelayTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(50) };
            _leaveDelayTimer.Tick += (a, b) =>
            {
                // Closes via the same path as a mouse press, then stops itself so the close runs
                // once.
                TryCloseEnhancedToolTip();
                _leaveDelayTimer.Stop();
            };

            _resizeTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(5) };
            // ExecuteScriptAsync returns its result as JSON text, so a numeric height parses
            // directly. Example: readings of 120, 180 and 180 pass each value to the view model,
            // and the timer stops on the third tick.
            _resizeTimer.Tick += async (a, b) =>
            {
                if (double.TryParse(await _snagitWebView.WebView.ExecuteScriptAsync("document.body.scrollHeight"), out var resizedHeight))
                {
                    (DataContext as EnhancedTooltipVm)?.SetTooltipProperties(resizedHeight);
                    if (resizedHeight == _resizedHeight)
                    {
                        _resizeTimer.Stop();
                    }

                    _resizedHeight = resizedHeight;
                }
            };
        }

        #endregion

        #region Commands

        /// <summary>
        /// Created lazily once and reused, so the binding set up on each hover always gets the same
        /// command instance.
        /// </summary>
        public ICommand TryCloseEnhancedToolTipCommand => tryCloseEnhancedToolTipCommand ?? (tryCloseEnhancedToolTipCommand = new RelayCommand(
            () =>
            {
                TryCloseEnhancedToolTip();
            }));

        /// <see cref="TryCloseEnhancedToolTipCommand"/>
        private void TryCloseEnhancedToolTip()
        {
            // The early return and the ObjectDisposedException return still run the finally block.
            // On every call the web view is disposed and nulled, the hover and resize timers stop
            // and IsOpen is cleared, even before the core has initialized. The leave timer is not
            // stopped here; its own tick stops it.
            try
            {
                if (_snagitWebView?.WebView?.CoreWebView2 == null)
                {
                    return;
                }

                _snagitWebView.MouseEnterWebContent -= Content_MouseEnter;
                _snagitWebView.MouseLeaveWebContent -= Content_MouseLeave;
                _snagitWebView.OnWebView2InitializationError -= WebView2InitializationError;
                _snagitWebView.WebView.CoreWebView2InitializationCompleted -= WebViewInitialized;
                _snagitWebView.WebView.CoreWebView2.DOMContentLoaded -= ContentLoaded;
                _snagitWebView.OnEnsureCoreWebView2Failed -= EnsureCoreWebView2Failed;
                _snagitWebView.WebView.NavigationCompleted -= WebView_NavigationCompleted;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            finally
            {
                _snagitWebView?.Dispose();
                _snagitWebView = null;
                _hoverDelayTimer.Stop();
                _resizeTimer.Stop();
                IsOpen = false;
            }
        }
        #endregion

        /// <summary>
        /// Treats a failure to create the core like a leave and runs the normal close path.
        /// </summary>
        private void EnsureCoreWebView2Failed(object sender, EventArgs e)
        {
            TryCloseEnhancedToolTip();
        }
    }
}
