/*
 * Runs a button's bound command off the UI thread while a storyboard animates the button. The
 * button stays disabled until the command finishes. The command and storyboard come from two
 * dependency properties, and the whole sequence runs on each Click.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors {
    public class AnimateDuringClickButtonBehavior : Behavior<Button> {
        public static readonly DependencyProperty AnimatedButtonCommandProperty =
            DependencyProperty.Register("AnimatedButtonCommand", typeof(ICommand), typeof(AnimateDuringClickButtonBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty AnimationStoryboardProperty =
            DependencyProperty.Register("AnimationStoryboard", typeof(Storyboard), typeof(AnimateDuringClickButtonBehavior), new PropertyMetadata(null));

        protected override void OnAttached() {
            AssociatedObject.Click += OnClicked;
        }

        protected override void OnDetaching() {
            AssociatedObject.Click -= OnClicked;
        }

        public ICommand AnimatedButtonCommand {
            get => (ICommand) GetValue(AnimatedButtonCommandProperty);
            set => SetValue(AnimatedButtonCommandProperty, value);
        }

        public Storyboard AnimationStoryboard {
            get => (Storyboard) GetValue(AnimationStoryboardProperty);
            set => SetValue(AnimationStoryboardProperty, value);
        }

        private async void OnClicked(object sender, RoutedEventArgs e) {
            // Disabling first keeps further clicks from starting a second run while the command is
            // still executing.
            AssociatedObject.IsEnabled = false;
            // The true argument makes the storyboard controllable, which Stop and Remove below
            // require.
            AnimationStoryboard?.Begin(AssociatedObject, true);
            // Read on the UI thread, because a dependency property can't be read from the pool
            // thread the lambda runs on.
            var animationCommand = AnimatedButtonCommand;
            await Task.Run(() => {
                // CanExecute and Execute both get a null parameter and both run on a thread-pool
                // thread, so the command must cope with being called off the UI thread.
                if (animationCommand != null && animationCommand.CanExecute(null)) {
                    animationCommand.Execute(null);
                }
            });
            // After the await, execution is back on the UI thread's context, which Stop, Remove
            // and IsEnabled need. Remove also drops the values the animation held on the button.
            AnimationStoryboard?.Stop(AssociatedObject);
            AnimationStoryboard?.Remove(AssociatedObject);
            AssociatedObject.IsEnabled = true;
        }
    }
}
