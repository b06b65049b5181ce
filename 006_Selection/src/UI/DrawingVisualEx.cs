using System.Windows.Media;

namespace Selection.UI
{
    /// <summary>
    /// A DrawingVisual whose render options (edge mode, bitmap scaling, text rendering) can be set from outside, and that can be emptied.
    /// </summary>
    public class DrawingVisualEx : DrawingVisual
    {
        public EdgeMode EdgeMode
        {
            get { return VisualEdgeMode; }
            set { VisualEdgeMode = value; }
        }

        public BitmapScalingMode BitmapScalingMode
        {
            get { return VisualBitmapScalingMode; }
            set { VisualBitmapScalingMode = value; }
        }

        public TextRenderingMode TextRenderingMode
        {
            get { return VisualTextRenderingMode; }
            set { VisualTextRenderingMode = value; }
        }

        public void Clear()
        {
            using (RenderOpen())
            {
            }
        }
    }
}
