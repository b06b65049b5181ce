/*
 * Binary search and sorted insertion for lists that are already kept in ascending order. AddSorted
 * handles the empty list and both ends directly, and it only falls back to BinarySearchIndexOf for
 * interior positions.
 */
using System;
using System.Collections.Generic;

namespace Library
{
    public static class ListExtensionMethod
    {
        /// <summary>
        /// Returns the Binary Search Index of List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="value"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static int BinarySearchIndexOf<T>(
            this IList<T> list,
            T value,
            IComparer<T> comparer = null)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            // Without a comparer, Comparer<T>.Default is used, which relies on the element type's
            // own ordering.
            comparer = comparer ?? Comparer<T>.Default;

            int lower = 0;
            int upper = list.Count - 1;

            while (lower <= upper)
            {
                // Computed this way so that adding lower and upper cannot overflow.
                int middle = lower + (upper - lower) / 2;
                int comparisonResult = comparer.Compare(value, list[middle]);

                if (comparisonResult == 0)
                {
                    return middle;
                }

                if (comparisonResult < 0)
                {
                    upper = middle - 1;
                }
                else
                {
                    lower = middle + 1;
                }
            }

            // When the value is not found, this returns the complement of the insertion point,
            // which is always negative. For example, searching 4 in [1, 3, 5] ends with lower 2
            // and returns -3, and an empty list returns -1.
            return ~lower;
        }

        /// <summary>
        /// Inserts a comparable item sorted into the list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="item"></param>
        public static void AddSorted<T>(this IList<T> list, T item) where T : IComparable
        {
            if (list.Count == 0)
            {
                list.Add(item);
                return;
            }

            // An item equal to the last element is appended, so equal items keep their insertion
            // order at the tail.
            if (list[list.Count - 1].CompareTo(item) <= 0)
            {
                list.Add(item);
                return;
            }

            if (list[0].CompareTo(item) >= 0)
            {
                list.Insert(0, item);
                return;
            }

            int index = list.BinarySearchIndexOf(item);
            if (index < 0)
            {
                index = ~index;
            }

            list.Insert(index, item);
        }   
    }
}
