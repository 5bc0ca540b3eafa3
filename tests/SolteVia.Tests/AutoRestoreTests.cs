/*
 * Checks that AutoRestore captures a value when created and passes it back to its setter when
 * disposed, undoing later changes.
 */
namespace Jalvador.BaseLib.Tests
{
    using Xunit;

    public class AutoRestoreTests
    {
        [Fact]
        public void EndOfScopeRestoresSavedValue()
        {
            var value = 1;
            using (new AutoRestore<int>(value, v => value = v))
            {
                value = 2;
            }
            Assert.Equal(1, value);
        }
    }
}
