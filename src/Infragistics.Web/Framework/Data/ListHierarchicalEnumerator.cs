/*
 * Flattens a list by one level for the hierarchical data classes: each element of the source that
 * is a collection other than a string is replaced in the sequence by that collection's own
 * elements, and other elements are returned as they are. Elements found inside a nested collection
 * are not flattened again.
 */
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Web.UI.Framework.Data
{
    internal class ListHierarchicalEnumerator : IEnumerator
    {
        private object _currentItem;
        private IEnumerator _mainEnumerator;
        private IEnumerator _nestedEnumerator;

        public ListHierarchicalEnumerator(IEnumerable list)
        {
            _mainEnumerator = list.GetEnumerator();
        }

        #region IEnumerator Members

        public object Current
        {
            get
            {
                return _currentItem;
            }
        }


        public bool MoveNext()
        {
            // Drain the open nested collection first; once it runs out it is cleared so the main
            // list advances.
            if (_nestedEnumerator != null)
            {
                if (_nestedEnumerator.MoveNext())
                {
                    _currentItem = _nestedEnumerator.Current;
                    return true;
                }
                else
                {
                    _nestedEnumerator = null;
                }
            }

            if (_mainEnumerator.MoveNext())
            {
                if (ListHierarchicalEnumerable.IsCollection(_mainEnumerator.Current.GetType()))
                {
                    _nestedEnumerator = ((IEnumerable)_mainEnumerator.Current).GetEnumerator();
                    // Recursing skips an empty nested collection and tries the next main element,
                    // so [a, [], [b]] yields a then b.
                    return MoveNext();
                }
                else
                {
                    _currentItem = _mainEnumerator.Current;
                    return true;
                }
            }
            else
            {
                return false;
            }
        } 

        #endregion

        #region IEnumerator Members

        public void Reset()
        {
            _currentItem = null;
            _mainEnumerator.Reset();
            _nestedEnumerator = null;
        }

        #endregion
    }
}
