/*
 * Bit flags for shareable document kinds that combine with the | operator; ImageAndVideo equals 3.
 */
using System;

namespace SnagitCommonDotNet.Outputs
{
    [Flags]
    public enum DocumentShareType
    {
        None = 0,
        Image = 1,
        Video = 2,
        ImageAndVideo = Image | Video,
        AnimatedImage = 4,
        MultiFile = 8
    }
}
