/*
 * Tests StringToEnumerableReader, which splits a string on a separator, trims each part and
 * converts it, dropping parts that fail to convert.
 */
namespace Jalvador.BaseLib.Tests
{
    using Xunit;

    public class StringToEnumerableReaderTests
    {
        [Fact]
        public void ReadsTrimmedItemsAndSkipsUnreadableOnes()
        {
            // x does not parse as an integer and is skipped, and the spaces around 2 are trimmed.
            Assert.Equal(new[] { 1, 2, 4 }, StringToEnumerableReader.TryReadIntegers(" 1, 2 ,x, 4", ','));
            Assert.Equal(new[] { "a", "b" }, StringToEnumerableReader.TryRead("a ; b", ';', s => s));
        }

        [Fact]
        public void NothingReadGivesNull()
        {
            Assert.Null(StringToEnumerableReader.TryReadIntegers("", ','));
            Assert.Null(StringToEnumerableReader.TryReadIntegers(null, ','));
            // When no item is read, the result is null rather than an empty sequence.
            Assert.Null(StringToEnumerableReader.TryReadIntegers("x,y", ','));
        }
    }
}
