/*
 * Draws text as vector geometry with an outline stroke and a fill on top. EnsureGeometry maps each
 * character to a glyph through the font's glyph map and builds one GlyphRun. It turns the run into
 * a Geometry and shifts it by the alignment properties. The result is cached in textGeometry.
 * Text, font and alignment changes, and any size change, set the cache to null, and OnRender
 * rebuilds it on the next pass. Fill, Stroke and StrokeThickness only request a redraw and reuse
 * the cached geometry.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

namespace SnagitCommonDotNet.Utilities
{
    [ContentProperty("Text")]
    public class OutlinedTextBlock : FrameworkElement
    {
        /// <summary>
        /// Brush and thickness properties only mark the element for re-render, because they don't
        /// change the glyph outline, so the cached geometry is kept.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Default 0 gives the pen no width until a thickness is set.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Shares the TextElement font property through AddOwner. A change sets the cached geometry
        /// to null and requests new measure and render passes.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty =
            TextElement.FontFamilyProperty.AddOwner(typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        public static readonly DependencyProperty FontSizeProperty =
            TextElement.FontSizeProperty.AddOwner(typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        public static readonly DependencyProperty FontStretchProperty =
            TextElement.FontStretchProperty.AddOwner(typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        public static readonly DependencyProperty FontStyleProperty =
            TextElement.FontStyleProperty.AddOwner(typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        public static readonly DependencyProperty FontWeightProperty =
            TextElement.FontWeightProperty.AddOwner(typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        /// <summary>
        /// Text uses OnFormattedTextInvalidated, which performs the same steps as
        /// OnFormattedTextUpdated.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextInvalidated));

        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        public static readonly DependencyProperty TextDecorationsProperty =
            DependencyProperty.Register("TextDecorations", typeof(TextDecorationCollection), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        public static readonly DependencyProperty TextTrimmingProperty =
            DependencyProperty.Register("TextTrimming", typeof(TextTrimming), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(OnFormattedTextUpdated));

        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(TextWrapping.NoWrap, OnFormattedTextUpdated));

        /// <summary>
        /// Registered on this type under the same name as FrameworkElement's property, with a
        /// Center default. EnsureGeometry reads this value to place the text inside the element's
        /// own area.
        /// </summary>
        public static readonly DependencyProperty HorizontalAlignmentProperty =
            DependencyProperty.Register("HorizontalAlignment", typeof(HorizontalAlignment), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(HorizontalAlignment.Center, OnFormattedTextUpdated));

        public static readonly DependencyProperty VerticalAlignmentProperty =
            DependencyProperty.Register("VerticalAlignment", typeof(VerticalAlignment), typeof(OutlinedTextBlock),
                new FrameworkPropertyMetadata(VerticalAlignment.Center, OnFormattedTextUpdated));
        /// <summary>
        /// Cached outline of Text, already shifted for alignment; null means it must be rebuilt
        /// before drawing.
        /// </summary>
        private Geometry textGeometry;

        public OutlinedTextBlock()
        {
            // Gives each instance its own collection, so no mutable collection is shared through a
            // metadata default.
            TextDecorations = new TextDecorationCollection();
        }

        public Brush Fill
        {
            get => (Brush)GetValue(FillProperty);
            set => SetValue(FillProperty, value);
        }

        public FontFamily FontFamily
        {
            get => (FontFamily)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public FontStretch FontStretch
        {
            get => (FontStretch)GetValue(FontStretchProperty);
            set => SetValue(FontStretchProperty, value);
        }

        public FontStyle FontStyle
        {
            get => (FontStyle)GetValue(FontStyleProperty);
            set => SetValue(FontStyleProperty, value);
        }

        public FontWeight FontWeight
        {
            get => (FontWeight)GetValue(FontWeightProperty);
            set => SetValue(FontWeightProperty, value);
        }

        public Brush Stroke
        {
            get => (Brush)GetValue(StrokeProperty);
            set => SetValue(StrokeProperty, value);
        }

        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public TextAlignment TextAlignment
        {
            get => (TextAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        public TextDecorationCollection TextDecorations
        {
            get => (TextDecorationCollection)GetValue(TextDecorationsProperty);
            set => SetValue(TextDecorationsProperty, value);
        }

        public TextTrimming TextTrimming
        {
            get => (TextTrimming)GetValue(TextTrimmingProperty);
            set => SetValue(TextTrimmingProperty, value);
        }

        public TextWrapping TextWrapping
        {
            get => (TextWrapping)GetValue(TextWrappingProperty);
            set => SetValue(TextWrappingProperty, value);
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalAlignmentProperty);
            set => SetValue(HorizontalAlignmentProperty, value);
        }

        public VerticalAlignment VerticalAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalAlignmentProperty);
            set => SetValue(VerticalAlignmentProperty, value);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Rebuilds the geometry if a property or size change cleared it.
            EnsureGeometry();
            // Round caps and joins keep a thick stroke from forming sharp spikes at acute glyph
            // corners, as mitered joins can.
            var outline = new Pen(Stroke, StrokeThickness)
            {
                StartLineCap = PenLineCap.Round,
                EndLineCap = PenLineCap.Round,
                LineJoin = PenLineJoin.Round
            };
            // The stroke is drawn first and the fill on top. The fill therefore covers the inner
            // half of the centred pen, so the visible outline is about StrokeThickness / 2 outside
            // the glyph edge; a thickness of 4 shows 2.
            drawingContext.DrawGeometry(null, outline, textGeometry);
            drawingContext.DrawGeometry(Fill, null, textGeometry);
        }

        /// <summary>
        /// Reports a hit for any point passed in, not only points on the glyphs, so the gaps
        /// between letters still receive mouse input.
        /// </summary>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            return new PointHitTestResult(this, hitTestParameters.HitPoint);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // Only the cache is cleared here; the rebuild happens lazily in the next OnRender.
            textGeometry = null;
            InvalidateVisual();
        }

        /// <summary>
        /// Sets the cached geometry to null, then requests new measure and render passes, so the
        /// next OnRender rebuilds it from current values.
        /// </summary>
        private static void OnFormattedTextInvalidated(DependencyObject dependencyObject,
                                                       DependencyPropertyChangedEventArgs e)
        {
            var outlinedTextBlock = (OutlinedTextBlock)dependencyObject;
            outlinedTextBlock.textGeometry = null;
            outlinedTextBlock.InvalidateMeasure();
            outlinedTextBlock.InvalidateVisual();
        }

        /// <summary>
        /// Shared change callback for the font, alignment and text layout properties.
        /// </summary>
        private static void OnFormattedTextUpdated(DependencyObject dependencyObject,
                                                   DependencyPropertyChangedEventArgs e)
        {
            var outlinedTextBlock = (OutlinedTextBlock)dependencyObject;
            outlinedTextBlock.textGeometry = null;
            outlinedTextBlock.InvalidateMeasure();
            outlinedTextBlock.InvalidateVisual();
        }

        /// <summary>
        /// Builds textGeometry only when it is null. If no glyph typeface is found or a character
        /// has no glyph, it leaves textGeometry null, so each later render tries again.
        /// </summary>
        private void EnsureGeometry()
        {
            if (textGeometry != null)
            {
                return;
            }
            var typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            // TryGetGlyphTypeface fails when the typeface maps to no single physical glyph face;
            // then nothing is built.
            if (typeface != null && typeface.TryGetGlyphTypeface(out var glyphTypeface))
            {
                // A null Text draws nothing; an empty Text gives zero-length arrays.
                if (Text == null)
                {
                    return;
                }
                // Uses one glyph per UTF-16 char, with no shaping or kerning. A char missing from
                // the font's map stops the whole build rather than being substituted.
                var glyphIndices = new ushort[Text.Length];
                var advanceWidths = new double[Text.Length];
                for (var n = 0; n < Text.Length; n++)
                {
                    if (!glyphTypeface.CharacterToGlyphMap.ContainsKey(Text[n]))
                    {
                        return;
                    }
                    glyphIndices[n] = glyphTypeface.CharacterToGlyphMap[Text[n]];
                    // AdvanceWidths are in em units, so multiplying by FontSize gives
                    // device-independent units: 0.5 em at FontSize 20 advances 10.
                    advanceWidths[n] = glyphTypeface.AdvanceWidths[glyphIndices[n]] * FontSize;
                }

                // Origin (0,0) is the baseline start, so ink above the baseline has negative Y.
                // PixelsPerDip comes from the DPI reported for this visual.
                var glyphRun = new GlyphRun(
                    glyphTypeface,
                    0,
                    false,
                    FontSize,
                    (float)VisualTreeHelper.GetDpi(this).PixelsPerDip,
                    glyphIndices,
                    new Point(0, 0),
                    advanceWidths,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null);

                textGeometry = glyphRun.BuildGeometry();
                // Bounds are read before any transform is applied: X is the left bearing, and Y is
                // negative because the top of the ink lies above the baseline.
                var textBounds = textGeometry.Bounds;

                // Positions depend on ActualWidth and ActualHeight from when the geometry was
                // built; a size change drops the geometry so it is rebuilt.
                var x = 0d;
                // HorizontalAlignment.Stretch matches no case of its own and falls to the default
                // branch, so it is centred. Centre example: ActualWidth 100, bounds X 2 and Width
                // 60 give x = -2 + 20 = 18, so the ink spans 20 to 80.
                switch (HorizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        // Left places the glyph origin, not the left edge of the ink, at 0.
                        x = 0;
                        break;
                    case HorizontalAlignment.Right:
                        x = ActualWidth - textBounds.Width;
                        break;
                    case HorizontalAlignment.Center:
                    default:
                        x = -textBounds.X + (ActualWidth - textBounds.Width) / 2;
                        break;
                }

                var y = 0d;
                // y moves the baseline down from the top edge. VerticalAlignment.Stretch matches
                // no case, which leaves y at 0 with the baseline on the top edge.
                switch (VerticalAlignment)
                {
                    case VerticalAlignment.Top:
                        // Top puts the baseline one ink height plus StrokeThickness below the top
                        // edge; height 20 and thickness 2 give 22.
                        y = textBounds.Height + StrokeThickness;
                        break;
                    case VerticalAlignment.Bottom:
                        // Bottom puts the baseline, not the lowest descender, on the bottom edge.
                        y = ActualHeight;
                        break;
                    case VerticalAlignment.Center:
                        // Centre example: ActualHeight 50, bounds Y -15 and Height 20 give y = 15
                        // + 15 = 30, so the ink runs from 15 to 35.
                        y = -textBounds.Y + (ActualHeight - textBounds.Height) / 2;
                        break;
                }
                // The shift is set on the cached geometry itself, so it applies to both the stroke
                // draw and the fill draw.
                textGeometry.Transform = new TranslateTransform(x, y);
            }
        }
    }
}
