/*
 * Tests Tag, a named item with a selection flag. It raises PropertyChanged only when a value
 * actually changes, and can check whether it is both selected and named in a collection.
 */
namespace Jalvador.BaseLib.Tests
{
    using System.Collections.Generic;
    using Xunit;

    public class TagTests
    {
        [Fact]
        public void NotifiesOnlyRealChanges()
        {
            var tag = new Tag("red");
            var names = new List<string>();
            tag.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            tag.IsSelected = true;
            // Setting the same value again raises nothing, so each name appears once.
            tag.IsSelected = true;
            tag.DisplayName = "blue";
            tag.DisplayName = "blue";

            Assert.Equal(new[] { "IsSelected", "DisplayName" }, names);
        }

        [Fact]
        public void SelectedAndPresentedOnlyWhenBoth()
        {
            var tags = new[] { "red", "green" };

            Assert.True(new Tag("red", true).IsTagSelectedAndPresentedInColletion(tags));
            Assert.False(new Tag("red", false).IsTagSelectedAndPresentedInColletion(tags));
            // blue is selected but not in the collection, so the check fails.
            Assert.False(new Tag("blue", true).IsTagSelectedAndPresentedInColletion(tags));
        }
    }
}
