/*
 * Builds one StreamGeometry that traces a rectangle clockwise from the end of its top-left corner,
 * each side a straight line followed by a corner arc, then draws it with the given brush and pen.
 */
using System.Windows;
using System.Windows.Media;

namespace Common.UtilityClasses
{
    public static class DrawingContextExtensions
    {
        /// <summary>Draws a rectangle whose four corners each have their own radius.</summary>
        public static void DrawRoundedRectangle(this DrawingContext drawingContext, Brush brush, Pen pen, Rect rect, CornerRadius cornerRadius)
        {
            var geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                // The figure is filled and closed, starting just right of the top-left corner, so
                // the last arc ends back where it began.
                context.BeginFigure(new Point(rect.Left + cornerRadius.TopLeft, rect.Top), true, true);
                LineAndArc(context, new Point(rect.Right - cornerRadius.TopRight, rect.Top), new Point(rect.Right, rect.Top + cornerRadius.TopRight), cornerRadius.TopRight);
                LineAndArc(context, new Point(rect.Right, rect.Bottom - cornerRadius.BottomRight), new Point(rect.Right - cornerRadius.BottomRight, rect.Bottom), cornerRadius.BottomRight);
                LineAndArc(context, new Point(rect.Left + cornerRadius.BottomLeft, rect.Bottom), new Point(rect.Left, rect.Bottom - cornerRadius.BottomLeft), cornerRadius.BottomLeft);
                LineAndArc(context, new Point(rect.Left, rect.Top + cornerRadius.TopLeft), new Point(rect.Left + cornerRadius.TopLeft, rect.Top), cornerRadius.TopLeft);
            }
            // Freezing makes the geometry read-only before it is handed to the drawing context.
            geometry.Freeze();
            drawingContext.DrawGeometry(brush, pen, geometry);
        }

        private static void LineAndArc(StreamGeometryContext context, Point lineEnd, Point arcEnd, double radius)
        {
            context.LineTo(lineEnd, true, true);
            // A zero radius adds no arc: the line has already ended on the corner, which leaves it
            // square.
            if (radius > 0)
                context.ArcTo(arcEnd, new Size(radius, radius), 0, false, SweepDirection.Clockwise, true, true);
        }
    }
}
