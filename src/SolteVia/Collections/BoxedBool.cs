/*
 * Keeps one shared boxed true and one boxed false, so Box hands out a cached object instead of
 * boxing again on each call.
 */
namespace Jalvador.BaseLib
{
    public static class BoxedBool
    {
        public static readonly object _true = true;
        public static readonly object _false = false;

        public static object True { get { return _true; } }
        public static object False { get { return _false; } }

        public static object Box(bool value)
        {
            return (value ? _true : _false);
        }
    }
}
