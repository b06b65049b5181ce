/*
 * Draws a closed polygon outline for a box with a triangular pointer. Each of the three dependency
 * properties re-renders the shape when it changes, and DefiningGeometry rebuilds the path from
 * ActualWidth and ActualHeight every time WPF asks for it. The body is inset by PointSize on the
 * pointer's side, and the pointer's tip touches that edge of the element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WPFCommonControls.CustomShapes
{
    /// <summary>
    /// A square-cornered rectangle with a pointer on one side (PointSide), PointDistance along that
    /// side from its start, as behind a callout or a popup that points at its target.
    /// </summary>
    public class PointingSquaredRectangle : Shape
    {
        public static readonly DependencyProperty PointDistanceProperty = DependencyProperty.Register(
            nameof(PointDistance), typeof(double), typeof(PointingSquaredRectangle),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty PointSideProperty = DependencyProperty.Register(
            nameof(PointSide), typeof(Dock), typeof(PointingSquaredRectangle),
            new FrameworkPropertyMetadata(Dock.Left, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// PointSize is both the pointer's depth and half the width of its base.
        /// </summary>
        public static readonly DependencyProperty PointSizeProperty = DependencyProperty.Register(
            nameof(PointSize), typeof(double), typeof(PointingSquaredRectangle),
            new FrameworkPropertyMetadata(8.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double PointDistance
        {
            get => (double)GetValue(PointDistanceProperty);
            set => SetValue(PointDistanceProperty, value);
        }

        public Dock PointSide
        {
            get => (Dock)GetValue(PointSideProperty);
            set => SetValue(PointSideProperty, value);
        }

        public double PointSize
        {
            get => (double)GetValue(PointSizeProperty);
            set => SetValue(PointSizeProperty, value);
        }

        /// <summary>Asks for no room of its own: the shape fills whatever its parent gives it.</summary>
        protected override Size MeasureOverride(Size constraint) => new Size(0, 0);

        protected override Geometry DefiningGeometry
        {
            get
            {
                double w = ActualWidth, h = ActualHeight, s = PointSize;
                // Left and right pointers move along the height; top and bottom ones move along
                // the width.
                bool vertical = PointSide == Dock.Left || PointSide == Dock.Right;
                double along = vertical ? h : w;
                // Keeps the pointer's centre at least PointSize from either end of its side, so
                // its base stays on the body. For example, with h = 100 and s = 8, a PointDistance
                // of 3 becomes 8 and one of 200 becomes 92. If along is under 2s, Max wins and d
                // is s.
                double d = Math.Max(s, Math.Min(along - s, PointDistance));
                // The body is inset by the pointer's size on the pointer's side.
                double left = PointSide == Dock.Left ? s : 0, top = PointSide == Dock.Top ? s : 0;
                double right = PointSide == Dock.Right ? w - s : w, bottom = PointSide == Dock.Bottom ? h - s : h;
                var figure = new PathFigure { IsClosed = true, IsFilled = true };
                Point[] points;
                // Each list runs clockwise from the body's top-left corner, with the pointer's
                // three points (base, tip, base) spliced in where that side comes. Left is handled
                // by the default branch.
                switch (PointSide)
                {
                    case Dock.Top:
                        points = new[] { new Point(left, top), new Point(d - s, top), new Point(d, 0), new Point(d + s, top), new Point(right, top), new Point(right, bottom), new Point(left, bottom) };
                        break;
                    case Dock.Right:
                        points = new[] { new Point(left, top), new Point(right, top), new Point(right, d - s), new Point(w, d), new Point(right, d + s), new Point(right, bottom), new Point(left, bottom) };
                        break;
                    case Dock.Bottom:
                        points = new[] { new Point(left, top), new Point(right, top), new Point(right, bottom), new Point(d + s, bottom), new Point(d, h), new Point(d - s, bottom), new Point(left, bottom) };
                        break;
                    default:
                        points = new[] { new Point(left, top), new Point(right, top), new Point(right, bottom), new Point(left, bottom), new Point(left, d + s), new Point(0, d), new Point(left, d - s) };
                        break;
                }
                // The figure is closed, so the last point joins back to the first without an extra
                // segment.
                figure.StartPoint = points[0];
                for (int i = 1; i < points.Length; i++)
                    figure.Segments.Add(new LineSegment(points[i], true));
                var geometry = new PathGeometry();
                geometry.Figures.Add(figure);
                return geometry;
            }
        }
    }
}
