namespace Selection.UI
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Its xaml version does not work when being the child of a Canvas (because as a FrameworkElement it ignores the position)
    /// and since it exposes very few properties it does not make sense for it to be a user control. This control is also 
    /// written simply minimal dependencies.
    /// </summary>
    class RectangleSelection : FrameworkElement
    {
        /// <summary> Identifies the <see cref="Image"/> dependency property. </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(System.Windows.Media.Imaging.BitmapSource), typeof(RectangleSelection),
             new PropertyMetadata(null, OnImageChanged));

        /// <summary> Identifies the <see cref="AnimateChanges"/> dependency property. </summary>
        public static readonly DependencyProperty AnimateChangesProperty = DependencyProperty.Register("AnimateChanges", typeof(bool), typeof(RectangleSelection),
            new PropertyMetadata(true));

        /// <summary> Identifies the <see cref="Rectangle"/> dependency property. </summary>
        public static readonly DependencyProperty RectangleProperty = DependencyProperty.Register("Rectangle", typeof(Rect), typeof(RectangleSelection),
            new FrameworkPropertyMetadata(System.Windows.Rect.Empty, FrameworkPropertyMetadataOptions.AffectsRender, RectangleChanged));

        /// <summary> Identifies the <see cref="PrimaryColor"/> dependency property. </summary>
        public static readonly DependencyProperty PrimaryColorProperty = DependencyProperty.Register("PrimaryColor", typeof(System.Windows.Media.Color), typeof(RectangleSelection),
            new FrameworkPropertyMetadata(Color.FromArgb(255, 155, 232, 68), FrameworkPropertyMetadataOptions.AffectsRender, OnUpdateProps));

        /// <summary> Identifies the <see cref="AnimatedRectangle"/> dependency property. </summary>
        public static readonly DependencyProperty AnimatedRectangleProperty = DependencyProperty.Register("AnimatedRectangle", typeof(Rect), typeof(RectangleSelection),
            new FrameworkPropertyMetadata(Rect.Empty, FrameworkPropertyMetadataOptions.AffectsRender, AnimatedRectangleChanged));

        /// <summary> Identifies the <see cref="AnimatedOffset"/> dependency property. </summary>
        public static readonly DependencyProperty AnimatedOffsetProperty = DependencyProperty.Register("AnimatedOffset", typeof(double), typeof(RectangleSelection),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, AnimatedOffsetChanged));

        private readonly Storyboard _storyboardRect;
        private bool _storyboardRectBegun;
        private readonly Storyboard _storyboardAnts;
        private bool _storyboardAntsBegun;
        private const int BorderSize = 2;
        private const int HalfBorderSize = BorderSize / 2;

        private readonly System.Windows.Media.VisualCollection _children;
        private readonly DrawingVisualEx _selectionLeft;
        private readonly DrawingVisualEx _selectionTop;
        private readonly DrawingVisualEx _selectionRight;
        private readonly DrawingVisualEx _selectionBottom;
        private DrawingVisualEx _selectionImage;

        private Pen _penDashed;
        private Pen _penDashedReverse;

        /// <summary> Initializes a new instance of the <see cref="RectangleSelection"/> class. </summary>
        public RectangleSelection()
        {
            _children = new System.Windows.Media.VisualCollection(this);
            Visibility = Visibility.Collapsed;
            IsHitTestVisible = false;
            SnapsToDevicePixels = true;
            UseLayoutRounding = true;

            _storyboardRect = new Storyboard();

            _storyboardAnts = new Storyboard();
            Timeline.SetDesiredFrameRate(_storyboardAnts, 45);

            _selectionLeft = new DrawingVisualEx();
            _selectionTop = new DrawingVisualEx();
            _selectionRight = new DrawingVisualEx();
            _selectionBottom = new DrawingVisualEx();
            _children.Add(_selectionLeft);
            _children.Add(_selectionTop);
            _children.Add(_selectionRight);
            _children.Add(_selectionBottom);

            Loaded += RectangleSelection_Loaded;
            Unloaded += RectangleSelection_Unloaded;
        }

        private void RectangleSelection_Unloaded(object sender, RoutedEventArgs e)
        {
            ResetSelectionImage();
            _storyboardAnts.Stop();
            _storyboardAnts.Remove();
        }

        private void RectangleSelection_Loaded(object sender, RoutedEventArgs e)
        {
            CreateMarchingAntsStoryboard();
            AnimatedRectangleChanged(AnimatedRectangle, AnimatedRectangle);
        }

        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (RectangleSelection)d;
            control.ResetSelectionImage();
            control.AnimatedRectangleChanged(control.AnimatedRectangle, control.AnimatedRectangle);
        }

        private void ResetSelectionImage()
        {
            if (_selectionImage != null)
            {
                _selectionImage.Clear();
                _children.Remove(_selectionImage);
                _selectionImage = null;
            }
        }

        /// <summary>Create the animation that is used to make the border to Rectangle animate ("Marching Ants style")</summary>
        private void CreateMarchingAntsStoryboard()
        {
            if (SoftwareRenderingDetectionBehavior.GetIsSoftwareRendering(this) || PowerDetectionBehavior.GetIsOnBattery(this))
            {
                AnimatedOffset = 0;
            }
            else
            {
                var maTo = new DoubleAnimation(0, 8, new Duration(TimeSpan.FromSeconds(1)), FillBehavior.HoldEnd) { RepeatBehavior = RepeatBehavior.Forever };
                Storyboard.SetTarget(maTo, this);
                Storyboard.SetTargetProperty(maTo, new PropertyPath(AnimatedOffsetProperty));
                if (!_storyboardAnts.IsFrozen)
                {
                    _storyboardAnts.Children.Add(maTo);
                    _storyboardAnts.Freeze();
                }
                _storyboardAnts.Begin();
                _storyboardAntsBegun = true;
            }
        }

        /// <summary> Gets the number of visual child elements within this element.</summary>
        protected override int VisualChildrenCount { get { return _children.Count; } }

        /// <summary> Gets the visual child. </summary>
        /// <param name="index">The index.</param>
        /// <exception cref="ArgumentOutOfRangeException">index;index is out of range</exception>
        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _children.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            return _children[index];
        }

        /// <summary>Gets or sets the image.</summary>
        /// <value>The image.</value>
        public System.Windows.Media.Imaging.BitmapSource Image
        {
            get { return (System.Windows.Media.Imaging.BitmapSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        /// <summary>Gets or sets a value indicating whether to animate changes to Rectangle.</summary>
        /// <value><c>true</c> if animate changes; otherwise, <c>false</c>.</value>
        public bool AnimateChanges
        {
            get { return (bool)GetValue(AnimateChangesProperty); }
            set { SetValue(AnimateChangesProperty, value); }
        }

        /// <summary> Gets or sets the Rectangle. </summary>
        /// <value>The Rectangle to draw.</value>
        public Rect Rectangle
        {
            get { return (Rect)GetValue(RectangleProperty); }
            set { SetValue(RectangleProperty, value); }
        }

        public System.Windows.Media.Color PrimaryColor
        {
            get { return (System.Windows.Media.Color)GetValue(PrimaryColorProperty); }
            set { SetValue(PrimaryColorProperty, value); }
        }

        /// <summary>The animated version of <see cref="Rectangle"/> property </summary>
        public Rect AnimatedRectangle
        {
            get { return (Rect)GetValue(AnimatedRectangleProperty); }
            set { SetValue(AnimatedRectangleProperty, value); }
        }

        /// <summary>Used to animate the rectangle borders so they appear to be "Marching Ants" animated</summary>
        public double AnimatedOffset
        {
            get { return (double)GetValue(AnimatedOffsetProperty); }
            set { SetValue(AnimatedOffsetProperty, value); }
        }

        /// <summary>Called when a Property that when changed needs the pens to be recreated.</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        static void OnUpdateProps(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RectangleSelection)d).EnsurePens(true);
        }

        /// <summary>Called when a Rectangle changes causes all needed elements to be redrawn.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        public static void RectangleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((RectangleSelection)sender).RectangleChanged((Rect)args.OldValue, (Rect)args.NewValue);
        }

        /// <summary> Gets called when <see cref="AnimatedRectangle"/> changes. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        public static void AnimatedRectangleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var selectionUiControl = (RectangleSelection)sender;
            if (args.OldValue != args.NewValue)
            {
                selectionUiControl.AnimatedRectangleChanged((Rect)args.OldValue, (Rect)args.NewValue);
            }
        }

        /// <summary> Gets called when <see cref="AnimatedOffset"/> changes. </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        public static void AnimatedOffsetChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((RectangleSelection)sender).AnimatedOffsetChanged((double)args.OldValue, (double)args.NewValue);
        }

        /// <summary>Actually handles the redrawing when the offset changes.</summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private void AnimatedOffsetChanged(double oldValue, double newValue)
        {
            EnsurePens(true);
            AnimatedRectangleChanged(AnimatedRectangle, AnimatedRectangle);
        }

        private void EnsurePens(bool forceRecreate)
        {
            if (_penDashed != null && _penDashedReverse != null && !forceRecreate)
            {
                return;
            }

            _penDashed = new Pen(new System.Windows.Media.SolidColorBrush(PrimaryColor), BorderSize)
            {
                DashCap = PenLineCap.Flat,
                EndLineCap = PenLineCap.Flat,
                StartLineCap = PenLineCap.Flat,
                DashStyle = new DashStyle(new double[] { 4, 4 }, AnimatedOffset)
            };
            _penDashed.Freeze();

            _penDashedReverse = new Pen(new System.Windows.Media.SolidColorBrush(PrimaryColor), BorderSize)
            {
                DashCap = PenLineCap.Flat,
                EndLineCap = PenLineCap.Flat,
                StartLineCap = PenLineCap.Flat,
                DashStyle = new DashStyle(new double[] { 4, 4 }, 8 - AnimatedOffset)
            };
            _penDashedReverse.Freeze();
        }

        /// <summary> Used to redraw relevant elements when the AnimatedRectangle changes.</summary>
        /// <param name="oldRect">The old value of AnimatedRectangle.</param>
        /// <param name="newRect">The new value of AnimatedRectangle.</param>
        private void AnimatedRectangleChanged(Rect oldRect, Rect newRect)
        {
            if (newRect.IsEmpty || Image is null)
            {
                // no selection therefore nothing to do.
                return;
            }

            EnsurePens(false);

            var inflated = newRect;
            inflated.Inflate(HalfBorderSize, HalfBorderSize);

            var guidelines = new GuidelineSet();
            guidelines.GuidelinesX.Add(inflated.Left);
            guidelines.GuidelinesX.Add(inflated.Right);
            guidelines.GuidelinesY.Add(inflated.Top);
            guidelines.GuidelinesY.Add(inflated.Bottom);

            var drawingContext = _selectionTop.RenderOpen();
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawLine(_penDashedReverse, new System.Windows.Point(inflated.Left, inflated.Top), new System.Windows.Point(inflated.Right, inflated.Top));
            drawingContext.Close();

            drawingContext = _selectionBottom.RenderOpen();
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawLine(_penDashed, new System.Windows.Point(inflated.Left, inflated.Bottom), new System.Windows.Point(inflated.Right, inflated.Bottom));
            drawingContext.Close();

            drawingContext = _selectionLeft.RenderOpen();
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawLine(_penDashed, new System.Windows.Point(inflated.Left, inflated.Top - HalfBorderSize), new System.Windows.Point(inflated.Left, inflated.Bottom + HalfBorderSize));
            drawingContext.Close();

            drawingContext = _selectionRight.RenderOpen();
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawLine(_penDashedReverse, new System.Windows.Point(inflated.Right, inflated.Top - HalfBorderSize), new System.Windows.Point(inflated.Right, inflated.Bottom + HalfBorderSize));
            drawingContext.Close();

            if (_selectionImage is null && !SoftwareRenderingDetectionBehavior.GetIsSoftwareRendering(this))
            {
                _selectionImage = new DrawingVisualEx();
                using (drawingContext = _selectionImage.RenderOpen())
                {
                    var t = ObsaDex.Win32.ScaleUI.PixelToPointTransform.Clone();
                    t.Freeze();

                    drawingContext.PushTransform(t);
                    drawingContext.DrawImage(Image, new System.Windows.Rect(
                                 0,
                                 0,
                                 ObsaDex.Win32.ScaleUI.ConvertPointToPixelX(ObsaDex.Win32.VirtualScreen.Width),
                                 ObsaDex.Win32.ScaleUI.ConvertPointToPixelY(ObsaDex.Win32.VirtualScreen.Height)));
                    drawingContext.Pop();
                }

                _children.Add(_selectionImage);
            }

            if (_selectionImage != null && (newRect != oldRect || _selectionImage.Clip is null))
            {
                _selectionImage.Clip = new RectangleGeometry(newRect);
            }
        }

        /// <summary>
        /// Used to redraw relevant elements when the rectangle property changes.
        /// </summary>
        /// <param name="oldRect">The old value of the Rectangle property.</param>
        /// <param name="newRect">The new value of the Rectangle property.</param>
        private void RectangleChanged(Rect oldRect, Rect newRect)
        {
            if (newRect.IsEmpty)
            {
                // no selection therefore nothing to do.
                return;
            }

            bool animate = !SoftwareRenderingDetectionBehavior.GetIsSoftwareRendering(this)
                && !PowerDetectionBehavior.GetIsOnBattery(this)
                && AnimateChanges;

            if (oldRect.IsEmpty)
            {
                // this is the first time the selection has appeared therefore should not animate
                animate = false;
            }

            Visibility = Visibility.Visible;
            if (animate)
            {
                TimeSpan timespan = TimeSpan.FromSeconds(.15);

                // remove any old actions
                _storyboardRect.Children.Clear();

                var raTo = new RectAnimation(newRect, new Duration(timespan), FillBehavior.HoldEnd);
                Storyboard.SetTarget(raTo, this);
                Storyboard.SetTargetProperty(raTo, new PropertyPath(AnimatedRectangleProperty));
                _storyboardRect.Children.Add(raTo);

                _storyboardRect.Begin();
                _storyboardRectBegun = true;
            }
            else
            {
                if (_storyboardRectBegun)
                {
                    _storyboardRect.Stop();
                }

                AnimatedRectangle = newRect;
                AnimatedRectangleChanged(oldRect, newRect);
            }

            bool is4k = newRect.Width > ObsaDex.Win32.ScaleUI.ConvertPixelToPointX(1920)
                && newRect.Height > ObsaDex.Win32.ScaleUI.ConvertPixelToPointY(1200);
            if (_storyboardAntsBegun)
            {
                if (is4k)
                {
                    _storyboardAnts.Pause();
                }
                else
                {
                    _storyboardAnts.Resume();
                }
            }
        }
    }
}
