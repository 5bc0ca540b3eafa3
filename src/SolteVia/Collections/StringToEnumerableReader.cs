/*
 * Splits a string on a separator and parses each piece with a supplied reader, keeping only the
 * pieces that parse. It returns null when the input is null or empty.
 */
namespace Jalvador.BaseLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class StringToEnumerableReader
    {
        public static List<T> TryRead<T>(string formattedString, char separator, Func<string, T> reader)
        {
            if (string.IsNullOrEmpty(formattedString)) return null;
            string[] vals = formattedString.Split(separator);
            List<T> res = new List<T>();
            foreach (var s in vals)
            {
                try
                {
                    // Each piece is trimmed before parsing, and a piece whose reader throws is
                    // skipped; for example, "1, x, 3" with ',' gives [1, 3].
                    var obj = reader(s.Trim());
                    res.Add(obj);
                }
                catch (Exception)
                {
                }
            }

            // Null, rather than an empty list, is also returned when every piece failed.
            if (!res.Any()) return null;

            return res;
        }

        public static List<int> TryReadIntegers(string formattedString, char separator)
        {
            return TryRead(formattedString, separator, s => int.Parse(s));
        }
    }
}
