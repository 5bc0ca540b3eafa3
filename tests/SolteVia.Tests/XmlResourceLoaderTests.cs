/*
 * Tests that LoadXmlResource returns the text of an embedded resource, looked up by its full
 * manifest name in the given assembly.
 */
namespace Jalvador.BaseLib.Tests
{
    using Xunit;

    public class XmlResourceLoaderTests
    {
        [Fact]
        public void LoadsEmbeddedResourceText()
        {
            var text = XmlResourceLoader.LoadXmlResource("SolteVia.Tests.Sample.xml", typeof(XmlResourceLoaderTests).Assembly);

            Assert.Equal("<sample>text</sample>", text.Trim());
        }
    }
}
