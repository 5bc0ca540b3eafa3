/*
 * Tests Format, which joins items with a separator and can turn each item into text with a
 * supplied function.
 */
namespace Jalvador.BaseLib.Tests
{
    using Xunit;

    public class EnumerableToStringFormatterTests
    {
        [Fact]
        public void JoinsItemsWithSeparatorWithOrWithoutFormatter()
        {
            var items = new[] { 1, 2, 3 };

            Assert.Equal("1, 2, 3", EnumerableToStringFormatter.Format(items, ", "));
            Assert.Equal("<1>;<2>;<3>", EnumerableToStringFormatter.Format(items, ";", i => "<" + i + ">"));
        }

        [Fact]
        public void NullGivesEmptyString()
        {
            Assert.Equal("", EnumerableToStringFormatter.Format(null, ","));
            // A null sequence gives an empty string in both overloads; the explicit generic
            // argument selects the formatter overload.
            Assert.Equal("", EnumerableToStringFormatter.Format<int>(null, ",", i => i.ToString()));
        }
    }
}
