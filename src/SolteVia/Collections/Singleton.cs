/*
 * Holds one shared instance of T per closed type, created with T's parameterless constructor when
 * the type is initialized.
 */
namespace Jalvador.BaseLib
{
    public class Singleton<T> where T : new()
    {
        private static T _theInstance = new T();

        public static T Instance { get { return _theInstance; } }
    }
}
