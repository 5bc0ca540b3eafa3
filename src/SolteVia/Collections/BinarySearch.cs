/*
 * Searches a sorted list by halving the range recursively. The caller's comparison returns zero on
 * a match, a positive value when the target lies after the probed element, and a negative value
 * when it lies before.
 */
namespace Jalvador.BaseLib
{
    using System;
    using System.Collections.Generic;

    public static class BinarySearch<T>
    {
        public static bool Find(IReadOnlyList<T> collection, Func<T, int> comparison, out int index)
        {
            return Find(collection, 0, collection.Count - 1, comparison, out index);
        }

        private static bool Find(IReadOnlyList<T> collection, int start, int end, Func<T, int> comparison, out int index)
        {
            // On a miss, index stays -1, so no insertion point is given. An empty list gives end
            // -1, which is below start 0, so the search returns false at once.
            index = -1;

            if (end < start)
                return false;

            if (end == start)
            {
                // only one element
                if (comparison(collection[start]) == 0)
                {
                    index = start;
                    return true;
                }
                return false;
            }

            // More than one element
            var middle = (start + end) / 2;
            var compVal = comparison(collection[middle]);
            if (compVal == 0)
            {
                index = middle;
                return true;
            }
            // For example, seeking 7 in [1, 3, 5, 7] with x => 7.CompareTo(x): middle 3 gives 1,
            // so the range becomes 2..3; middle 5 gives 1, so the range becomes 3..3; the single
            // element matches at index 3.
            if (compVal > 0)
                return Find(collection, middle + 1, end, comparison, out index);
            return Find(collection, start, middle - 1, comparison, out index);
        }
    }
}
