/*
 * Fires its actions on a click, meaning a press and a release of the chosen button whose original
 * source is the element itself. Both handlers use the tunneling Preview events, and a private flag
 * links the press to the release; the actions receive null as their parameter.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Selection.UI
{
	public class MouseClickTrigger : TriggerBase<DependencyObject>
	{
        #region Button

	    public static readonly DependencyProperty ButtonProperty = DependencyProperty.Register("Button",
	        typeof (MouseButton),
	        typeof (MouseClickTrigger),
	        new PropertyMetadata(MouseButton.Left));

	    public MouseButton Button
	    {
	        get { return (MouseButton) GetValue(ButtonProperty); }
	        set { SetValue(ButtonProperty, value); }
	    }

	    #endregion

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
				_associatedElement.PreviewMouseDown += AssociatedObject_MouseDown;
				_associatedElement.PreviewMouseUp += AssociatedObject_MouseUp;
			}
			base.OnAttached();
		}

		protected override void OnDetaching()
		{
			if (_associatedElement == null)
			{
				return;
			}
			// Remove the event handlers from the associated object
			_associatedElement.PreviewMouseDown -= AssociatedObject_MouseDown;
			_associatedElement.PreviewMouseUp -= AssociatedObject_MouseUp;
			base.OnDetaching();
		}

		private FrameworkElement _associatedElement;
		private bool _mouseDown;

		private void AssociatedObject_MouseDown(object sender, MouseButtonEventArgs e)
		{
		    // Comparing OriginalSource to the element means a press that lands on any child
		    // element is not counted.
		    if (e.ChangedButton == Button  && e.OriginalSource == _associatedElement)
		    {
                _mouseDown = true;
		    }
		}

        private void AssociatedObject_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The flag is cleared only here, so after a press whose release happens elsewhere it
            // stays set, and the next qualifying release fires on its own.
            if (_mouseDown && e.ChangedButton == Button && e.OriginalSource == _associatedElement)
            {
                _mouseDown = false;
                InvokeActions(null);
            }
        }
	}
}
