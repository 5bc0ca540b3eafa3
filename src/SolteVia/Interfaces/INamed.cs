namespace Jalvador.BaseLib
{
    /// <summary>
    /// Represents object that have a name e.g. UndoAction 
    /// </summary>
    public interface INamed
    {
        /// <summary>
        /// Undo actions and groups take this name at construction.
        /// </summary>
        string Name { get; }
    }
}
