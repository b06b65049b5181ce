/*
 * Runs an interactive region selection as a state machine. StartSelection picks the render mode,
 * copies the settings and desktop snapshot into the shared view model, refreshes the window
 * finder, creates the selection window and enters one starting state. ChangeState hands over
 * between states, and OnSelectionCompleted or OnSelectionCanceled finish the selection by leaving
 * the state, closing the window and dropping cached video memory before the host's event is
 * raised. StartSelection must run first, since the other methods use SelectionWindow.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Selection.State;
using Selection.UI;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;

namespace Selection
{
    /// <summary>
    /// The context of the selection states: it opens the selection window over the desktop snapshot, starts the
    /// state the settings ask for, switches states, and reports the result to the host.
    /// </summary>
    public class RegionSelectionProvider : ISelectionProvider
    {
        private readonly IScreenBitmap _screenBitmap;
        private readonly ISelectionWindowFactory _selectionWindowFactory;
        /// <summary>
        /// Null before the first state and again after the selection ends, which is why ChangeState
        /// and EndSelection both use the null-conditional call.
        /// </summary>
        private SelectionState _currentState;

        public event EventHandler<SelectionEventArgs> SelectionCompleted;
        public event EventHandler SelectionCanceled;

        public IScreenFinder ScreenFinder { get; }
        public IWindowFinder WindowFinder { get; }
        public IObjectFinder ObjectFinder { get; }
        public IScrollDetector ScrollDetector { get; }
        public SelectionWindowSettings SelectionWindowSettings { get; }
        public SelectionCommonViewModel CommonViewModel { get; } = new SelectionCommonViewModel();
        public ISelectionWindow SelectionWindow { get; private set; }

        public RegionSelectionProvider(IScreenFinder screenFinder, IWindowFinder windowFinder, IScreenBitmap screenBitmap, ISelectionWindowFactory selectionWindowFactory,
            IObjectFinder objectFinder, IScrollDetector scrollDetector, SelectionWindowSettings selectionWindowSettings)
        {
            ScreenFinder = screenFinder;
            WindowFinder = windowFinder;
            _screenBitmap = screenBitmap;
            _selectionWindowFactory = selectionWindowFactory;
            ObjectFinder = objectFinder;
            ScrollDetector = scrollDetector;
            SelectionWindowSettings = selectionWindowSettings;
        }

        public void StartSelection()
        {
            var settings = SelectionWindowSettings;
            // The switch to software-only rendering applies to the whole process and is not
            // reverted when the selection ends.
            if (Direct3DSoftwareRenderingDetector.IsSoftwareRenderingBetterThanHardwareRendering())
            {
                RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
            }
            SoftwareRenderingDetectionBehavior.ForceDisable = settings.IsForceDisableVisualEffects;

            CommonViewModel.DesktopBitmapSource = _screenBitmap.GetCurrentBitmap();
            CommonViewModel.SelectionMode = settings.Mode;
            CommonViewModel.IsRegionSelectionAllowed = settings.IsRegionSelectionAllowed;
            CommonViewModel.IsHelpAllowed = settings.IsHelpAllowed;
            CommonViewModel.IsHelpExpanded = settings.IsHelpExpanded;
            // A feature shows as on only when it is both allowed and enabled; for example allowed
            // false with enabled true leaves the magnifier off.
            CommonViewModel.IsMagnifierEnabled = settings.IsMagnifierAllowed && settings.IsMagnifierEnabled;
            CommonViewModel.IsGuidelinesEnabled = settings.IsGuidelinesAllowed && settings.IsGuidelinesEnabled;
            CommonViewModel.UpdateSelectionPointCommand = new RelayCommand<Point>(UpdateSelectionPoint);
            // The toggled value is written to both the view model and the settings object passed
            // in, so the choice outlives this selection; when the feature is not allowed both end
            // up false.
            CommonViewModel.ToggleMagnifierCommand = new RelayCommand(() => settings.IsMagnifierEnabled = CommonViewModel.IsMagnifierEnabled = settings.IsMagnifierAllowed && !CommonViewModel.IsMagnifierEnabled);
            CommonViewModel.ToggleGuidelinesCommand = new RelayCommand(() => settings.IsGuidelinesEnabled = CommonViewModel.IsGuidelinesEnabled = settings.IsGuidelinesAllowed && !CommonViewModel.IsGuidelinesEnabled);
            // Help expansion has no allowed flag, so this toggle always flips both values.
            CommonViewModel.ToggleHelpExpandedCommand = new RelayCommand(() => settings.IsHelpExpanded = CommonViewModel.IsHelpExpanded = !CommonViewModel.IsHelpExpanded);

            // Top-level-only limits the window search depth to 0; otherwise a depth of 2 is
            // searched.
            WindowFinder.Refresh(settings.IsTopLevelWindowsOnly ? 0 : 2);
            // The window has to exist before the fixed-region state is built, because the fixed
            // size is converted through it.
            SelectionWindow = _selectionWindowFactory.CreateSelectionWindow();

            // The first set flag wins in this order: fixed, freehand, multiple, with autodetect as
            // fallback; for example fixed and freehand both set give the fixed-region state.
            if (settings.IsFixedRegion)
            {
                ChangeState(new SelectionFixedRegionState(this, SelectionWindow.ScreenToWindow(settings.FixedRegionSize)));
            }
            else if (settings.IsFreehandSelection)
            {
                ChangeState(new SelectionFreehandRegionState(this));
            }
            else if (settings.IsMultipleRegion)
            {
                ChangeState(new SelectionMultiRegionState(this, new System.Collections.Generic.List<Rect>()));
            }
            else
            {
                ChangeState(new SelectionAutodetectRegionState(this));
            }
        }

        public void ChangeState(SelectionState state)
        {
            // The old state leaves before the new one enters, so its cleanup runs before the new
            // state sets itself up.
            _currentState?.LeaveState();
            _currentState = state;
            _currentState.EnterState();
        }

        public void OnSelectionCompleted(SelectionEventArgs args)
        {
            // Ending comes first, so handlers run after the state has been left and the window
            // closed.
            EndSelection();
            SelectionCompleted?.Invoke(this, args);
        }

        public void OnSelectionCanceled()
        {
            EndSelection();
            SelectionCanceled?.Invoke(this, EventArgs.Empty);
        }

        private void EndSelection()
        {
            _currentState?.LeaveState();
            _currentState = null;
            SelectionWindow.Close();
            VideoMemoryInvalidateCache.InvalidateCache();
        }

        /// <summary>Follows the cursor (window coordinates) and the monitor under it.</summary>
        private void UpdateSelectionPoint(Point pt)
        {
            CommonViewModel.SelectionPoint = pt;
            // The point is turned into screen pixels to find its monitor, and that monitor's
            // rectangle is turned back into window units for display.
            var screenRect = ScreenFinder.GetScreenRectFromPoint(SelectionWindow.WindowToScreen(pt));
            CommonViewModel.SelectionScreenRect = new RectangleViewModel(SelectionWindow.ScreenToWindow(screenRect));
        }
    }
}
