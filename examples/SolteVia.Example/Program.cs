/*
 * Demonstrates the library in two parts. First, an UndoStack records two list additions inside one
 * group scope, then undoes and redoes them while printing the list. Second, a GroupList presents
 * two separate lists as one indexed, enumerable sequence.
 */
namespace Jalvador.BaseLib.Example
{
    using System;
    using System.Collections.Generic;

    public static class Program
    {
        public static void Main()
        {
            // An undo stack collecting a grouped edit of a small list.
            var names = new List<string> { "alpha" };
            // IsCollecting must be true, or AddAction keeps nothing, as the undo tests show.
            var undo = new UndoStack { IsCollecting = true };
            undo.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(UndoStack.CanUndo)) Console.WriteLine("  CanUndo: " + undo.CanUndo);
            };

            // The scope gathers both additions into one group, so a single UndoLast removes beta
            // and gamma together.
            using (new UndoGroupScope(undo, "add two names"))
            {
                foreach (var name in new[] { "beta", "gamma" })
                {
                    names.Add(name);
                    // The change is made first, then recorded; the action's first delegate
                    // reverses it and its second repeats it.
                    undo.AddAction(new SimpleUndoAction("add " + name, () => names.Remove(name), () => names.Add(name)));
                }
            }
            Console.WriteLine("after edit: " + EnumerableToStringFormatter.Format(names, ", "));

            // Undoing the group removes both names, leaving only alpha.
            undo.UndoLast();
            Console.WriteLine("after undo: " + EnumerableToStringFormatter.Format(names, ", "));

            undo.RedoLast();
            Console.WriteLine("after redo: " + EnumerableToStringFormatter.Format(names, ", "));

            // Two lists seen as one.
            var groups = new GroupList<string>();
            groups.AddGroup(names);
            groups.AddGroup(new List<string> { "delta" });
            // After the redo the first group holds alpha, beta and gamma, so flat index 3 reads
            // delta from the second group.
            Console.WriteLine("group list count " + groups.Count + ", item 3 is " + groups[3]);
            foreach (var item in groups)
                Console.WriteLine("  " + item);
        }
    }
}
