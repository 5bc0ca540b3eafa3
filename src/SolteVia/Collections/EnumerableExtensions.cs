/*
 * Wraps a single item in a lazy one-element sequence.
 */
namespace Jalvador.BaseLib
{
    using System.Collections.Generic;

    public static class EnumerableExtensions
    {
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }
    }
}
