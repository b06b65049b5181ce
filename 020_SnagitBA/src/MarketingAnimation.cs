/*
 * Wraps the "MainAnimation" storyboard from the control's resources, looking it up on every call,
 * so its playback can be started, its position read and jumped to. Reading and seeking only act on
 * a storyboard that Play has begun on this control.
 */
using System;
using System.Windows.Media.Animation;

namespace SnagitBA
{
    public partial class MarketingAnimation
    {
        public MarketingAnimation()
        {
            this.InitializeComponent();
        }

        public TimeSpan? GetCurrentAnimationPosition()
        {
            // FindResource throws when the key is missing, so null here only means the resource is
            // not a Storyboard.
            var storyBoard = this.FindResource("MainAnimation") as Storyboard;
            if (storyBoard == null)
            {
                return null;
            }

            // Null when the storyboard has not been begun on this control.
            return storyBoard.GetCurrentTime(this);
        }

        public void Seek(TimeSpan offset)
        {
            var storyBoard = this.FindResource("MainAnimation") as Storyboard;
            if (storyBoard == null)
            {
                return;
            }

            storyBoard.Seek(this, offset, TimeSeekOrigin.BeginTime);
        }

        public void Play()
        {
            // Dispatcher.Invoke runs the start on the UI thread and waits for it, so Play may be
            // called from another thread.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                delegate
                {
                    var storyBoard = this.FindResource("MainAnimation") as Storyboard;
                    if (storyBoard != null)
                    {
                        // Begun as controllable, which the later GetCurrentTime and Seek calls on
                        // this control need.
                        storyBoard.Begin(this, true);
                    }
                }));
        }
    }
}
