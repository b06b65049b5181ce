using System;
using System.Collections.Generic;
using System.Linq;

namespace SnagitCommonDotNet.ExtensionMethods
{
    /// <summary>
    /// LINQ Extension methods
    /// </summary>
    public static class LinqExtensions
    {
        /// <summary>
        /// Will attempt to find the element at the given index. If it is not found, it will return the last element.
        /// Returns default value if collection if empty.
        /// </summary>
        /// <typeparam name="T">Collection enumeration type</typeparam>
        /// <param name="source">Collection to search</param>
        /// <param name="index">Element to search for</param>
        /// <returns>
        /// Found element at index, last element at collection if not found, or default value if collection is empty or null.
        /// </returns>
        public static T ElementAtOrLastOrDefault<T>(this IEnumerable<T> source, int index)
        {
            // A negative index is rejected before the null check, so it throws even for a null
            // source.
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (source == null)
            {
                return default(T);
            }

            // An index past the end falls back to the last element; e.g. index 5 on three items
            // returns the third, and an empty source returns default(T). The source is enumerated
            // up to three times.
            return index < source?.Count() ? source.ElementAt(index) : source.LastOrDefault();
        }
    }
}
