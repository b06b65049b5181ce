using System;
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace Selection.UI
{
	/// <summary>
	/// This trigger is useful because it allows you
	/// to easily set the Handled property on the event args.  Modeled after HandledEventsToo.
	/// </summary>
	class HandledEventTrigger : Microsoft.Xaml.Behaviors.EventTrigger
	{
        #region Handled

	    public static readonly DependencyProperty HandledProperty = DependencyProperty.Register("Handled",
	        typeof (bool),
	        typeof (HandledEventTrigger),
	        new PropertyMetadata(false));

	    public bool Handled
	    {
	        get { return (bool) GetValue(HandledProperty); }
	        set { SetValue(HandledProperty, value); }
	    }

	    #endregion

		protected override void OnEvent(EventArgs eventArgs)
		{
			var routedEventArgs = eventArgs as RoutedEventArgs;
			if (routedEventArgs != null)
			{
				bool handled = Handled;
				routedEventArgs.Handled = handled;
			}
			base.OnEvent(eventArgs);
		}
	}
}
