/*
 * Draws a magnifier beside a crosshair point that ignores hit-testing: a circular loupe showing an
 * enlarged patch of the captured bitmap around Point, a grid and mini-crosshairs, the rounded
 * selection size as text, and optional help text. Most dependency properties route changes to
 * UpdatePoint, which waits until Image, SelectionRectangle, Screen and Point are all set. It then
 * asks MagnifierPositioner for layout rectangles and offsets six stacked drawing visuals,
 * rebuilding cached drawings only when scale, text, orientation or color differ from the stored
 * _old values. While loaded, a 50 ms timer fades the control out when the point moves fast and
 * back in once it settles.
 */
using Common.UtilityClasses;
using MonitorAware.MonitorAware.Models;
using MonitorAware.MonitorAware.Windows;
using MonitorAware.Models;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ObsaDex.Win32;

namespace Selection.UI
{
	/// <summary>
	/// Hosts its own visual children in a VisualCollection instead of a template, and exposes them
	/// to WPF through VisualChildrenCount and GetVisualChild.
	/// </summary>
	public class Magnifier : FrameworkElement
	{
		/// <summary>
		/// Rect.Empty keeps UpdatePoint from drawing until a selection exists; the rounded width
		/// and height of this rect become the dimensions text.
		/// </summary>
		public static readonly DependencyProperty SelectionRectangleProperty =
			DependencyProperty.Register(
					nameof(SelectionRectangle),
					typeof(Rect),
					typeof(Magnifier),
					new FrameworkPropertyMetadata(Rect.Empty, FrameworkPropertyMetadataOptions.AffectsRender, OnUpdatePoint));

		/// <summary>
		/// The infinite default size marks the screen as unset, and UpdatePoint returns early while
		/// either dimension is infinite; once set, it is the bounds the positioner must fit inside.
		/// </summary>
		public static readonly DependencyProperty ScreenProperty =
			DependencyProperty.Register(
					nameof(Screen),
					typeof(Rect),
					typeof(Magnifier),
					new FrameworkPropertyMetadata(new Rect(0, 0, double.PositiveInfinity, double.PositiveInfinity), FrameworkPropertyMetadataOptions.None, OnUpdatePoint));

		/// <summary>
		/// Has no change callback; the fade timer reads it on each tick, so a change takes effect
		/// within about 50 ms.
		/// </summary>
		public static readonly DependencyProperty AutoFadeProperty =
			DependencyProperty.Register(
				nameof(AutoFade),
				typeof(bool),
				typeof(Magnifier),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Has no change callback, so a new bitmap is drawn only when a change to another property
		/// next runs UpdatePoint.
		/// </summary>
		public static readonly DependencyProperty ImageProperty =
			DependencyProperty.Register(
				nameof(Image),
				typeof(BitmapSource),
				typeof(Magnifier),
				new PropertyMetadata(null));

		/// <summary>
		/// Colors the mini-crosshairs; the overlay and crosshairs are redrawn when this differs
		/// from _oldPrimaryColor.
		/// </summary>
		public static readonly DependencyProperty PrimaryColorProperty =
			DependencyProperty.Register(
				nameof(PrimaryColor),
				typeof(Color),
				typeof(Magnifier),
				new FrameworkPropertyMetadata(Color.FromArgb(255, 155, 232, 68), FrameworkPropertyMetadataOptions.AffectsRender, OnUpdatePoint));

		/// <summary>
		/// Infinity on either axis means there is no point yet. The value is converted to pixels to
		/// choose the cropped region, and the fade timer compares successive values of it.
		/// </summary>
		public static readonly DependencyProperty PointProperty =
			DependencyProperty.Register(
				nameof(Point),
				typeof(Point),
				typeof(Magnifier),
				new FrameworkPropertyMetadata(new Point(double.PositiveInfinity, double.PositiveInfinity), FrameworkPropertyMetadataOptions.AffectsRender, OnUpdatePoint));

		/// <summary>
		/// With an infinite anchor the positioner uses no quadrant and takes the first corner that
		/// fits; otherwise the direction from anchor to point can steer it away from a preferred
		/// corner.
		/// </summary>
		public static readonly DependencyProperty AnchorPointProperty =
			DependencyProperty.Register(
				nameof(AnchorPoint),
				typeof(Point),
				typeof(Magnifier),
				new FrameworkPropertyMetadata(new Point(double.PositiveInfinity, double.PositiveInfinity), FrameworkPropertyMetadataOptions.AffectsRender, OnUpdatePoint));

		/// <summary>
		/// Adds the help text and its padding, which enlarges the area the positioner must fit on
		/// screen.
		/// </summary>
		public static readonly DependencyProperty HelpProperty =
			DependencyProperty.Register(
				nameof(Help),
				typeof(bool),
				typeof(Magnifier),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnUpdatePoint));

		#region BoolOptions

		public bool AutoFade
		{
			get => (bool)GetValue(AutoFadeProperty);
			set => SetValue(AutoFadeProperty, value);
		}

		#endregion

		public Point AnchorPoint
		{
			get => (Point)GetValue(AnchorPointProperty);
			set => SetValue(AnchorPointProperty, value);
		}

		public BitmapSource Image
		{
			get => (BitmapSource)GetValue(ImageProperty);
			set => SetValue(ImageProperty, value);
		}

		public Point Point
		{
			get => (Point)GetValue(PointProperty);
			set => SetValue(PointProperty, value);
		}

		public Color PrimaryColor
		{
			get => (Color)GetValue(PrimaryColorProperty);
			set => SetValue(PrimaryColorProperty, value);
		}

		public Rect Screen
		{
			get => (Rect)GetValue(ScreenProperty);
			set => SetValue(ScreenProperty, value);
		}

		public Rect SelectionRectangle
		{
			get => (Rect)GetValue(SelectionRectangleProperty);
			set => SetValue(SelectionRectangleProperty, value);
		}

		public bool Help
		{
			get => (bool)GetValue(HelpProperty);
			set => SetValue(HelpProperty, value);
		}

		/// <summary>
		/// Null means no fade is in effect; true or false is the direction last started, which lets
		/// StartFadeAnimation ignore repeated requests.
		/// </summary>
		private bool? _fadingIn;
		private Storyboard _storyboardFade;
		private readonly VisualCollection _children;
		private DrawingVisualEx _magnifierImage;
		private readonly DrawingVisualEx _magnifierUnderlay;
		private readonly DrawingVisualEx _magnifierOverlay;
		private readonly DrawingVisualEx _magnifierMiniCrosshairs;
		private readonly DrawingVisualEx _dimensionsText;
		private readonly DrawingVisualEx _helpText;
		private readonly Typeface _typefaceArial;
		/// <summary>
		/// Compared with each new scale; a difference forces every cached drawing to be rebuilt.
		/// </summary>
		private Scale _oldScale;
		/// <summary>
		/// Infinity means the timer has no previous sample yet, so the first tick seeds it with the
		/// current Point.
		/// </summary>
		private Point _lastPoint = new Point(double.PositiveInfinity, double.PositiveInfinity);
		private Rect _oldSelectionRectangle;
		private Rect _oldScreen;
		private string _oldDimensionsText = string.Empty;
		private string _oldHelpText = string.Empty;
		private readonly MagnifierPositioner _magnifierPositioner = new MagnifierPositioner();
		/// <summary>
		/// Starts null so the first UpdatePoint always draws the underlay.
		/// </summary>
		private MagnifierOrientation? _oldOrientation;
		/// <summary>
		/// Created once; its Tick handler is attached on Loaded and detached on Unloaded, so
		/// repeated load cycles do not stack handlers.
		/// </summary>
		private readonly DispatcherTimer _fadeSpeedTimer = new DispatcherTimer();
		private Color _oldPrimaryColor;

		public Magnifier()
		{
			_children = new VisualCollection(this);
			// Mouse input passes through the magnifier to whatever lies beneath it.
			IsHitTestVisible = false;

			_magnifierUnderlay = new DrawingVisualEx { EdgeMode = EdgeMode.Unspecified };
			// Nearest-neighbor scaling keeps each captured pixel a sharp square when enlarged, so
			// the grid lines up with real pixels.
			_magnifierImage = new DrawingVisualEx { BitmapScalingMode = BitmapScalingMode.NearestNeighbor, EdgeMode = EdgeMode.Unspecified };
			_magnifierOverlay = new DrawingVisualEx { EdgeMode = EdgeMode.Unspecified };
			_magnifierMiniCrosshairs = new DrawingVisualEx { EdgeMode = EdgeMode.Unspecified };
			_dimensionsText = new DrawingVisualEx { EdgeMode = EdgeMode.Unspecified, TextRenderingMode = TextRenderingMode.ClearType };
			_helpText = new DrawingVisualEx { EdgeMode = EdgeMode.Unspecified, TextRenderingMode = TextRenderingMode.ClearType };
			_typefaceArial = new Typeface(new FontFamily("Arial"), FontStyles.Normal, FontWeights.Regular, FontStretches.Normal);

			// Add order is z-order: the underlay sits at the bottom, then the image, grid,
			// crosshairs, and the two texts on top.
			_children.Add(_magnifierUnderlay);
			_children.Add(_magnifierImage);
			_children.Add(_magnifierOverlay);
			_children.Add(_magnifierMiniCrosshairs);
			_children.Add(_dimensionsText);
			_children.Add(_helpText);

			Loaded += Magnifier_Loaded;
			Unloaded += Magnifier_Unloaded;
		}

		/// <summary>
		/// After Unloaded has emptied the collection and nulled _magnifierImage, this re-creates
		/// only the image visual and re-adds all six in the same order; the readonly visuals keep
		/// their last drawings.
		/// </summary>
		private void Magnifier_Loaded(object sender, RoutedEventArgs e)
		{
			if (_magnifierImage == null)
			{
				_magnifierImage = new DrawingVisualEx { BitmapScalingMode = BitmapScalingMode.NearestNeighbor, EdgeMode = EdgeMode.Unspecified };
				_children.Add(_magnifierUnderlay);
				_children.Add(_magnifierImage);
				_children.Add(_magnifierOverlay);
				_children.Add(_magnifierMiniCrosshairs);
				_children.Add(_dimensionsText);
				_children.Add(_helpText);
			}

			// The 50 ms interval is the sampling period for the movement test in the tick handler.
			_fadeSpeedTimer.Interval = TimeSpan.FromMilliseconds(50);
			_fadeSpeedTimer.Tick += _fadeSpeedTimer_Tick;
			_fadeSpeedTimer.Start();
		}

		/// <summary>
		/// Clears the image drawing and drops the Image reference so the captured bitmap is not
		/// held while unloaded.
		/// </summary>
		private void Magnifier_Unloaded(object sender, RoutedEventArgs e)
		{
			if (_magnifierImage != null)
			{
				_magnifierImage.Clear();
				_children.RemoveRange(0, _children.Count);
				_magnifierImage = null;
				Image = null;
			}

			_fadeSpeedTimer.Tick -= _fadeSpeedTimer_Tick;
			_fadeSpeedTimer.Stop();
		}

		/// <summary>
		/// Measures how far Point moved since the last tick. For example, moving from (100,100) to
		/// (106,108) is a distance of exactly 10, which is not under 10, so the control fades out;
		/// smaller moves fade it back in.
		/// </summary>
		private void _fadeSpeedTimer_Tick(object sender, EventArgs e)
		{
			if (!IsInitialized)
				return;

			// Fading runs only with AutoFade on, hardware rendering, and no battery power;
			// otherwise the else branch restores full opacity.
			if (AutoFade && !SoftwareRenderingDetectionBehavior.GetIsSoftwareRendering(this) && !PowerDetectionBehavior.GetIsOnBattery(this))
			{
				if (double.IsPositiveInfinity(_lastPoint.X))
				{
					_lastPoint = Point;
				}

				if (Math.Sqrt(Math.Pow(Point.X - _lastPoint.X, 2) + Math.Pow(Point.Y - _lastPoint.Y, 2)) < 10)
				{
					StartFadeAnimation(true);
				}
				else
				{
					StartFadeAnimation(false);
				}

				// Saving the sample here makes each comparison cover one timer interval.
				_lastPoint = Point;
			}
			else if (Opacity != 1.0)
			{
				// The storyboard must be stopped first, because a HoldEnd animation would keep
				// overriding a locally set Opacity.
				_storyboardFade?.Stop(this);
				_fadingIn = null;
				Opacity = 1.0;
			}
		}

		/// <summary>
		/// Reuses one storyboard: it stops and clears the old animation before adding a new one. A
		/// fade-in waits 0.25 s and then rises over 0.25 s; a fade-out starts at once.
		/// </summary>
		private void StartFadeAnimation(bool fadeIn)
		{
			// Without this, every tick in the same state would restart the running animation from
			// its beginning.
			if (_fadingIn.HasValue && _fadingIn.Value == fadeIn)
				return;

			if (_storyboardFade == null)
			{
				_storyboardFade = new Storyboard();
			}
			else
			{
				_storyboardFade.Stop(this);
				_storyboardFade.Children.Clear();
			}

			Timeline opacityAnimation = null;
			if (fadeIn)
			{
				opacityAnimation = new DoubleAnimation(1.0, new Duration(TimeSpan.FromSeconds(.25)), FillBehavior.HoldEnd) { BeginTime = TimeSpan.FromSeconds(.25) };
			}
			else
			{
				opacityAnimation = new DoubleAnimation(0.0, new Duration(TimeSpan.FromSeconds(.25)), FillBehavior.HoldEnd);
			}

			Storyboard.SetTarget(opacityAnimation, this);
			Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath(OpacityProperty));
			_storyboardFade.Children.Add(opacityAnimation);
			_fadingIn = fadeIn;

			// Caps the fade at 30 frames per second.
			Timeline.SetDesiredFrameRate(_storyboardFade, 30);

			// Begins as controllable so that the later Stop(this) calls can halt it.
			_storyboardFade.Begin(this, true);
		}

		/// <summary>
		/// Reports the six hosted visuals, or none while unloaded.
		/// </summary>
		protected override int VisualChildrenCount => _children.Count;
		protected override Visual GetVisualChild(int index)
		{
			if (index < 0 || index >= _children.Count)
				throw new ArgumentOutOfRangeException();

			return _children[index];
		}

		/// <summary>
		/// since most changes to our dependency properties affect rendering, this is the master function that handles all the
		/// geometry and position updates for the control.
		/// </summary>
		/// <param name="d">always us</param>
		/// <param name="e">the change details.</param>
		private static void OnUpdatePoint(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((Magnifier)d).UpdatePoint();
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The coupling is on many things that come together to show the magnifier.")]
		private void UpdatePoint()
		{
			// Returns before any drawing while any required input still holds its unset sentinel.
			if (Image == null
				|| SelectionRectangle.IsEmpty
				|| double.IsPositiveInfinity(Screen.Width)
				|| double.IsPositiveInfinity(Screen.Height)
				|| double.IsPositiveInfinity(Point.X)
				|| double.IsPositiveInfinity(Point.Y)
				)
			{
				return;
			}

			//Update our scale information
			var dpi = DpiChecker.GetDpiFromElementPoint(this, Point);
			var scale = new Scale();
			if (dpi != null)
			{
				scale = DpiChecker.GetScaleFromMonitorDpi(dpi.Value);
			}

			var scaleNeedsUpdate = _oldScale != scale;
			_oldScale = scale;

			Size magnifierSize = new Size(100 * scale.X, 100 * scale.Y), magnifierPadding = new Size(10 * scale.X, 10 * scale.Y);

			DrawingContext drawingContext = null;

			//Update the help text information
			var helpTextString = Help ? CommonManagedRes.Selection.MagnifierHelpText : string.Empty;
			FormattedText helpTextFormatted = new FormattedText(
				helpTextString,
				CultureInfo.CurrentCulture,
				FlowDirection.LeftToRight,
				_typefaceArial,
				14 * scale.Y,
				Brushes.White,
				VisualTreeHelper.GetDpi(this).PixelsPerDip);
			// The text box is the text size plus 10 wide and 5 tall, which leaves 5 on each side
			// and 2.5 above and below once the text is centered.
			Size helpTextSize = Help
				? new Size(helpTextFormatted.Width + 10 * scale.X, helpTextFormatted.Height + 5 * scale.Y)
				: new Size(0, 0);
			Size helpPadding = Help ? magnifierPadding : new Size(0, 0);

			//Rendering the help text
			if (scaleNeedsUpdate || _oldHelpText != helpTextString)
			{
				_oldHelpText = helpTextString;
				drawingContext = _helpText.RenderOpen();
				if (helpTextString != string.Empty)
				{
					SolidColorBrush helpTextBackgroundBrush = new SolidColorBrush(Color.FromArgb(192, 0, 0, 0));
					CornerRadius helpTextBackgroundCornerRadius = new CornerRadius(5 * scale.X);
					drawingContext.DrawRoundedRectangle(helpTextBackgroundBrush, null, new Rect(0, 0, helpTextSize.Width, helpTextSize.Height), helpTextBackgroundCornerRadius);
					drawingContext.DrawText(helpTextFormatted, new Point((helpTextSize.Width - helpTextFormatted.Width) / 2, (helpTextSize.Height - helpTextFormatted.Height) / 2));
				}
				drawingContext.Close();
			}

			//Update the dimensions text information
			var magnifierTextString = string.Format("{0} x {1}", Math.Round(SelectionRectangle.Width), Math.Round(SelectionRectangle.Height));

			// This is formatted on every call because its measured size feeds the positioner even
			// when the drawing is reused. For example, a 123.6 by 45.2 selection reads "124 x 45".
			FormattedText magnifierTextFormatted = new FormattedText(
				magnifierTextString,
				CultureInfo.CurrentCulture,
				FlowDirection.LeftToRight,
				_typefaceArial,
				 11 * scale.Y,
				Brushes.White,
				VisualTreeHelper.GetDpi(this).PixelsPerDip);

			//Update the dimensions text if it's a different string
			if ((_oldDimensionsText != magnifierTextString) || scaleNeedsUpdate)
			{
				// The text is drawn at the origin; where it appears is set only through the
				// visual's Offset.
				drawingContext = _dimensionsText.RenderOpen();
				drawingContext.DrawText(magnifierTextFormatted, new Point(0, 0));
				drawingContext.Close();
				_oldDimensionsText = magnifierTextString;
			}

			// The positioner centers this text inside a container 25 units tall, scaled, placed
			// under or over the magnifier.
			Size magnifierTextSize = new Size(magnifierTextFormatted.Width, magnifierTextFormatted.Height);
			var magnifierTextContainerHeight = 25 * scale.Y;

			//this gets the position, and the safe boundaries we have to start using positioning
			_magnifierPositioner.GetMagnifierPosition(Point, AnchorPoint, magnifierSize, magnifierPadding, helpTextSize, helpPadding, magnifierTextSize, magnifierTextContainerHeight, Screen,
													  out MagnifierOrientation magnifierOrientation, out Rect magnifierUnderlayRect, out Rect magnifierRect, out Rect helpTextRect, out Rect dimensionsTextRect);

			//This actually sets the dimensions text's position
			_helpText.Offset = new Vector(helpTextRect.X, helpTextRect.Y);
			// Moving by Offset repositions a drawn visual without rendering it again; this runs on
			// every call.
			_dimensionsText.Offset = new Vector(dimensionsTextRect.X, dimensionsTextRect.Y);

			//Update some things about the grid, like what orientation it's in and what the square size should be.
			const float oddGridSquareCount  = 20;
			// With 20 cells, the loupe shows a 20 by 20 pixel region, and each cell is 100 × scale
			// / 20 units: 5 at scale 1, 7.5 at scale 1.5.
			const float evenGridSquareCount = 20;
			var xGridSize = magnifierSize.Width / oddGridSquareCount;
			var yGridSize = magnifierSize.Height / evenGridSquareCount;

			// The rounded corners and the circular cutout depend on orientation, so a change in
			// orientation triggers a redraw of the underlay.
			var drawGridAndMiniCrosshairs = !_oldOrientation.HasValue || _oldOrientation != magnifierOrientation;
			_oldOrientation = magnifierOrientation;

			//Only redraw if we're changed scale or orientation 
			if (scaleNeedsUpdate || drawGridAndMiniCrosshairs)
			{
				//Draws the background behind the magnifier and the dimensions text.
				drawingContext = _magnifierUnderlay.RenderOpen();
				// The rounded corners face away from the loupe. The excluded ellipse is exactly
				// where the loupe sits relative to the underlay. For TopDown, the underlay begins
				// half a magnifier below its top, so the ellipse starts at -height/2. For
				// BottomUp, the ellipse starts at the container height.
				var magnifierUnderlayBackgroundBrush = new SolidColorBrush(Color.FromArgb(192, 0, 0, 0));
				var magnifierUnderlayBackgroundPen = new Pen(new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)), 1.0);
				var magnifierUnderlayBackgroundCornerRadius = magnifierOrientation == MagnifierOrientation.TopDown
					? new CornerRadius(0, 0, 10 * scale.X, 10 * scale.Y)
					: new CornerRadius(10 * scale.X, 10 * scale.Y, 0, 0);
				var crosshairsRect = magnifierOrientation == MagnifierOrientation.TopDown
					? new Rect(0, -magnifierRect.Height / 2, magnifierRect.Width, magnifierRect.Height)
					: new Rect(0, magnifierUnderlayRect.Height - magnifierRect.Height / 2, magnifierRect.Width, magnifierRect.Height);
				var magnifierUnderlayRectRelative = new Rect(0, 0, magnifierUnderlayRect.Width, magnifierUnderlayRect.Height);
				var underlayCombinedGeometry = new CombinedGeometry(
					 GeometryCombineMode.Exclude,
					 new RectangleGeometry(magnifierUnderlayRectRelative),
					 new EllipseGeometry(crosshairsRect));

				drawingContext.PushClip(underlayCombinedGeometry);
				drawingContext.DrawRoundedRectangle(
					magnifierUnderlayBackgroundBrush,
					magnifierUnderlayBackgroundPen,
					new Rect(0, 0, magnifierUnderlayRect.Width, magnifierUnderlayRect.Height),
					magnifierUnderlayBackgroundCornerRadius);
				drawingContext.Close();
			}

			// The underlay is repositioned on every call, even when it has not been redrawn.
			_magnifierUnderlay.Offset = new Vector(magnifierUnderlayRect.Left, magnifierUnderlayRect.Top);

			// With a scale transform, the ratio is ScaleX × magnifier width / 20. For example,
			// ScaleX 1.5 and scale 1.5 give 1.5 × 150 / 20 = 11.25.
			var ratio = 1.0;

			if (ObsaDex.Win32.ScaleUI.PointToPixelTransform is ScaleTransform scaleTransform)
			{
				ratio = scaleTransform.ScaleX * magnifierSize.Width / oddGridSquareCount;
			}

			//Draw the magnifier at the screen capture
			using (drawingContext = _magnifierImage.RenderOpen())
			{
				var magnifierPoint = ObsaDex.Win32.ScaleUI.ConvertPointsToPixels(Point);

				// Rounding snaps the point to a whole pixel, so the cropped window stays
				// pixel-aligned.
				magnifierPoint = new Point(Math.Round(magnifierPoint.X), Math.Round(magnifierPoint.Y));
				// Near the left or top edge, the crop start clamps to 0 and croppedLeft or
				// croppedTop shifts the image inward. At pixel x 5, croppedX is 0 and croppedLeft
				// is 5, so pixel 5 still lands at column 10.
				var croppedX = (int)Math.Max(0, magnifierPoint.X - oddGridSquareCount / 2.0);
				var croppedY = (int)Math.Max(0, magnifierPoint.Y - evenGridSquareCount / 2.0);
				// Near the right or bottom edge, the width or height shrinks so the crop stays
				// inside the bitmap.
				var croppedWidth = (int)Math.Min(Image.PixelWidth - croppedX, oddGridSquareCount);
				var croppedHeight = (int)Math.Min(Image.PixelHeight - croppedY, evenGridSquareCount);
				var croppedLeft = -Math.Min(magnifierPoint.X - oddGridSquareCount / 2.0, 0);
				var croppedTop = -Math.Min(magnifierPoint.Y - evenGridSquareCount / 2.0, 0);

				var croppedBitmap = new CroppedBitmap(Image, new(
					croppedX,
					croppedY,
					croppedWidth,
					croppedHeight));

				// Freezing makes the cropped bitmap immutable before it goes into the drawing.
				croppedBitmap.Freeze();

				// The clip is pushed before the transform, so the circle stays in unscaled
				// magnifier units.
				drawingContext.PushClip(new EllipseGeometry(new(0, 0, magnifierSize.Width, magnifierSize.Height)));
				var bitmapTransform = new TransformGroup();

				bitmapTransform.Children.Add(new ScaleTransform(ratio, ratio));
				bitmapTransform.Children.Add(ObsaDex.Win32.ScaleUI.PixelToPointTransform);

				drawingContext.PushTransform(bitmapTransform);

				drawingContext.DrawImage(
					croppedBitmap,
					new Rect(
						croppedLeft,
						croppedTop,
						croppedBitmap.Width,
						croppedBitmap.Height));
				// These pops undo the transform and then the clip, in reverse order of pushing.
				drawingContext.Pop();
				drawingContext.Pop();
			}

			_magnifierImage.Offset = new Vector(magnifierRect.Left, magnifierRect.Top);

			//Draw the overlay and mini-crosshairs
			if (scaleNeedsUpdate || _oldPrimaryColor != PrimaryColor)
			{
				// The overlay depends only on scale and color; it draws a border 2 × scale thick
				// around the loupe, plus the grid.
				drawingContext = _magnifierOverlay.RenderOpen();
				var borderThickness = 2 * scale.X;
				var halfBorderThickness = borderThickness / 2;

				Pen borderPen = new Pen(new SolidColorBrush(Color.FromRgb(217, 217, 217)), borderThickness);
				drawingContext.DrawEllipse(null, borderPen, new Point(magnifierSize.Width / 2, magnifierSize.Height / 2), magnifierSize.Width / 2, magnifierSize.Height / 2);

				Rect magnifierRectOther = new Rect(0, 0, magnifierRect.Width, magnifierRect.Height);
				// Shrinking by half the border thickness makes the grid and crosshairs stop at the
				// border's inner edge.
				magnifierRectOther.Inflate(-halfBorderThickness, -halfBorderThickness);
				var magnifierRectOtherGeometry = new EllipseGeometry(magnifierRectOther);

				drawingContext.PushClip(magnifierRectOtherGeometry);
				var linePen = new Pen(new SolidColorBrush(Color.FromArgb(64, 130, 130, 130)), 1 * scale.Y);
				// Draws a line at each cell boundary, from 0 up to but not including the full
				// width.
				for (double x = 0; x < magnifierSize.Width; x += xGridSize)
				{
					drawingContext.DrawLine(linePen, new Point(x, 0), new Point(x, magnifierSize.Height));
				}

				for (double y = 0; y < magnifierSize.Height; y += yGridSize)
				{
					drawingContext.DrawLine(linePen, new Point(0, y), new Point(magnifierSize.Width, y));
				}

				drawingContext.Pop();
				drawingContext.Close();

				//Draw the mini-crosshairs
				drawingContext = _magnifierMiniCrosshairs.RenderOpen();
				// The color is cached here so the overlay is not redrawn again until PrimaryColor
				// changes.
				var crosshairColor = PrimaryColor;
				_oldPrimaryColor = crosshairColor;
				var borderPenMiniCrosshairs = new Pen(new SolidColorBrush(crosshairColor), 1 * scale.Y);
				drawingContext.PushClip(magnifierRectOtherGeometry);
				// The center lines lie at width / 2, the boundary before column 10. Pixel croppedX
				// + 10 is the rounded point, so the crosshairs run along its left and top edges.
				drawingContext.DrawLine(borderPenMiniCrosshairs, new Point((magnifierSize.Width / 2), 0), new Point((magnifierSize.Width / 2), magnifierSize.Height));
				drawingContext.DrawLine(borderPenMiniCrosshairs, new Point(0, magnifierSize.Height / 2), new Point(magnifierSize.Width, magnifierSize.Height / 2));
				drawingContext.Pop();
				drawingContext.Close();
			}

			// The overlay and crosshairs are moved on every call so they stay aligned with the
			// magnifier image.
			_magnifierOverlay.Offset = new Vector(magnifierRect.Left, magnifierRect.Top);
			_magnifierMiniCrosshairs.Offset = new Vector(magnifierRect.Left, magnifierRect.Top);
		}
	}
}
