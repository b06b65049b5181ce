using System;

namespace SnagitBA
{
    public static class AppContextWrapper
    {
        /// <summary>
        /// Must run before the first window is created: WPF reads the switch once.
        /// </summary>
        public static void DisableStylusAndTouchSupport()
        {
            AppContext.SetSwitch("Switch.System.Windows.Input.Stylus.DisableStylusAndTouchSupport", true);
        }
    }
}
