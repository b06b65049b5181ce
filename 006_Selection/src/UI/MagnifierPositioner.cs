using System.Windows;

namespace Selection.UI
{
	public class MagnifierPositioner
	{
		public void GetMagnifierPosition(Point crosshairsPoint, Point crosshairsAnchorPoint, Size magnifierSize, Size magnifierPadding, Size helpTextSize, Size helpPadding, Size magnifierTextSize, double magnifierTextContainerHeight, Rect monitorBoundsRect, out MagnifierOrientation outOrientation, out Rect outMagnifierUnderlayRect, out Rect outMagnifierRect, out Rect outHelpTextRect, out Rect outDimensionsTextRect)
		{
			PositioningQuadrant positioningQuadrant = PositioningQuadrant.NoQuadrant;

			if (!double.IsPositiveInfinity(crosshairsAnchorPoint.X) &&
				!double.IsPositiveInfinity(crosshairsAnchorPoint.Y))
			{
				if (crosshairsPoint.X - crosshairsAnchorPoint.X >= 0)
				{
					positioningQuadrant = (PositioningQuadrant)(crosshairsPoint.Y - crosshairsAnchorPoint.Y >= 0 ? 1 : 3);
				}
				else
				{
					positioningQuadrant = (PositioningQuadrant)(crosshairsPoint.Y - crosshairsAnchorPoint.Y >= 0 ? 2 : 4);
				}
			}

			//initializing rectangle values so that we can start checking them for positioning
			Size totalRectSize = magnifierSize;
			totalRectSize.Width += magnifierPadding.Width;
			totalRectSize.Width = System.Math.Max(helpTextSize.Width + helpPadding.Width, totalRectSize.Width);
			totalRectSize.Height += magnifierPadding.Height;
			totalRectSize.Height += magnifierTextContainerHeight;
			totalRectSize.Height += helpTextSize.Height + helpPadding.Height;

			bool upAndLeft = false, upAndRight = false, downAndLeft = false, downAndRight = false;

			//checking all four corners to make sure that positioning it in a particular orientation works.
			if (monitorBoundsRect.Left + totalRectSize.Width <= crosshairsPoint.X && monitorBoundsRect.Bottom - totalRectSize.Height >= crosshairsPoint.Y)
			{
				upAndLeft = true;
			}

			if (monitorBoundsRect.Right - totalRectSize.Width >= crosshairsPoint.X && monitorBoundsRect.Top + totalRectSize.Height <= crosshairsPoint.Y)
			{
				downAndRight = true;
			}

			if (monitorBoundsRect.Left + totalRectSize.Width <= crosshairsPoint.X && monitorBoundsRect.Top + totalRectSize.Height <= crosshairsPoint.Y)
			{
				downAndLeft = true;
			}

			if (monitorBoundsRect.Right - totalRectSize.Width >= crosshairsPoint.X && monitorBoundsRect.Bottom - totalRectSize.Height >= crosshairsPoint.Y)
			{
				upAndRight = true;
			}

			//we prefer up & left, then up & right, then down & right, then down & left.
			//keep in mind that Up-and-Left for the crosshairs means it's actually DOWN and RIGHT for the magnifier ONLY.  A magnifier MUST go below the crosshairs.
			if (upAndLeft)
			{
				if (!(positioningQuadrant == PositioningQuadrant.BottomLeft) || !(upAndRight || downAndRight || downAndLeft))
				{
					outMagnifierRect = new Rect(crosshairsPoint.X - magnifierPadding.Width - magnifierSize.Width,
												crosshairsPoint.Y + helpTextSize.Height + helpPadding.Height + magnifierPadding.Height,
												magnifierSize.Width, magnifierSize.Height);

					outMagnifierUnderlayRect = new Rect(crosshairsPoint.X - magnifierPadding.Width - magnifierSize.Width,
														crosshairsPoint.Y + helpTextSize.Height + helpPadding.Height + magnifierPadding.Height + magnifierSize.Height / 2,
														magnifierSize.Width, magnifierSize.Height / 2 + magnifierTextContainerHeight);

					outDimensionsTextRect = new Rect(crosshairsPoint.X - magnifierPadding.Width - magnifierSize.Width + (magnifierSize.Width - magnifierTextSize.Width) / 2,
													 crosshairsPoint.Y + helpTextSize.Height + helpPadding.Height + magnifierPadding.Height + magnifierSize.Height + (magnifierTextContainerHeight - magnifierTextSize.Height) / 2,
													 magnifierTextSize.Width, magnifierTextSize.Height);

					outOrientation = MagnifierOrientation.TopDown;

					outHelpTextRect = new Rect(crosshairsPoint.X - helpTextSize.Width - helpPadding.Width,
											   crosshairsPoint.Y + helpPadding.Height, helpTextSize.Width, helpTextSize.Height);
					//helpPadding.Width is subtracted so that the help text goes down & to the left (since we're at the bottom right corner of the screen), without it, it would run off the screen
					return;
				}
			}

			if (upAndRight)
			{
				if (!(positioningQuadrant == PositioningQuadrant.BottomRight) || !(downAndLeft || downAndRight))
				{
					outMagnifierRect = new Rect(crosshairsPoint.X + magnifierPadding.Width,
												crosshairsPoint.Y + helpTextSize.Height + helpPadding.Height + magnifierPadding.Height,
												magnifierSize.Width, magnifierSize.Height);

					outMagnifierUnderlayRect = new Rect(crosshairsPoint.X + magnifierPadding.Width,
														crosshairsPoint.Y + helpTextSize.Height + helpPadding.Height + magnifierPadding.Height + magnifierSize.Height / 2,
														magnifierSize.Width, magnifierSize.Height / 2 + magnifierTextContainerHeight);

					outDimensionsTextRect = new Rect(crosshairsPoint.X + magnifierPadding.Width + (magnifierSize.Width - magnifierTextSize.Width) / 2,
													 crosshairsPoint.Y + helpTextSize.Height + helpPadding.Height + magnifierPadding.Height + magnifierSize.Height + (magnifierTextContainerHeight - magnifierTextSize.Height) / 2,
													 magnifierTextSize.Width, magnifierTextSize.Height);

					outOrientation = MagnifierOrientation.TopDown;

					outHelpTextRect = new Rect(crosshairsPoint.X + helpPadding.Width,
											   crosshairsPoint.Y + helpPadding.Height, helpTextSize.Width + helpPadding.Width, helpTextSize.Height);
					//crosshairsPoint.X + helpPadding.Width is FORCED because the magnifier isn't big enough to push the help text down & to the left.
					return;
				}
			}

			if (downAndRight)
			{
				if (!(positioningQuadrant == PositioningQuadrant.TopRight) || !downAndLeft)
				{
					outMagnifierRect = new Rect(crosshairsPoint.X + magnifierPadding.Width,
												crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height - magnifierPadding.Height - magnifierSize.Height,
												magnifierSize.Width, magnifierSize.Height);

					outMagnifierUnderlayRect = new Rect(crosshairsPoint.X + magnifierPadding.Width,
														crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height - magnifierPadding.Height - magnifierSize.Height - magnifierTextContainerHeight,
														magnifierSize.Width, magnifierSize.Height / 2 + magnifierTextContainerHeight);

					outDimensionsTextRect = new Rect(crosshairsPoint.X + magnifierPadding.Width + (magnifierSize.Width - magnifierTextSize.Width) / 2,
													 crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height - magnifierPadding.Height - magnifierSize.Height - magnifierTextContainerHeight + (magnifierTextContainerHeight - magnifierTextSize.Height) / 2,
													 magnifierTextSize.Width, magnifierTextSize.Height);

					outOrientation = MagnifierOrientation.BottomUp;

					outHelpTextRect = new Rect(crosshairsPoint.X + helpPadding.Width,
											   crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height, helpTextSize.Width, helpTextSize.Height);
					//helpPadding.Width is added so that the help text goes up & to the right (since we're at the bottom right corner of the screen), without it, it would run off the right side
					return;
				}
			}

			//this is the default if none of "up-and-left" or "up-and-right" or "down-and-right" work.
			outMagnifierRect = new Rect(crosshairsPoint.X - magnifierPadding.Width - magnifierSize.Width,
										crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height - magnifierPadding.Height - magnifierSize.Height,
										magnifierSize.Width, magnifierSize.Height);

			outMagnifierUnderlayRect = new Rect(crosshairsPoint.X - magnifierPadding.Width - magnifierSize.Width,
												crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height - magnifierPadding.Height - magnifierSize.Height - magnifierTextContainerHeight,
												magnifierSize.Width, magnifierSize.Height / 2 + magnifierTextContainerHeight);

			outDimensionsTextRect = new Rect(crosshairsPoint.X - magnifierPadding.Width - magnifierSize.Width + ((magnifierSize.Width - magnifierTextSize.Width) / 2),
											 crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height - magnifierPadding.Height - magnifierSize.Height - magnifierTextContainerHeight + (magnifierTextContainerHeight - magnifierTextSize.Height) / 2,
											 magnifierTextSize.Width, magnifierTextSize.Height);

			outOrientation = MagnifierOrientation.BottomUp;

			outHelpTextRect = new Rect(crosshairsPoint.X - helpTextSize.Width - helpPadding.Width,
									   crosshairsPoint.Y - helpTextSize.Height - helpPadding.Height, helpTextSize.Width, helpTextSize.Height);
		}
	}
}
