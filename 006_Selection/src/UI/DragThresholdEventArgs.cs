/*
 * Carries a drag's start point, its latest point and the points sampled along the way, as public
 * fields set either through the constructor or an object initializer.
 */
using System.Windows;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace Selection.UI
{
	public class DragThresholdEventArgs
	{
	    public Point DragStartPos;
		public Point DragCurPos;
		public PointCollection DragPoints;

        public DragThresholdEventArgs()
        {
            
        }

	    public DragThresholdEventArgs(Point dragStartPos, Point dragCurPos, PointCollection dragPoints)
	    {
	        DragStartPos = dragStartPos;
			DragCurPos = dragCurPos;
            DragPoints = dragPoints;
        }
	}
}
