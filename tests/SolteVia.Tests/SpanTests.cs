/*
 * Tests Span, a start position and length over a string, and RefSpan, a Span whose start and end
 * margins define a smaller inner range.
 */
namespace Jalvador.BaseLib.Tests
{
    using Xunit;

    public class SpanTests
    {
        [Fact]
        public void SpanCoversItsCharacters()
        {
            var span = new Span(2, 3);

            // End is start plus length, 2 + 3, and is exclusive, so Contains(5) is false.
            Assert.Equal(5, span.End);
            Assert.Equal("cde", span.Substring("abcdefg"));
            Assert.True(span.Contains(2));
            Assert.True(span.Contains(4));
            Assert.False(span.Contains(5));
            Assert.False(span.Contains(1));
            Assert.True(span.Contains(new Span(3, 2)));
            // Span 4 with length 2 runs to 6, past End 5, so it is not contained.
            Assert.False(span.Contains(new Span(4, 2)));
            Assert.False(span.Contains(new Span(1, 2)));
        }

        [Fact]
        public void ResetGivesEmptySpan()
        {
            var span = new Span(2, 3);
            span.Reset();

            Assert.True(span.IsEmpty);
            // Reset marks the span empty with _pos -1, and Substring of an empty span is an empty
            // string.
            Assert.Equal(-1, span._pos);
            Assert.Equal("", span.Substring("abcdefg"));
        }

        [Fact]
        public void RefSpanInnerSpanLeavesOutMargins()
        {
            var refSpan = new RefSpan { Span = new Span(1, 6), marginStart = 2, marginEnd = 1 };

            // InnerStart is start 1 plus marginStart 2; InnerEnd is End 7 minus marginEnd 1.
            Assert.Equal(3, refSpan.InnerStart);
            Assert.Equal(6, refSpan.InnerEnd);
            Assert.Equal("def", refSpan.InnerSubstring("abcdefgh"));

            refSpan.marginStart = 5;
            // A start margin of 5 puts InnerStart at 6, equal to InnerEnd, so the inner range is
            // empty.
            Assert.True(refSpan.InnerIsEmpty);
            Assert.Equal("", refSpan.InnerSubstring("abcdefgh"));

            refSpan.Reset();
            Assert.True(refSpan.IsEmpty);
            // Reset also zeroes the margins.
            Assert.Equal(0, refSpan.marginStart);
        }
    }
}
