namespace Jalvador.BaseLib
{
    /// <summary>
    /// It can be implemented by any editor action
    /// </summary>
    public interface IUndoAction : INamed
    {
        /// <summary>
        /// UndoGroup calls Undo on its members in reverse order and Redo in forward order.
        /// </summary>
        void Undo();

        void Redo();
    }
}
