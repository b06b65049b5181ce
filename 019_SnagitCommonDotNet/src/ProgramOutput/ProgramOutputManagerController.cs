/*
 * Defines OutputType, Image through ImageAndVideo with values 0 to 3, and a [SecurityCritical]
 * check of whether an executable exists.
 */
using SnagitCommonDotNet.Utilities;
using System.Security;

namespace SnagitCommonDotNet.ProgramOutput
{
    public enum OutputType
    {
        Image,
        AnimatedGIF,
        Video,
        ImageAndVideo
    }

    [SecurityCritical]
    public interface IProgramOutputManagerController
    {
        bool ProgramExists(string executable);
    }
}
