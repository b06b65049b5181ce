using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.IUE.Interfaces;
using ObsaDex.Win32;
using WPFCommonViewModel.ViewModel;
using Application = System.Windows.Application;

namespace SnagitCommonDotNet.IUE
{
	/// <summary>
	/// Dims the parent app window except for registered highlight rectangles, and relays clicks,
	/// Enter, Escape, Alt+F4 and activation changes as events. One overlay window is created lazily
	/// and reused until CloseSpotlight.
	/// </summary>
	public class SpotlightVm : ViewModelBase, ISpotlightVm
	{
		private readonly IParentWindowWrapper _parentWindowWrapper;

		private readonly SnagitProcess _snagitProcess;

		//The spotlight window itself
		private SpotlightWindow _spotlightWindow;

		//The geometry created once all highlights are created to put together the spotlight
		private GeometryGroup _spotlightGeometry;

		//State of whether the spotlight is in the process of closing
		private bool _alreadyClosing;

		public nint ParentWindowHandle
		{
			get
			{
				//We need to wait to grab the parent window until it's actually loaded up, in order to ensure we get the right UI Hierarchy
				//for finding the DPI
				if (_parentWindowHandle == IntPtr.Zero)
				{
					// The handle is cached only once it is non-zero, so a read before the parent
					// is loaded retries on the next access instead of caching zero.
					_parentWindowHandle = _parentWindowWrapper.Handle;
				}

				return _parentWindowHandle;
			}
			set => _parentWindowHandle = value;
		}

		private DrawingBrush _spotlightBrush;

		public DrawingBrush SpotlightBrush
		{
			get => _spotlightBrush;
			set => SetProperty(ref _spotlightBrush, value);
		}

		//Event for when a spotlight element has been clicked ON
		public event RoutedEventHandler SpotlightClicked;
		public event RoutedEventHandler SpotlightParentChanged;
		public event RoutedEventHandler SpotlightEscapeKey;
		public event RoutedEventHandler SpotlightEnterKey;
		public event EventHandler SpotlightDeactivated;
		public event EventHandler SpotlightActivated;

		nint _parentWindowHandle;

		/// <summary>
		/// This is the dictionary of spotlights for each path to narrow down the size of spotlights at a time.
		/// </summary>
		Dictionary<OnboardingEnum, Dictionary<int, List<CoachmarkSpotlightMarker>>> _spotlightMarkerDictionary = new Dictionary<OnboardingEnum, Dictionary<int, List<CoachmarkSpotlightMarker>>>();

		public SpotlightVm(IParentWindowWrapper parentWindowWrapper, IDotNetAppUtils utils)
		{
			_parentWindowWrapper = parentWindowWrapper;
			_spotlightGeometry = new GeometryGroup();

			// A null utils has no application type and falls to the default branch, so
			// construction throws.
			switch (utils?.ApplicationType())
			{
				case ApplicationType.Common:
				case ApplicationType.Capture:
					_snagitProcess = SnagitProcess.Capture;
					break;
				case ApplicationType.Editor:
					_snagitProcess = SnagitProcess.Editor;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void SpotlightWindowOnKeyDown(object sender, KeyEventArgs e)
		{
			if (e==null || _spotlightWindow == null)
			{
				return;
			}

			switch (e.Key)
			{
				case Key.Return:
					{
						SpotlightEnterKey?.Invoke(this, e);
						e.Handled = true;
					}
					break;
				case Key.Escape:
					{
						SpotlightEscapeKey?.Invoke(this, e);
						e.Handled = true;
					}
					break;
				// With Alt held, WPF reports Key.System and puts the real key in SystemKey. Alt+F4
				// is routed to the Escape event so the tour ends through its own handler rather
				// than only closing the overlay.
				case Key.System:
				{
					if (e.SystemKey == Key.F4)
					{
						SpotlightEscapeKey?.Invoke(this, e);
						e.Handled = true;
					}
				}
					break;
			}
		}

		//Creates a highlight shape and stores it into the spotlight path
		public void RegisterSpotlightMarker(CoachmarkSpotlightMarker spotlightMarker)
		{
			if (!_spotlightMarkerDictionary.ContainsKey(spotlightMarker.WalkthroughModeEnum))
			{
				_spotlightMarkerDictionary.Add(spotlightMarker.WalkthroughModeEnum, new Dictionary<int, List<CoachmarkSpotlightMarker>>());
			}

			if (!_spotlightMarkerDictionary[spotlightMarker.WalkthroughModeEnum].ContainsKey(spotlightMarker.StepIndex))
			{
				_spotlightMarkerDictionary[spotlightMarker.WalkthroughModeEnum].Add(spotlightMarker.StepIndex, new List<CoachmarkSpotlightMarker>());
			}

			// Markers with an empty name never match, so each is appended. A named marker replaces
			// an earlier one with the same name in the same path and step.
			var existingSpotlightIndex = _spotlightMarkerDictionary[spotlightMarker.WalkthroughModeEnum][spotlightMarker.StepIndex].FindIndex(sm => sm.Name != string.Empty && sm.Name == spotlightMarker.Name);
			
			if (existingSpotlightIndex >= 0)
			{
				_spotlightMarkerDictionary[spotlightMarker.WalkthroughModeEnum][spotlightMarker.StepIndex][existingSpotlightIndex] = spotlightMarker;
			}
			else
			{
				_spotlightMarkerDictionary[spotlightMarker.WalkthroughModeEnum][spotlightMarker.StepIndex].Add(spotlightMarker);
			}
		}

		//Gets the window rectangle (with padding) that we are going to spotlight on (the main SnagitWindow)
		private Rect GetWindowRect()
		{
			if (!User32.GetWindowRect(ParentWindowHandle, out var windowRect))
			{
				// A failed lookup returns an empty Rect, which ResizeSpotlightToParent treats as
				// "leave the window where it is".
				return new Rect();
			}
			var dpi = new DPI(ParentWindowHandle); //find the DPI for the window we are highlighting so the spotlight rect is the right size
			var main = new Rect(windowRect.Left, windowRect.Top, windowRect.Width, windowRect.Height);
			// GetWindowRect reports device pixels while WPF window positions are in DIPs. At 150%
			// scaling, a 1500-pixel-wide window becomes 1000 DIPs.
			var mainRect = dpi.FromPixels( main);
			if (_snagitProcess == SnagitProcess.Editor)
			{
				// Shrinks each edge by 10 DIPs, so a 1000x800 rect becomes 980x780 starting 10
				// DIPs in.
				mainRect.Inflate(-10, -10);
			}

			return mainRect;
		}



		private void CreateSpotlight()
		{
			if (_spotlightWindow == null)
			{
				_spotlightWindow = new SpotlightWindow();
				_spotlightWindow.DataContext = this;
				_spotlightWindow.Closed += _spotlightWindow_Closed;
			}

			ResizeSpotlightToParent();

			// Focus lets key presses reach SpotlightWindowOnKeyDown.
			_spotlightWindow?.Focus();
		}

		public void OnSpotlightWindowDeactivated()
		{
			// Switching to the parent app's own window does not count as deactivation; only
			// leaving the app raises the event.
			if (!_parentWindowWrapper.IsApplicationActive())
			{
				SpotlightDeactivated?.Invoke(this, new RoutedEventArgs());
			}
		}

		public void ResizeSpotlightToParent()
		{
			var mainRect = GetWindowRect();

			if (mainRect.IsEmpty || _spotlightWindow == null)
			{
				return;
			}
			_spotlightWindow.Top = mainRect.Top;
			_spotlightWindow.Left = mainRect.Left;
			_spotlightWindow.Width = mainRect.Width; 
			_spotlightWindow.Height = mainRect.Height;
		}

		private void _spotlightWindow_Closed(object sender, EventArgs e)
		{
			if (_spotlightWindow != null)
			{
				// Handlers are detached before CloseSpotlight, which re-enters ClearSpotlight and
				// Close; the _alreadyClosing flag stops that loop.
				_spotlightWindow.Closed -= _spotlightWindow_Closed;
				_spotlightWindow.KeyDown -= SpotlightWindowOnKeyDown;
			}

			CloseSpotlight();
		}

		//Clears the spotlight path
		public void ClearSpotlight()
		{
			// ClearSpotlight starts a fresh geometry group and removes every click button and
			// image from the previous step. The first child is a full-window rectangle, and each
			// later rectangle is XORed out of it by GeometryGroup's default EvenOdd fill rule,
			// which leaves holes in the dim mask.
			_spotlightGeometry = new GeometryGroup();
			CreateSpotlight();
			if (_spotlightWindow != null)
			{
				// The list is copied before the loop because removing children while enumerating
				// Children would throw.
				var buttonList = _spotlightWindow?.SpotlightCanvas?.Children?.OfType<Button>()?.ToList();

				foreach (var element in buttonList)
				{
					element.Click -= SpotlightButtonClicked;
					_spotlightWindow?.SpotlightCanvas?.Children?.Remove(element);
				}

				var imageList = _spotlightWindow?.SpotlightCanvas?.Children?.OfType<Image>()?.ToList();
				foreach (var element in imageList)
				{
					_spotlightWindow?.SpotlightCanvas?.Children?.Remove(element);
				}

				_spotlightGeometry.Children.Add(new RectangleGeometry(new Rect(0,0, _spotlightWindow.Width, _spotlightWindow.Height)));

				SpotlightBrush = new DrawingBrush(new GeometryDrawing(Brushes.White, null, _spotlightGeometry));

				_spotlightWindow.MainRect.OpacityMask = SpotlightBrush;
			}
		}

		//Adds a highlight item to the spotlight path
		private void AddHighlight(CoachmarkSpotlightMarker highlightedElement)
		{
			// The rect is computed relative to the overlay, so the overlay must already be
			// positioned over the parent.
			var currentRect = highlightedElement.GetRect(_spotlightWindow);
			if (_spotlightWindow == null || currentRect.IsEmpty)
			{
				return;
			}
			// Lays down the full-window base rectangle that later highlight rectangles cut holes
			// into.
			if (_spotlightGeometry.Children.Count == 0)
			{
				//Appear on top of everything.
				_spotlightGeometry.Children.Add(new RectangleGeometry(new Rect(0,0,_spotlightWindow.Width,_spotlightWindow.Height)));
			}

			if (highlightedElement.SpotlightAsImage)
			{
				// An image-style highlight does not cut a hole. It draws a snapshot of the target
				// over the dim layer, offset by the marker's padding. The rect is then recomputed
				// after the image is added.
				var image = highlightedElement.GetPlacementTargetAsImage(new DPI(ParentWindowHandle));
				_spotlightWindow.SpotlightCanvas.Children.Add(image);
				currentRect = highlightedElement.GetRect(_spotlightWindow);
				Canvas.SetTop(image, currentRect.Y - highlightedElement.Padding.Top);
				Canvas.SetLeft(image, currentRect.X - highlightedElement.Padding.Left);
			}
			else
			{
				_spotlightGeometry.Children.Add(new RectangleGeometry(currentRect));

				SpotlightBrush = new DrawingBrush(new GeometryDrawing(Brushes.White, null, _spotlightGeometry));

				_spotlightWindow.MainRect.OpacityMask = SpotlightBrush;
			}
			//here we add a variant of the invisible spotlight button so that we can set a click event
			//it is important that the button has focus so that keyboard input can get to the window
			//so we cannot make the button IsHitTestVisible = false
			var highlightZoneButton = new Button()
			{
				Template = _spotlightWindow.GetInvisibleButtonTemplate(),
			};

			highlightZoneButton.Click += SpotlightButtonClicked;
			highlightZoneButton.PreviewKeyDown += SpotlightWindowOnKeyDown;
			_spotlightWindow.SpotlightCanvas.Children.Add(highlightZoneButton);
			Canvas.SetTop(highlightZoneButton, currentRect.Y);
			Canvas.SetLeft(highlightZoneButton, currentRect.X);
			highlightZoneButton.Width = currentRect.Width;
			highlightZoneButton.Height = currentRect.Height;
		}

		public void SpotlightForPathStep(OnboardingEnum path, int step)
		{
			// An unknown path or step leaves the current spotlight as it is rather than clearing
			// it.
			if (!_spotlightMarkerDictionary.ContainsKey(path) || !_spotlightMarkerDictionary[path].ContainsKey(step))
			{
				return;
			}

			ClearSpotlight();

			foreach (var spotlightMarker in _spotlightMarkerDictionary[path][step])
			{
				AddHighlight(spotlightMarker);
			}
		}

		//Shows the spotlight
		public void ShowSpotlight(bool forceToShow)
		{
			if (forceToShow || _parentWindowWrapper.IsVisible)
			{
				// The handle is refreshed on every show, because the parent may have been
				// recreated since the last one.
				ParentWindowHandle = _parentWindowWrapper.Handle;

				CreateSpotlight();

				_spotlightWindow?.Show(ParentWindowHandle);

				if (_spotlightWindow != null)
				{
					// Activated and KeyDown are added on each call, including calls from
					// OnMainWindowChanged, so these handlers can be attached more than once.
					_spotlightWindow.Activated += OnSpotlightActivated;
					_spotlightWindow.KeyDown += SpotlightWindowOnKeyDown;
				}
			}
			

			if (_snagitProcess == SnagitProcess.Editor)
			{				
				// Removing a handler before adding it keeps a single subscription across repeated
				// calls.
				Application.Current.MainWindow.SizeChanged -= OnMainWindowChanged;
				Application.Current.MainWindow.Loaded -= OnMainWindowChanged;
				Application.Current.MainWindow.ContentRendered -= OnMainWindowChanged;
				Application.Current.MainWindow.SizeChanged += OnMainWindowChanged;
				Application.Current.MainWindow.Loaded += OnMainWindowChanged;
				Application.Current.MainWindow.ContentRendered += OnMainWindowChanged;
			}

		}

		private void OnSpotlightActivated(object sender, EventArgs e)
		{
			SpotlightActivated?.Invoke(this, e);
		}

		// Resize Spotlight when the main snagit window is getting moved around or resized
		// We do this because in a WindowsVista WPF app, we can not get Window messages until
		// the window is done resizing or moving. This allows us to update the Spotlight in real time.
		private void OnMainWindowChanged(object sender, EventArgs e)
		{
			// Passing false re-shows the spotlight only while the parent is visible.
			ShowSpotlight(false);
			SpotlightParentChanged?.Invoke(this, new RoutedEventArgs());
		}


		public void MakeSpotlightTopmost()
		{
			if (_spotlightWindow == null)
			{
				return;
			}
			_spotlightWindow.Topmost = true;
		}


		public void MakeSpotlightNotTopmost()
		{
			if (_spotlightWindow == null)
			{
				return;
			}
			_spotlightWindow.Topmost = false;
		}

		public void ActivateSpotlightWindow()
		{
			if (_spotlightWindow == null)
			{
				return;
			}

			_spotlightWindow.Activate();
		}

		//Closes the spotlight
		public void CloseSpotlight()
		{
			// Guards against re-entry, since Close raises Closed and that calls back into this
			// method.
			if (_alreadyClosing)
			{
				return;
			}
			_alreadyClosing = true;

			if (_snagitProcess == SnagitProcess.Editor)
			{
				Application.Current.MainWindow.SizeChanged -= OnMainWindowChanged;
				Application.Current.MainWindow.Loaded -= OnMainWindowChanged;
				Application.Current.MainWindow.ContentRendered -= OnMainWindowChanged;
			}

			ClearSpotlight();

			_spotlightWindow?.Close();
			_spotlightWindow = null;
			// Resets the cached handle so the next show reads the parent afresh.
			_parentWindowHandle = IntPtr.Zero;
			_alreadyClosing = false;
		}

		public Window GetSpotlight()
		{
			return _spotlightWindow;
		}

		private void SpotlightButtonClicked(object sender, RoutedEventArgs e)
		{
			SpotlightClicked?.Invoke(this, e);
		}


		//Note: We cannot move these to the ISpotlightVm interface as declaring static fields does not work in an interface.

		//Sets the routed event for when the spotlight item is clicked on
		public static readonly RoutedEvent SpotlightClickedEvent = EventManager.RegisterRoutedEvent(name: nameof(SpotlightClicked), routingStrategy: RoutingStrategy.Bubble, handlerType: typeof(RoutedEventHandler), ownerType: typeof(ISpotlightVm));
		public static readonly RoutedEvent SpotlightParentChangedEvent = EventManager.RegisterRoutedEvent(name: nameof(SpotlightParentChanged), routingStrategy: RoutingStrategy.Bubble, handlerType: typeof(RoutedEventHandler), ownerType: typeof(ISpotlightVm));
		public static readonly RoutedEvent SpotlightEscapeKeyEvent = EventManager.RegisterRoutedEvent(name: nameof(SpotlightEscapeKey), routingStrategy: RoutingStrategy.Bubble, handlerType: typeof(RoutedEventHandler), ownerType: typeof(ISpotlightVm));
		public static readonly RoutedEvent SpotlightEnterKeyEvent = EventManager.RegisterRoutedEvent(name: nameof(SpotlightEnterKey), routingStrategy: RoutingStrategy.Bubble, handlerType: typeof(RoutedEventHandler), ownerType: typeof(ISpotlightVm));
	}
}
