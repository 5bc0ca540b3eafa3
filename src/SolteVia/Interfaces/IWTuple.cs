/*
 * The internal contract WTuple implements for comparer-based hashing, formatting into a
 * StringBuilder and reporting its element count.
 */
namespace Jalvador.BaseLib
{
    using System.Collections;
    using System.Text;

    interface IWTuple
    {
        string ToString(StringBuilder sb);
        int GetHashCode(IEqualityComparer comparer);
        int Size { get; }
    }
}
