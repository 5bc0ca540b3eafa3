/*
 * Tests BinarySearch.Find, which probes a sorted list with a comparison delegate and reports the
 * found index through an out parameter.
 */
namespace Jalvador.BaseLib.Tests
{
    using Xunit;

    public class BinarySearchTests
    {
        private static readonly int[] Sorted = { 1, 3, 5, 7, 9 };

        [Fact]
        public void FindsEveryItemAtItsIndex()
        {
            for (var i = 0; i < Sorted.Length; i++)
            {
                var target = Sorted[i];
                // The delegate compares the target with the probed item, so zero marks a match.
                Assert.True(BinarySearch<int>.Find(Sorted, x => target.CompareTo(x), out var index));
                Assert.Equal(i, index);
            }
        }

        [Fact]
        public void AbsentItemOrEmptyListGivesFalseAndMinusOne()
        {
            // 4 lies between 3 and 5, so no item matches and index is set to -1; an empty list
            // gives the same.
            Assert.False(BinarySearch<int>.Find(Sorted, x => 4.CompareTo(x), out var index));
            Assert.Equal(-1, index);

            Assert.False(BinarySearch<int>.Find(new int[0], x => 4.CompareTo(x), out index));
            Assert.Equal(-1, index);
        }
    }
}
