/*
 * XAML trigger action that, when its trigger fires, reports the bound TrackerEvent under the bound
 * TrackerGroup to the tracking controller taken from the dependency container.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Trackerbird
{
    /// <summary>
    ///     XAML trigger action for tracking the given group and event.
    /// </summary>
    public class TrackEventAction : TriggerAction<FrameworkElement>
    {
        /// <summary>
        /// Defaults to Undefined, which Invoke treats as "do nothing", so an action with no event
        /// set never tracks.
        /// </summary>
        public static readonly DependencyProperty TrackerEventProperty = DependencyProperty.Register(
            "TrackerEvent",
            typeof(TrackerEvent),
            typeof(TrackEventAction),
            new FrameworkPropertyMetadata(TrackerEvent.Undefined));

        /// <summary>
        /// Defaults to None when XAML sets only the event.
        /// </summary>
        public static readonly DependencyProperty TrackerGroupProperty = DependencyProperty.Register(
            "TrackerGroup",
            typeof(TrackerGroup),
            typeof(TrackEventAction),
            new FrameworkPropertyMetadata(TrackerGroup.None));

        public TrackerEvent TrackerEvent
        {
            get => (TrackerEvent) GetValue(TrackerEventProperty);
            set => SetValue(TrackerEventProperty, value);
        }

        public TrackerGroup TrackerGroup
        {
            get => (TrackerGroup) GetValue(TrackerGroupProperty);
            set => SetValue(TrackerGroupProperty, value);
        }

        protected override void Invoke(object parameter)
        {
            if (TrackerEvent == TrackerEvent.Undefined)
            {
                return;
            }

            // The controller is resolved on each invocation instead of being stored on the action.
            var _trackerbirdController = DependencyContainer.Resolve<ITrackerbirdController>();
            _trackerbirdController.TrackEventUnderGroup(TrackerGroup, TrackerEvent);
        }
    }
}
