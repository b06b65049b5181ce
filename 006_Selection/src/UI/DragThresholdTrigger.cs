/*
 * Fires its actions once a drag with the chosen mouse button has moved far enough from where it
 * began. OnAttached hooks MouseDown, MouseMove and MouseUp on the element; MouseDown records the
 * start and resets the point list, MouseMove samples points and tests the system drag distances,
 * and MouseUp ends the press. The point list and the press flag are shared by these handlers and
 * persist from one drag to the next.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace Selection.UI
{
	public class DragThresholdTrigger : TriggerBase<DependencyObject>
	{
        #region Button

	    public static readonly DependencyProperty ButtonProperty = DependencyProperty.Register("Button",
	        typeof (MouseButton),
	        typeof (DragThresholdTrigger),
	        new PropertyMetadata(MouseButton.Left));

	    public MouseButton Button
	    {
	        get { return (MouseButton) GetValue(ButtonProperty); }
	        set { SetValue(ButtonProperty, value); }
	    }

	    #endregion

	    /// <summary>
	    /// Only a FrameworkElement gets handlers; for any other object the trigger never fires, and
	    /// OnDetaching mirrors this by checking the same field.
	    /// </summary>
	    protected override void OnAttached()
		{
			if (AssociatedObject == null)
			{
				return;
			}
			// Attach the event handlers for the associated object
			_associatedElement = AssociatedObject as FrameworkElement;
			if (_associatedElement != null)
			{
				_associatedElement.MouseDown += AssociatedObject_MouseDown;
				_associatedElement.MouseMove += AssociatedObject_MouseMove;
				_associatedElement.MouseUp += AssociatedObject_MouseUp;
			}
			base.OnAttached();
		}

		protected override void OnDetaching()
		{
			if (AssociatedObject == null)
			{
				return;
			}
			// Remove the event handlers from the associated object
			if (_associatedElement != null)
			{
				_associatedElement.MouseDown -= AssociatedObject_MouseDown;
				_associatedElement.MouseMove -= AssociatedObject_MouseMove;
				_associatedElement.MouseUp -= AssociatedObject_MouseUp;
			}
			base.OnDetaching();
		}

		private Point _startMousePos;
		private FrameworkElement _associatedElement;
		private readonly PointCollection _dragPoints = new PointCollection();
        private bool isMouseDown;

		private void AssociatedObject_MouseDown(object sender, MouseButtonEventArgs e)
		{
		    // Presses of any other button are ignored, so they neither start nor reset a drag.
		    if (e.ChangedButton == Button)
		    {
                isMouseDown = true;
		        _startMousePos = Mouse.GetPosition(_associatedElement);
		        _dragPoints.Clear();
		        _dragPoints.Add(_startMousePos);
		    }
		}

        private void AssociatedObject_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // No button check here: releasing any button ends the current press.
            isMouseDown = false;
        }

		private void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
		{
            if (isMouseDown)
		    {
				Point pt = Mouse.GetPosition(_associatedElement);
		        _dragPoints.Add(pt);
				// Check if we moved enough in either direction
			    if (Math.Abs(pt.X - _startMousePos.X) >= SystemParameters.MinimumHorizontalDragDistance ||
			        Math.Abs(pt.Y - _startMousePos.Y) >= SystemParameters.MinimumVerticalDragDistance)
			    {
			        // This fires on every move past the threshold while the button is held, not
			        // once per drag; each call gets its own copy of the list, so later moves don't
			        // change points already handed out. E.g. starting at (10,10) with a horizontal
			        // minimum of 4, a move to (14,10) fires.
			        var args = new DragThresholdEventArgs
			        {
			            DragStartPos = _startMousePos,
			            DragCurPos = pt,
			            DragPoints = new PointCollection(_dragPoints)
			        };
			        InvokeActions(args);
			    }
		    }
		}
	}
}
