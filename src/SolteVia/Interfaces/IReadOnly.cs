/*
 * Declares a read-only flag that callers can both read and set.
 */
namespace Jalvador.BaseLib.Interfaces
{
    public interface IReadOnly
    {
        bool IsReadOnly { get; set; }
    }
}
