using System;
using System.Collections;
using System.Collections.Generic;

namespace LWUtilityBase
{
    /// <summary>
    /// The list the SIMC collections derive from: they fill and read it through <c>list</c> and the
    /// members below. Clearing it raises onListClear.
    /// </summary>
    public class LWList<T> : IEnumerable<T>
    {
        protected List<T> list = new List<T>();

        /// <summary>
        /// The location the listed objects belong to, which the location-bound lists keep; empty for
        /// a sample's lists (AssignedAnalyses.Add tells a sample by it and hands it to each analysis).
        /// </summary>
        protected string locationCode = string.Empty;

        public event EventHandler onListClear;

        public T this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        public int Count
        {
            get { return list.Count; }
        }

        public virtual void Add(T item)
        {
            list.Add(item);
        }

        public virtual bool IsObjectExist(T searchObject)
        {
            return list.Contains(searchObject);
        }

        public void Insert(int index, T item)
        {
            list.Insert(index, item);
        }

        public void Replace(int index, T item)
        {
            list[index] = item;
        }

        public bool Remove(T item)
        {
            return list.Remove(item);
        }

        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public int IndexOf(T item)
        {
            return list.IndexOf(item);
        }

        public void Clear()
        {
            list.Clear();
            if (onListClear != null)
                onListClear(this, EventArgs.Empty);
        }

        /// <summary>
        /// A list without defaults, or without rows of its own, loads and saves none.
        /// </summary>
        public virtual void LoadDefault()
        {
        }

        public virtual void Load()
        {
        }

        public virtual void Save()
        {
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
