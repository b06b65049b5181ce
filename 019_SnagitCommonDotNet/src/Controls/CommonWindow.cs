/*
 * Gives a window its own chrome from a control template. OnApplyTemplate finds the root element,
 * the maximize/restore toggle and the close button. Three update methods then show or collapse the
 * minimize, maximize and eight resize-thumb parts from ResizeMode, ResizeType and
 * HideMinimizeButton, and set the root margin from WindowState. The same updates rerun on every
 * ResizeMode change, through a property-descriptor listener that OnClosed detaches, while
 * StateChanged reruns only the margin and toggle update. The close button runs CloseButtonCommand,
 * or with no command a WindowCloser built from CloseButtonDialogResult; this wiring is redone on
 * Loaded and on each command change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Behaviors;
using SnagitCommonDotNet.Utilities;
using System.Windows.Input;
using System.Windows.Media;
using WPFCommonControls;
using WPFCommonControls.AttachedBehaviors;
using WPFCommonControls.Themes;

namespace SnagitCommonDotNet.Controls
{
    /// <summary>
    /// These are the part names the lookups below ask for; every lookup casts with "as", so a part
    /// that is absent or of another type comes back null and is skipped rather than throwing.
    /// </summary>
    [TemplatePart(Name = "PART_Root", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Minimize", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_MaximizeRestore", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "PART_Close", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_ResizeThumbLeft", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_ResizeThumbTop", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_ResizeThumbRight", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_ResizeThumbBottom", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_ResizeThumbTL", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_ResizeThumbTR", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_ResizeThumbBR", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_ResizeThumbBL", Type = typeof(Thumb))]
	// ReSharper disable once InconsistentNaming
	public class CommonWindow : Window
    {
		/// <summary>
		/// The default of null selects the WindowCloser path; the change callback rewires the close
		/// button whenever the value is set.
		/// </summary>
		public static readonly DependencyProperty CloseButtonCommandProperty =
			DependencyProperty.Register(nameof(CloseButtonCommand),
				typeof(ICommand),
				typeof(CommonWindow),
				new PropertyMetadata(null, OnCloseButtonCommandChanged));

		/// <summary>
		/// Nothing in this class reads this value or reacts to its changes.
		/// </summary>
		public static readonly DependencyProperty CloseButtonVisibilityProperty =
            DependencyProperty.Register(nameof(CloseButtonVisibility),
                typeof(Visibility),
                typeof(CommonWindow),
                new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty TitleBarBrushProperty =
            DependencyProperty.Register(
                nameof(TitleBarBrush),
                typeof(Brush),
                typeof(CommonWindow), 
                new PropertyMetadata(null));

        public static readonly DependencyProperty TitleBarVisibilityProperty =
            DependencyProperty.Register(
                nameof(TitleBarVisibility),
                typeof(Visibility),
                typeof(CommonWindow),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Gets or sets the title text visibility.
        /// </summary>
        /// <value>
        /// The title text visibility.
        /// </value>
        public static readonly DependencyProperty TitleTextVisibilityProperty =
            DependencyProperty.Register(
                nameof(TitleTextVisibility),
                typeof(Visibility),
                typeof(CommonWindow),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// The default of zero gives square corners.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(
                nameof(CornerRadius),
                typeof(CornerRadius),
                typeof(CommonWindow),
                new PropertyMetadata(new CornerRadius(0)));

        /// <summary>
        /// This is a plain CLR property with no notification, read only when UpdateCloseButtonLogic
        /// creates a WindowCloser, so a later change reaches the button only on the next rewiring.
        /// </summary>
        public bool? CloseButtonDialogResult { get; set; }
        /// <summary>
        /// There is no change callback; the value is read only in UpdateMinimizeMaximizeButtons, so
        /// a change shows only after the next template application or ResizeMode change.
        /// </summary>
        public static readonly DependencyProperty HideMinimizeButtonProperty =
            DependencyProperty.Register(nameof(HideMinimizeButton),
                typeof(bool),
                typeof(CommonWindow),
                new PropertyMetadata(false));

		/// <summary>
		/// Get/Set the command to execute when the close button is hit.
		/// </summary>
		public ICommand CloseButtonCommand
		{
			get => (ICommand)GetValue(CloseButtonCommandProperty);
			set => SetValue(CloseButtonCommandProperty, value);
		}

		private static void OnCloseButtonCommandChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
			// The callback is static and shared, so the sender is cast back to reach the instance.
			if (sender is CommonWindow win)
			{
				win.UpdateCloseButtonLogic();
			}
		}

        /// <summary>
        /// Gets or sets the close button visibility.
        /// </summary>
        /// <value>
        /// The close button visibility.
        /// </value>
        public Visibility CloseButtonVisibility
        {
            get { return (Visibility)GetValue(CloseButtonVisibilityProperty); }
            set { SetValue(CloseButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title bar brush.
        /// </summary>
        /// <value>
        /// The title bar brush.
        /// </value>
        public Brush TitleBarBrush
        {
            get { return (Brush)GetValue(TitleBarBrushProperty); }
            set { SetValue(TitleBarBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title bar visibility.
        /// </summary>
        /// <value>
        /// The title bar visibility.
        /// </value>
        public Visibility TitleBarVisibility
        {
            get { return (Visibility)GetValue(TitleBarVisibilityProperty); }
            set { SetValue(TitleBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title text visibility.
        /// </summary>
        /// <value>
        /// The title text visibility.
        /// </value>
        public Visibility TitleTextVisibility
        {
            get { return (Visibility)GetValue(TitleTextVisibilityProperty); }
            set { SetValue(TitleTextVisibilityProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public bool HideMinimizeButton
        {
	        get { return (bool)GetValue(HideMinimizeButtonProperty); }
	        set { SetValue(HideMinimizeButtonProperty, value); }
		}

        /// <summary>
        /// This is a plain property without notification, and the update methods read it only when
        /// they run, so it should be set before the template is applied; corner thumbs and the
        /// maximize button need exactly All.
        /// </summary>
        public WindowResizeType ResizeType { get; set; } = WindowResizeType.All;

        static CommonWindow()
		{
			// Points the default style key at this type, so the themed style that supplies the
			// template with the PART_ names is chosen.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(CommonWindow), new FrameworkPropertyMetadata(typeof(CommonWindow)));
		}

		public CommonWindow()
		{
			// This is only a default set in the constructor; a caller that assigns
			// WindowStartupLocation afterwards overrides it.
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Initialized += OnInitialized;
            Loaded += OnLoaded;
		}

        private void OnInitialized(object sender, EventArgs e)
        {
            BehaviorCollection colBehaviors = Interaction.GetBehaviors(this);

            if (colBehaviors != null)
            {
                // SizeToContent is sampled once, at Initialized; a window switched to Manual later
                // never gets this behavior.
                if (SizeToContent == SizeToContent.Manual)
                {
                    AddBehaviorIfUnique(colBehaviors, new NonClientStateWatcherBehavior());
                }

                // Each of these behaviors is added through AddBehaviorIfUnique, so one already in
                // the collection keeps its place.
                AddBehaviorIfUnique(colBehaviors, new ThemableWindowBehavior());
                AddBehaviorIfUnique(colBehaviors, new CenterChildWindowBehavior());
                AddBehaviorIfUnique(colBehaviors, new EditorChildWindowBehavior());
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
	        UpdateCloseButtonLogic();
        }

		/// <summary>
		/// OfType matches T and its subclasses, so any instance already in the collection wins and
		/// the new one is dropped unused.
		/// </summary>
		private static void AddBehaviorIfUnique<T>(BehaviorCollection collection, T behavior) where T : Behavior
        {
            if (collection.OfType<T>().FirstOrDefault() == null)
            {
                collection.Add(behavior);
            }
        }

		/// <summary>
		/// Update window to respond to close button behavior (or not)
		/// The WindowCloser set the DialogResult when closing the window.
		/// Setting the DialogResult to non-null bad because trying to 
		/// close a Window that is NOT a dialog yields boom!
		/// </summary>
		private void UpdateCloseButtonLogic()
		{
			// Before the template is applied there is no button and nothing happens; the call from
			// OnLoaded repeats the wiring once the part exists.
			if (_closeButton == null)
				return;
			
			// This is assigned even when null, which clears a command set by an earlier call.
			_closeButton.Command = CloseButtonCommand;
				
			var colBehaviors = Interaction.GetBehaviors(_closeButton);
			if (colBehaviors != null)
			{
				// A command and a WindowCloser are kept mutually exclusive: the command path
				// strips the closer and the no-command path adds one.
				if (CloseButtonCommand != null)
				{
					// Remove the windowcloser if there is a close button command

					var closer = colBehaviors.FirstOrDefault(x => x is WindowCloser);
					if (closer != null)
					{
						colBehaviors.Remove(closer);
					}
				}
				else
				{
					// reset the standard windowcloser behavior

					colBehaviors.Add(new WindowCloser { DialogResult = CloseButtonDialogResult });
				}
			}
		}

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            //Get the content part of the window and set the initial margins
            _rootElement = GetTemplateChild("PART_Root") as FrameworkElement;
            // Both fields are cached for UpdateMaximizedState and UpdateCloseButtonLogic; the
            // minimize button and the thumbs are looked up again on each update instead.
            _maximizeRestoreButton = GetTemplateChild("PART_MaximizeRestore") as ToggleButton;
            _closeButton = GetTemplateChild("PART_Close") as ButtonBase;
            // This is the margin for a non-maximized window: 10 when the window is transparent and
            // 0 otherwise.
            _rootElementMargin = AllowsTransparency ? 10 : 0;

            // StateChanged only matters for the margin and toggle, so it is subscribed only when a
            // root part exists and dropped when a new template lacks one.
            if (_rootElement != null)
            {
                StateChanged += OnStateChanged;
			}
			else
			{
                StateChanged -= OnStateChanged;
            }

            // These updates run after the fields above are assigned, because UpdateMaximizedState
            // and the button logic read them.
            UpdateMaximizedState();
            UpdateMinimizeMaximizeButtons();
            UpdateResizeThumbs();

            // The value-changed handler is replaced on every template application and removed when
            // the window closes.
            var resizeModeDescriptor = DependencyPropertyDescriptor
	            .FromProperty(ResizeModeProperty, typeof(Window));
            // Removing before adding keeps exactly one handler when the template is applied more
            // than once.
            resizeModeDescriptor?.RemoveValueChanged(this, OnResizeModeChanged);
            resizeModeDescriptor?.AddValueChanged(this, OnResizeModeChanged);
        }

        private void OnResizeModeChanged(object sender, EventArgs e)
        {
            UpdateMaximizedState();
            UpdateMinimizeMaximizeButtons();
            UpdateResizeThumbs();
        }

        /// <inheritdoc/>
        protected override void OnClosed(EventArgs e)
        {
            // Detaches the listener added in OnApplyTemplate, so the descriptor's handler list no
            // longer refers to this window.
            DependencyPropertyDescriptor
                .FromProperty(ResizeModeProperty, typeof(Window))
                ?.RemoveValueChanged(this, OnResizeModeChanged);
            base.OnClosed(e);
        }

        private void OnStateChanged(object sender, EventArgs e)
        {
            UpdateMaximizedState();
        }

        /// <summary>
        /// Update button states and element margins as the window is maximized/restored
        /// </summary>
        private void UpdateMaximizedState()
        {
            if (_maximizeRestoreButton != null)
            {
                // The toggle reads as checked for both Maximized and Minimized, because the test
                // is only "not Normal".
                _maximizeRestoreButton.IsChecked = WindowState != WindowState.Normal;
            }

            if (_rootElement != null)
            {
                // For example, a maximized window gets 5, a normal transparent window gets 10, and
                // a minimized opaque window gets 0.
                _rootElement.Margin = new Thickness(WindowState == WindowState.Maximized ? 5.0 : _rootElementMargin);
            }
        }

        /// <summary>
        /// Update min/max buttons based on the window resize mode.
        /// </summary>
        private void UpdateMinimizeMaximizeButtons()
        {
            // Looked up on every call rather than cached, so a missing part only skips its
            // visibility change.
            ButtonBase minimize = GetTemplateChild("PART_Minimize") as ButtonBase;
            // This stays false unless the window can resize and ResizeType is exactly All; for
            // example, CanResize with a horizontal-only type hides maximize.
            bool maximizeEnabled = false;

            switch (ResizeMode)
            {
                // Only the minimize button is collapsed here; maximize falls to the else branch
                // below because maximizeEnabled is still false.
                case ResizeMode.NoResize:
                    //Set both buttons to collapsed
                    SetVisibility(minimize, Visibility.Collapsed);
                    break;
                case ResizeMode.CanMinimize:
	                SetVisibility(minimize, HideMinimizeButton ? Visibility.Collapsed : Visibility.Visible);
                    break;
                case ResizeMode.CanResize:
                case ResizeMode.CanResizeWithGrip:
	                SetVisibility(minimize, HideMinimizeButton ? Visibility.Collapsed : Visibility.Visible);
					maximizeEnabled = ResizeType == WindowResizeType.All;
                    break;
            }

            if (maximizeEnabled)
            {
                SetVisibility(_maximizeRestoreButton, Visibility.Visible);
			}
            else
            {
                /* Force to no maximize - User can still resize if one dimension is allowed */
	            this.DisableMaximize();
	            // The button is collapsed after DisableMaximize so no maximize control shows for a
	            // window that cannot fully resize.
	            SetVisibility(_maximizeRestoreButton, Visibility.Collapsed);
            }
        }

        /// <summary>
        /// Hook up the resize thumbnail sides if the ResizeMode allows
        /// </summary>
        private void UpdateResizeThumbs()
        {
            var thumbLeft = GetTemplateChild("PART_ResizeThumbLeft") as Thumb;
            var thumbTop = GetTemplateChild("PART_ResizeThumbTop") as Thumb;
            var thumbRight = GetTemplateChild("PART_ResizeThumbRight") as Thumb;
            var thumbBottom = GetTemplateChild("PART_ResizeThumbBottom") as Thumb;
            var thumbTopLeft = GetTemplateChild("PART_ResizeThumbTL") as Thumb;
            var thumbTopRight = GetTemplateChild("PART_ResizeThumbTR") as Thumb;
            var thumbBottomRight = GetTemplateChild("PART_ResizeThumbBR") as Thumb;
            var thumbBottomLeft = GetTemplateChild("PART_ResizeThumbBL") as Thumb;

            // Everything is collapsed first, so a change that narrows resizing hides thumbs that
            // an earlier call showed.
            SetVisibility(thumbLeft, Visibility.Collapsed);
            SetVisibility(thumbTop, Visibility.Collapsed);
            SetVisibility(thumbRight, Visibility.Collapsed);
            SetVisibility(thumbBottom, Visibility.Collapsed);
            SetVisibility(thumbTopLeft, Visibility.Collapsed);
            SetVisibility(thumbTopRight, Visibility.Collapsed);
            SetVisibility(thumbBottomRight, Visibility.Collapsed);
            SetVisibility(thumbBottomLeft, Visibility.Collapsed);

            // These two modes keep every thumb hidden whatever ResizeType says.
            if (ResizeMode == ResizeMode.NoResize || ResizeMode == ResizeMode.CanMinimize)
                return;

            // Edge thumbs follow the individual flags: Horizontal shows left and right, and
            // Vertical shows top and bottom.
            if (ResizeType.HasFlag(WindowResizeType.Horizontal))
            {
                SetVisibility(thumbLeft, Visibility.Visible);
                SetVisibility(thumbRight, Visibility.Visible);
            }

            if (ResizeType.HasFlag(WindowResizeType.Vertical))
            {
                SetVisibility(thumbTop, Visibility.Visible);
                SetVisibility(thumbBottom, Visibility.Visible);
            }

            // Corner thumbs need ResizeType to equal All exactly, not just to contain a flag.
            if (ResizeType == WindowResizeType.All)
            {
                SetVisibility(thumbTopLeft, Visibility.Visible);
                SetVisibility(thumbTopRight, Visibility.Visible);
                SetVisibility(thumbBottomRight, Visibility.Visible);
                SetVisibility(thumbBottomLeft, Visibility.Visible);
            }
        }

        /// <summary>
        /// The null check lets every update method pass template parts straight from
        /// GetTemplateChild.
        /// </summary>
        private static void SetVisibility(UIElement element, Visibility visibility)
        {
            if (element != null)
            {
                element.Visibility = visibility;
            }
        }

        private FrameworkElement _rootElement;
        private ToggleButton _maximizeRestoreButton;
        private ButtonBase _closeButton;
        /// <summary>
        /// This holds 10 or 0, set in OnApplyTemplate from AllowsTransparency.
        /// </summary>
        private int _rootElementMargin;
    }
}
