/*
 * Declares two parameterless methods, AddRef and RemoveRef, for callers to use in pairs.
 */
namespace Jalvador.BaseLib
{
    public interface IRefCountedObject
    {
        void AddRef();

        void RemoveRef();
    }
}
