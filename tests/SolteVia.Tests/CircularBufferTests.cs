/*
 * Tests CircularBuffer as a fixed-capacity first-in first-out queue. Get removes the oldest item,
 * Peek copies items without removing them, and Put on a full buffer overwrites the oldest item.
 */
namespace Jalvador.BaseLib.Tests
{
    using Xunit;

    public class CircularBufferTests
    {
        [Fact]
        public void GetReturnsItemsInOrderThenFalseWhenEmpty()
        {
            var buffer = new CircularBuffer<int>(3);
            buffer.Put(1);
            buffer.Put(2);

            Assert.True(buffer.Get(out var a));
            Assert.True(buffer.Get(out var b));
            Assert.Equal(new[] { 1, 2 }, new[] { a, b });
            Assert.False(buffer.Get(out _));
        }

        [Fact]
        public void FullBufferOverwritesOldestAndPeekKeepsItems()
        {
            var buffer = new CircularBuffer<int>(3);
            // Capacity is 3 and there are five puts: 4 overwrites 1 and 5 overwrites 2, leaving 3,
            // 4, 5.
            for (var i = 1; i <= 5; i++) buffer.Put(i);

            var peeked = new int[5];
            // Peek returns how many items it copied, here 3 even though 5 were asked for.
            Assert.Equal(3, buffer.Peek(peeked, 5));
            Assert.Equal(new[] { 3, 4, 5 }, peeked[..3]);

            Assert.True(buffer.Get(out var first));
            Assert.Equal(3, first);
        }

        [Fact]
        public void ClearEmptiesBuffer()
        {
            var buffer = new CircularBuffer<int>(2);
            buffer.Put(1);
            buffer.Clear();

            Assert.False(buffer.Get(out _));
            Assert.Equal(0, buffer.Peek(new int[2], 2));
        }
    }
}
