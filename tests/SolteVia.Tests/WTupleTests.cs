/*
 * Tests WTuple, a mutable pair compared by value. Equal items give equal tuples and hash codes,
 * ToString prints (item1, item2), and ordering compares Item1 first, then Item2.
 */
namespace Jalvador.BaseLib.Tests
{
    using System;
    using Xunit;

    public class WTupleTests
    {
        [Fact]
        public void EqualPairsMatchAndPrintAsPair()
        {
            var pair = new WTuple<int, string>(1, "a");
            var same = new WTuple<int, string>(1, "a");

            Assert.Equal(pair, same);
            Assert.Equal(pair.GetHashCode(), same.GetHashCode());
            Assert.Equal("(1, a)", pair.ToString());

            // Item2 is settable, so changing it makes the tuples unequal.
            same.Item2 = "b";
            Assert.NotEqual(pair, same);
            Assert.False(pair.Equals("(1, a)"));
        }

        [Fact]
        public void OrdersByFirstThenSecondItem()
        {
            IComparable pair = new WTuple<int, string>(1, "b");

            Assert.True(pair.CompareTo(new WTuple<int, string>(2, "a")) < 0);
            Assert.True(pair.CompareTo(new WTuple<int, string>(1, "a")) > 0);
            Assert.Equal(0, pair.CompareTo(new WTuple<int, string>(1, "b")));
            // Any tuple sorts after null, and comparing with a non-tuple throws ArgumentException.
            Assert.Equal(1, pair.CompareTo(null));
            Assert.Throws<ArgumentException>(() => pair.CompareTo("x"));
        }
    }
}
