/*
 * Declares TrackShare for an output id, on an interface marked [SecurityCritical].
 */
using System.Security;

namespace SnagitCommonDotNet.Outputs
{
    [SecurityCritical]
    public interface IOutputController
    {
        void TrackShare(string outputId);
    }
}
