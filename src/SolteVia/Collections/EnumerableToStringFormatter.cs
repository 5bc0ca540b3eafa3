/*
 * Joins the items of a sequence into one string with a separator, using either each item's
 * ToString or a supplied formatter. A null sequence gives an empty string.
 */
namespace Jalvador.BaseLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;

    public static class EnumerableToStringFormatter
    {
        public static string Format(IEnumerable objects, string separator)
        {
            if (objects == null) return string.Empty;
            var sb = new StringBuilder();
            var first = true;
            foreach (var obj in objects)
            {
                // The flag puts the separator only between items; for example, 1, 2, 3 with ", "
                // gives "1, 2, 3".
                if (first) first = false;
                else sb.Append(separator);
                // Each element must be non-null, because ToString is called on it directly.
                sb.Append(obj.ToString());
            }
            return sb.ToString();
        }

        public static string Format<T>(IEnumerable<T> objects, string separator, Func<T, string> formatter)
        {
            if (objects == null) return string.Empty;
            var sb = new StringBuilder();
            var first = true;
            foreach (var obj in objects)
            {
                if (first) first = false;
                else sb.Append(separator);
                sb.Append(formatter(obj));
            }
            return sb.ToString();
        }
    }
}
