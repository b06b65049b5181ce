using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;

using Dependency = ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Licensing
{
    /// <summary>
    /// Decides whether an unrequested message may interrupt the user: not while a message box or
    /// another modal window is open.
    /// </summary>
    public static class UserMessagePermitter
    {
        public static bool CanShowMessage()
        {
            if (Dependency.DependencyContainer?.Resolve<IMessageBoxFactory>()?.GetIsMessageBoxShowing() == true)
            {
                return false;
            }

            return Dependency.DependencyContainer?.Resolve<IWindowUtil>()?.IsModalWindowActive() != true;
        }
    }
}
