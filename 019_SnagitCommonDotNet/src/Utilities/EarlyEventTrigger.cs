/*
 * Makes the trigger listen to the element it is attached to, as soon as it attaches.
 */
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Utilities
{
	public class EarlyEventTrigger : EventTrigger
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			base.SourceObject = base.AssociatedObject;
		}
	}
}
