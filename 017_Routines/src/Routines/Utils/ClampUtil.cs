/*
 * Limits a value to the inclusive range from min to max; the value itself is returned when it
 * already lies inside.
 */
using JetBrains.Annotations;
using System;

namespace Routines.Utils
{
    [PublicAPI]
    public static class ClampUtil
    {
        [PublicAPI]
        public static T Clamp<T>(T min, ref T value, T max) where T : IComparable<T>
        {
            // The lower bound is tested first, so if min exceeds max, a value below min still
            // yields min.
            if (value.CompareTo(min) < 0)
            {
                return min;
            }
            if (value.CompareTo(max) > 0)
            {
                return max;
            }
            return value;
        }
    }
}
