/*
 * Presents a list of separately held groups as one flat, read-only sequence. Item positions run
 * through the groups in order, so an index is mapped by subtracting each group's Count until it
 * falls inside one group. Only whole groups are inserted, added, removed or cleared. Each such
 * change bumps a version counter under a lock on the group list and then, outside the lock, raises
 * a Reset collection change and a Count property change. Readers take the same lock, and the
 * enumerator uses the version counter to detect group-level changes made while it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Jalvador.BaseLib
{
    public class GroupList<T>
        : IEnumerable<T>
        , IList<T>, IList
        , INotifyCollectionChanged
        , INotifyPropertyChanged
    {
        // constructor

        protected List<IList<T>> _groups = new List<IList<T>>();
        /// <summary>
        /// Incremented on every group-level change; the enumerator compares it with a saved copy.
        /// Changes made inside a group's own list do not touch it.
        /// </summary>
        private int _version;

        public GroupList()
        {
        }

        public IEnumerable<IList<T>> Groups { get { return _groups; } }

        public void InsertGroup(int index, IList<T> group)
        {
            lock (_groups)
            {
                _groups.Insert(index, group);
                _version++;
            }

            // Raised after the lock is released, so handlers run without holding it and other
            // threads are not blocked while they run.
            NotifyCollectionChanged();
        }

        public int IndexOfGroup(IList<T> group)
        {
            lock (_groups)
            {
                return _groups.IndexOf(group);
            }
        }

        public void AddGroup(IList<T> group)
        {
            lock (_groups)
            {
                _groups.Add(group);
                _version++;
            }

            NotifyCollectionChanged();
        }

        public bool RemoveGroup(IList<T> group)
        {
            bool ok;
            lock (_groups)
            {
                ok = _groups.Remove(group);
                // The version is bumped even when nothing was removed, but the notification below
                // is raised only when the removal succeeded.
                _version++;
            }

            if (ok)
                NotifyCollectionChanged();

            return ok;
        }

        // IList

        public int IndexOf(T item)
        {
            lock (_groups)
            {
                // total counts the items in the groups already passed. For example, with groups of
                // sizes 2 and 3, an item at position 1 of the second group gives 2 + 1 = 3.
                int total = 0;
                foreach (var g in _groups)
                {
                    int i = g.IndexOf(item);
                    if (i >= 0)
                        return total + i;

                    total += g.Count;
                }

                return -1;
            }
        }

        public void Insert(int index, T item) { throw new NotImplementedException(); }
        public void Add(T item) { throw new NotImplementedException(); }

        public bool Contains(T item)
        {
            lock (_groups)
            {
                return _groups.Any(g => g.Contains(item));
            }
        }

        public T this[int index]
        {
            get
            {
                lock (_groups)
                {
                    // Count takes the same lock again; Monitor is re-entrant on the same thread,
                    // so this does not block.
                    if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException("index");

                    int total = 0;
                    foreach (var g in _groups)
                    {
                        int c = g.Count;
                        // i is the index relative to the current group. For example, index 3 with
                        // group sizes 2 and 3 gives i = 3 for the first group, then i = 1, so
                        // element 1 of the second group is returned.
                        int i = index - total;
                        if (i >= 0 && i < c)
                            return g[i];

                        total += c;
                    }

                    throw new ArgumentOutOfRangeException("index");
                }
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            lock (_groups)
            {
                foreach (var g in _groups)
                {
                    // Groups are copied back to back, so the array needs room for Count elements
                    // from arrayIndex on.
                    g.CopyTo(array, arrayIndex);
                    arrayIndex += g.Count;
                }
            }
        }

        public virtual bool Remove(T item) { throw new NotImplementedException(); }

        // IEnumerable

        public IEnumerator<T> GetEnumerator()
        {
            int savedVersion;

            // The lock is held only while reading the version and advancing the outer enumerator.
            // It is released before each group's items are yielded, so a caller pausing between
            // items does not keep other threads out.
            Monitor.Enter(_groups);
            savedVersion = _version;

            foreach (var group in _groups)
            {
                Monitor.Exit(_groups);
                foreach (var g in group)
                {
                    // Checked before each item, so a group change made during iteration ends the
                    // loop with an exception instead of letting it continue.
                    if (savedVersion != _version)
                        throw new InvalidOperationException("Collection modified");

                    yield return g;
                }

                // The lock is taken again before the outer foreach advances to the next group, and
                // it is released after the last group.
                Monitor.Enter(_groups);
                if (savedVersion != _version)
                {
                    Monitor.Exit(_groups);
                    throw new InvalidOperationException("Collection modified");
                }
            }

            Monitor.Exit(_groups);
        }

        // IList

        public int Add(object value) { throw new NotImplementedException(); }

        public void Clear()
        {
            lock (_groups)
            {
                _groups.Clear();
                _version++;
            }

            NotifyCollectionChanged();
        }

        /// <summary>
        /// The object is cast to T, so a value of another type throws InvalidCastException.
        /// </summary>
        bool IList.Contains(object value) { return Contains((T)value); }
        int IList.IndexOf(object value) { return IndexOf((T)value); }
        public void Insert(int index, object value) { throw new NotImplementedException(); }
        public bool IsFixedSize { get { return false; } }
        /// <summary>
        /// Reported as read-only; content changes only through the group methods.
        /// </summary>
        public bool IsReadOnly { get { return true; } }
        public void Remove(object value) { throw new NotImplementedException(); }
        public void RemoveAt(int index) { throw new NotImplementedException(); }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotImplementedException(); }
        }

        // ICollection

        public void CopyTo(Array array, int index) { throw new NotImplementedException(); }

        /// <summary>
        /// Summed on each call, so every read costs one pass over the groups.
        /// </summary>
        public int Count { get { lock (_groups) { return _groups.Sum(r => r.Count); } } }
        public bool IsSynchronized { get { return true; } }
        /// <summary>
        /// SyncRoot is the same object the members lock on, so outside code can synchronize with
        /// them.
        /// </summary>
        public object SyncRoot { get { return _groups; } }

        // IEnumerable

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        // INotifyCollectionChanged

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        // INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyCollectionChanged()
        {
            var ev = CollectionChanged;
            // Reset tells listeners to re-read the whole list, since no per-item change details
            // are produced.
            if (ev != null) ev(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

            var evp = PropertyChanged;
            if (evp != null) evp(this, new PropertyChangedEventArgs("Count"));
        }
    }
}
