/*
 * Records reversible edits and replays them backwards or forwards. UndoStack accepts IUndoAction
 * objects only while IsCollecting is true. An action goes into the innermost open UndoGroup if
 * there is one, otherwise onto the undo stack, and any accepted action clears the redo stack.
 * Closing a non-empty group adds it as one action to its parent group or to the history, so a
 * later undo reverts the whole group. UndoLast and RedoLast move one action between the two
 * stacks, refuse to run while a group is open, and switch collection off while the action runs.
 */
using System;
using System.Collections.Generic;

namespace Jalvador.BaseLib
{
    /// <summary>
    /// Base class of undo actions
    /// You can use SimpleUndoAction if you don't need to create a new derived class
    /// </summary>
    public class SimpleUndoAction : IUndoAction
    {
        public string Name { get; private set; }

        /// <summary>
        /// Either delegate may be null; the matching Undo or Redo then does nothing.
        /// </summary>
        public SimpleUndoAction(string name, Action undoAction, Action redoAction)
        {
            Name = name;
            _undoAction = undoAction;
            _redoAction = redoAction;
        }

        Action _undoAction;
        Action _redoAction;

        /// <summary>
        /// Undoes the action.
        /// </summary>
        public void Undo()
        {
            if (_undoAction != null)
                _undoAction();
        }

        /// <summary>
        /// Redoes the action.
        /// </summary>
        public void Redo()
        {
            if (_redoAction != null)
                _redoAction();
        }
    }

    /// <summary>
    /// It states the possibilities to undo and redo actions until the editor reaches the state of beginning of a group of actions.
    /// Normally actions are collected between user events.
    /// </summary>
    public class UndoGroup : IUndoAction
    {
        /// <summary>Initializes a new instance of the UndoGroup class.</summary>
        public UndoGroup(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Created on the first AddAction, so a group that never received an action keeps it null,
        /// and IsEmpty treats null as empty.
        /// </summary>
        List<IUndoAction> _actions;

        /// <summary>
        /// Adds the action.
        /// </summary>
        /// <param name="action">The action.</param>
        public void AddAction(IUndoAction action)
        {
            if (_actions == null) _actions = new List<IUndoAction>();
            _actions.Add(action);
        }

        /// <summary>
        /// Undoes the actions of the group in reverse order.
        /// </summary>
        public virtual void Undo()
        {
            // Runs in reverse order so that later actions, which may depend on earlier ones, are
            // undone first.
            if (_actions != null)
                for (int i = _actions.Count - 1; i >= 0; i--) _actions[i].Undo();
        }

        /// <summary>
        /// Redoes the actions of the group.
        /// </summary>
        public virtual void Redo()
        {
            if (_actions != null)
                foreach (var a in _actions) a.Redo();
        }

        /// <summary>
        /// Gets action name
        /// </summary>
        public virtual string Name { get; }

        /// <summary>
        /// Returns null when there is nothing to remove; otherwise it takes the most recently added
        /// action out of the group.
        /// </summary>
        public IUndoAction RemoveLast()
        {
            if (_actions != null && _actions.Count > 0)
            {
                var res = _actions[_actions.Count - 1];
                _actions.RemoveAt(_actions.Count - 1);
                return res;
            }
            return null;
        }

        public bool IsEmpty { get { return _actions == null || _actions.Count == 0; } }
    }

    /// <summary>
    /// disposable class that calls OpenGroup/CloseGroup
    /// </summary>
    public class UndoGroupScope : IDisposable
    {
        /// <summary>
        /// Remembers whether OpenGroup succeeded, so Dispose closes a group only when this scope
        /// opened one.
        /// </summary>
        private bool _opened;
        UndoStack _undoStack;
        /// <summary>Initializes a new instance of the UndoGroupScope class.</summary>
        public UndoGroupScope(UndoStack undoStack, string groupName)
        {
            _undoStack = undoStack;
            _opened = undoStack.OpenGroup(groupName);
        }

        public UndoGroupScope(UndoStack undoStack, UndoGroup undoGroup)
        {
            _undoStack = undoStack;
            _opened = undoStack.OpenGroup(undoGroup);
        }

        public void Dispose()
        {
            // CloseGroup pops whichever group is on top, so scopes must be disposed in the reverse
            // order of their creation, as nested using blocks do.
            if (_opened) _undoStack.CloseGroup();
        }
    }

    /// <summary>
    /// Action stack.
    /// </summary>
    public class UndoStack : NotifyPropertyChangedBase
    {
        /// <summary>
        /// The top of _undoActions is the most recent action. An undone action moves to
        /// _redoActions and moves back again on redo.
        /// </summary>
        Stack<IUndoAction> _undoActions = new Stack<IUndoAction>();
        Stack<IUndoAction> _redoActions = new Stack<IUndoAction>();
        /// <summary>
        /// Holds the open groups, innermost on top; while any group is open, new actions go into it
        /// instead of onto the undo stack.
        /// </summary>
        Stack<UndoGroup> _groups = new Stack<UndoGroup>();
        bool _canUndo;
        bool _canRedo;
        bool _isCollecting;
        IUndoAction _firstToUndo;
        IUndoAction _firstToRedo;

        public bool CanUndo
        {
            get
            {
                return _canUndo;
            }
            // The setter raises a change notification on every assignment, including when the
            // value is unchanged.
            private set
            {
                if (value != _canUndo)
                {
                    _canUndo = value;
                }
                NotifyPropertyChanged(nameof(CanUndo));
            }
        }

        /// <summary>
        /// It determines whether at least one redo action is available.
        /// </summary>
        public bool CanRedo
        {
            get
            {
                return _canRedo;
            }
            private set
            {
                if (value != _canRedo)
                {
                    _canRedo = value;
                }
                NotifyPropertyChanged(nameof(CanRedo));
            }
        }

        public bool IsCollecting
        {
            get
            {
                return _isCollecting;
            }
            set
            {
                if (value != _isCollecting)
                {
                    _isCollecting = value;
                }
                NotifyPropertyChanged(nameof(IsCollecting));
            }
        }

        public IUndoAction FirstToUndo
        {
            get
            {
                return _firstToUndo;
            }
            set
            {
                // Unlike the flags above, these two properties notify only when a different object
                // is assigned.
                if (!object.ReferenceEquals(_firstToUndo, value))
                {
                    _firstToUndo = value;
                    NotifyPropertyChanged(nameof(FirstToUndo));
                }
            }
        }

        public IUndoAction FirstToRedo
        {
            get
            {
                return _firstToRedo;
            }
            set
            {
                if (!object.ReferenceEquals(_firstToRedo, value))
                {
                    _firstToRedo = value;
                    NotifyPropertyChanged(nameof(FirstToRedo));
                }
            }
        }

        /// <summary>
        /// Starts to collect an action group.
        /// </summary>
        public bool OpenGroup(string name)
        {
            // When collection is off, no group is pushed, and the false result tells
            // UndoGroupScope not to close one later.
            if (IsCollecting)
            {
                _groups.Push(new UndoGroup(name));
            }
            return IsCollecting;
        }

        public bool OpenGroup(UndoGroup undoGroup)
        {
            if (IsCollecting)
            {
                // A group already on the stack is refused, so a group cannot be nested inside
                // itself; the false result keeps its scope from closing anything.
                if (!_groups.Contains(undoGroup))
                {
                    _groups.Push(undoGroup);
                    return true;
                }
                return false;
            }
            else
            {
                return IsCollecting;
            }
        }

        public void CloseGroup()
        {
            if (_groups.Count > 0)
            {
                var group = _groups.Pop();
                // An empty group is dropped so that it leaves no empty step in the history.
                if (!group.IsEmpty)
                {
                    // A nested group becomes a single action of its parent. For example, with
                    // groups A and B open, closing B adds B to A, and closing A then passes A to
                    // AddAction.
                    if (_groups.Count > 0)
                    {
                        _groups.Peek().AddAction(group);
                    }
                    else AddAction(group);
                }
            }
        }

        /// <summary>
        /// Adds the editor action. Must be called just after the action is successfully completed
        /// </summary>
        /// <param name="action">The action.</param>
        public void AddAction(IUndoAction action)
        {
            // Actions reported while collection is off, such as edits made inside UndoLast or
            // RedoLast, are ignored.
            if (!IsCollecting) return;
            // A new edit discards the redo branch; for example, after undoing A, adding B removes
            // A from the redo stack.
            _redoActions.Clear();
            if (_groups.Count > 0)
                _groups.Peek().AddAction(action);
            else _undoActions.Push(action);
            UpdateState();
        }

        /// <summary>
        /// Refreshes all four observable properties from the two stacks after any change to them.
        /// </summary>
        private void UpdateState()
        {
            CanUndo = _undoActions.Count > 0;
            CanRedo = _redoActions.Count > 0;
            FirstToUndo = (_undoActions.Count == 0) ? null : _undoActions.Peek();
            FirstToRedo = (_redoActions.Count == 0) ? null : _redoActions.Peek();
        }

        public void UndoLast()
        {
            // Refused while a group is open, since that group's actions are not yet on the undo
            // stack.
            if (_groups.Count > 0) return;
            if (_undoActions.Count > 0)
            {
                var oldMode = IsCollecting;
                try
                {
                    // Collection is off while the action runs, so edits it performs through this
                    // stack are not recorded as new actions. The finally block restores the
                    // previous mode even if Undo throws.
                    IsCollecting = false;
                    IUndoAction lastAction = _undoActions.Pop();
                    lastAction.Undo();
                    _redoActions.Push(lastAction);
                    UpdateState();
                }
                finally
                {
                    IsCollecting = oldMode;
                }
            }
        }

        public void RedoLast()
        {
            if (_redoActions.Count > 0)
            {
                var oldMode = IsCollecting;
                try
                {
                    // This check sits inside the try block, so the finally block still runs, and
                    // it restores IsCollecting, which has not changed at this point.
                    if (_groups.Count > 0) return;
                    IsCollecting = false;
                    IUndoAction lastAction = _redoActions.Pop();
                    lastAction.Redo();
                    _undoActions.Push(lastAction);
                    UpdateState();
                }
                finally
                {
                    IsCollecting = oldMode;
                }
            }
        }

        public void ClearRedo()
        {
            _redoActions.Clear();
            UpdateState();
        }

        /// <summary>
        /// Open groups are left on their own stack.
        /// </summary>
        public void Clear()
        {
            _redoActions.Clear();
            _undoActions.Clear();
            UpdateState();
        }

        public IEnumerable<object> UndoActions
        {
            get
            {
                // Stack enumeration starts at the top, so the most recent action comes first.
                foreach (var uaction in _undoActions)
                    yield return uaction;
            }
        }
    }
}
