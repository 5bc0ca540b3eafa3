/*
 * Holds a value and a callback, and passes that stored value back to the callback when disposed,
 * for use with a using block.
 */
namespace Jalvador.BaseLib
{
    using System;

    public class AutoRestore<T> : IDisposable
    {
        private Action<T> _restore;

        private T _v;

        public AutoRestore(T value, Action<T> restore)
        {
            _v = value;
            _restore = restore;
        }

        public void Dispose()
        {
            _restore(_v);
        }
    }
}
