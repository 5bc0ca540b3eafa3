/*
 * Tests PropertyValueThroughDescriptor, which reads and writes a property through its
 * TypeDescriptor PropertyDescriptor. When setting, it converts a string value to the property's
 * type.
 */
namespace Jalvador.BaseLib.Tests
{
    using System.ComponentModel;
    using Xunit;

    public class PropertyValueThroughDescriptorTests
    {
        [Fact]
        public void SetsStringConvertedToPropertyTypeAndGetsIt()
        {
            var tag = new Tag("a");
            var properties = TypeDescriptor.GetProperties(tag);
            var access = PropertyValueThroughDescriptor.Instance;

            // The string True is converted for the bool IsSelected property, while DisplayName
            // takes the string as it is.
            access.SetValue(tag, "True", properties["IsSelected"]);
            access.SetValue(tag, "b", properties["DisplayName"]);

            Assert.Equal(true, access.GetValue(tag, properties["IsSelected"]));
            Assert.Equal("b", tag.DisplayName);
        }
    }
}
