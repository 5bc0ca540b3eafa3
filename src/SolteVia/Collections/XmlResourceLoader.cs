/*
 * Reads an embedded manifest resource from the given assembly and returns its whole content as
 * text. The name must match the manifest resource name exactly.
 */
namespace Jalvador.BaseLib
{
    using System.IO;
    using System.Reflection;

    public static class XmlResourceLoader
    {
        public static string LoadXmlResource(string resourceUri, Assembly assembly)
        {
            using (var stream = assembly.GetManifestResourceStream(resourceUri))
            using (var sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
