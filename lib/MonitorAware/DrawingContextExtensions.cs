using System.Windows;
using System.Windows.Media;

namespace Common.UtilityClasses
{
    public static class DrawingContextExtensions
    {
        /// <summary>Draws a rectangle whose four corners may each have their own radius.</summary>
        public static void DrawRoundedRectangle(this DrawingContext drawingContext, Brush brush, Pen pen, Rect rect, CornerRadius cornerRadius)
        {
            var geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(new Point(rect.Left + cornerRadius.TopLeft, rect.Top), true, true);
                context.LineTo(new Point(rect.Right - cornerRadius.TopRight, rect.Top), true, false);
                ArcTo(context, new Point(rect.Right, rect.Top + cornerRadius.TopRight), cornerRadius.TopRight);
                context.LineTo(new Point(rect.Right, rect.Bottom - cornerRadius.BottomRight), true, false);
                ArcTo(context, new Point(rect.Right - cornerRadius.BottomRight, rect.Bottom), cornerRadius.BottomRight);
                context.LineTo(new Point(rect.Left + cornerRadius.BottomLeft, rect.Bottom), true, false);
                ArcTo(context, new Point(rect.Left, rect.Bottom - cornerRadius.BottomLeft), cornerRadius.BottomLeft);
                context.LineTo(new Point(rect.Left, rect.Top + cornerRadius.TopLeft), true, false);
                ArcTo(context, new Point(rect.Left + cornerRadius.TopLeft, rect.Top), cornerRadius.TopLeft);
            }
            geometry.Freeze();
            drawingContext.DrawGeometry(brush, pen, geometry);
        }

        private static void ArcTo(StreamGeometryContext context, Point point, double radius)
        {
            context.ArcTo(point, new Size(radius, radius), 0, false, SweepDirection.Clockwise, true, false);
        }
    }
}
