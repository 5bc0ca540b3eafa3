/*
 * Tests UndoStack, which keeps undo and redo lists of IUndoAction and records actions only while
 * IsCollecting is set. Actions can be gathered into named UndoGroup objects that nest and undo or
 * redo as one. xUnit creates a new class instance per test, so each test starts with a fresh stack
 * and list. Append changes the list first, then records an action that reverses or repeats that
 * change.
 */
namespace Jalvador.BaseLib.Tests
{
    using System.Collections.Generic;
    using Xunit;

    public class UndoStackTests
    {
        private readonly List<int> _list = new List<int>();
        private readonly UndoStack _stack = new UndoStack { IsCollecting = true };

        private IUndoAction Append(int value)
        {
            _list.Add(value);
            // Undo removes the last element, so actions must be undone newest first to restore the
            // list correctly.
            var action = new SimpleUndoAction("add " + value, () => _list.RemoveAt(_list.Count - 1), () => _list.Add(value));
            _stack.AddAction(action);
            return action;
        }

        [Fact]
        public void UndoesAndRedoesInOrder()
        {
            var first = Append(1);
            var second = Append(2);
            // UndoActions lists the newest action first, and FirstToUndo is that newest action.
            Assert.Equal(new object[] { second, first }, _stack.UndoActions);
            Assert.Same(second, _stack.FirstToUndo);

            _stack.UndoLast();
            Assert.Equal(new[] { 1 }, _list);
            Assert.True(_stack.CanRedo);
            // The undone action moves to the redo list and becomes the first to redo.
            Assert.Same(second, _stack.FirstToRedo);

            _stack.UndoLast();
            Assert.Empty(_list);
            Assert.False(_stack.CanUndo);

            _stack.RedoLast();
            _stack.RedoLast();
            Assert.Equal(new[] { 1, 2 }, _list);
            Assert.False(_stack.CanRedo);
            // Undoing and redoing leave IsCollecting set.
            Assert.True(_stack.IsCollecting);
        }

        [Fact]
        public void CollectsNothingWhileNotCollecting()
        {
            _stack.IsCollecting = false;
            Append(1);

            // With collecting off, the list still changes but no action is kept, and OpenGroup
            // returns false.
            Assert.False(_stack.CanUndo);
            Assert.Empty(_stack.UndoActions);
            Assert.False(_stack.OpenGroup("g"));
        }

        [Fact]
        public void NestedGroupsUndoAndRedoAsOne()
        {
            using (new UndoGroupScope(_stack, "outer"))
            {
                Append(1);
                // The inner group nests inside outer, so only outer reaches the undo list.
                _stack.OpenGroup("inner");
                Append(2);
                _stack.CloseGroup();
            }

            var group = Assert.Single(_stack.UndoActions);
            Assert.Equal("outer", ((UndoGroup)group).Name);

            _stack.UndoLast();
            Assert.Empty(_list);
            _stack.RedoLast();
            Assert.Equal(new[] { 1, 2 }, _list);
        }

        [Fact]
        public void NoUndoOrRedoWhileGroupOpenAndEmptyGroupIsDropped()
        {
            Append(1);
            Append(2);
            _stack.UndoLast();

            // While a group is open, UndoLast and RedoLast do nothing, so the list stays at 1.
            _stack.OpenGroup("g");
            _stack.UndoLast();
            _stack.RedoLast();
            Assert.Equal(new[] { 1 }, _list);
            _stack.CloseGroup();

            // The group received no actions, so closing it adds nothing: only action 1 is on the
            // undo list, and action 2 can still be redone.
            Assert.Single(_stack.UndoActions);
            Assert.True(_stack.CanRedo);
        }

        [Fact]
        public void GroupAlreadyOpenIsNotOpenedOrClosedAgain()
        {
            var group = new UndoGroup("g");
            using (new UndoGroupScope(_stack, group))
            {
                // Opening a group that is already open neither opens it again nor closes it when
                // this inner scope ends, so action 1 still goes into the group.
                using (new UndoGroupScope(_stack, group))
                {
                }
                Append(1);
            }

            Assert.Same(group, Assert.Single(_stack.UndoActions));
        }

        [Fact]
        public void NewActionClearRedoAndClearDropActions()
        {
            Append(1);
            _stack.UndoLast();
            // Recording a new action after an undo discards the redo list.
            Append(2);
            Assert.False(_stack.CanRedo);

            _stack.UndoLast();
            _stack.ClearRedo();
            Assert.False(_stack.CanRedo);
            Assert.Null(_stack.FirstToRedo);

            Append(3);
            // Clear empties the undo list, so FirstToUndo becomes null.
            _stack.Clear();
            Assert.False(_stack.CanUndo);
            Assert.Null(_stack.FirstToUndo);
        }

        [Fact]
        public void AddingActionNotifiesState()
        {
            var names = new List<string>();
            _stack.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            Append(1);

            // Adding one action raises CanUndo, CanRedo and FirstToUndo, in that order.
            Assert.Equal(new[] { "CanUndo", "CanRedo", "FirstToUndo" }, names);
        }
    }
}
