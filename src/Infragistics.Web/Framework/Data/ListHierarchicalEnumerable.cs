using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Provides a basic implementation of a hierarchical collection.
    /// </summary>
    public class ListHierarchicalEnumerable : IHierarchicalEnumerable
    {
        protected IEnumerable _list;
        private DataBindingCollection _dataBindings;
        private ListNode _parentNode;
        /// <summary>
        /// Maps an item type name (as given by DataMember) to the name of the property that holds
        /// its key; ListNode uses this both to build paths and to find items again from them.
        /// </summary>
        private Dictionary<string, string> _keyFields;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListHierarchicalEnumerable"/> class.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dataBindings"></param>
        public ListHierarchicalEnumerable(IEnumerable list, DataBindingCollection dataBindings)
        {
            _list = list;
            _dataBindings = dataBindings;

            InitKeyFields();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListHierarchicalEnumerable"/> class.
        /// </summary>
        /// <param name="list">The collection of objects to enumerate.</param>
        /// <param name="keyFields">The key fields mapping for the collection.</param>
        /// <param name="parentNode">The parent node.</param>
        public ListHierarchicalEnumerable(IEnumerable list, Dictionary<string, string> keyFields, ListNode parentNode)
        {
            _list = list;
            _keyFields = keyFields;
            _parentNode = parentNode;
            
            // Child collections reuse the parent's key field map, so this check runs again at
            // every level rather than only once.
            ValidateKeyFields();
        }

        /// <summary>
        /// Asserts that the key fields are valid.
        /// </summary>
        protected virtual void ValidateKeyFields()
        {
            // we will not support composite keys in version 1.0
            if (_keyFields == null)
                return;

            foreach (var key in _keyFields.Values)
            {
                // A comma marks a composite key, which path building and lookup cannot handle
                // because they read a single property per type.
                if (key.Contains(","))
                    throw new NotSupportedException(SR.GetString("LHE_CompositeKeyException", key));
            }
        }

        /// <summary>
        /// Gets the parent node.
        /// </summary>
        protected ListNode ParentNode
        {
            get { return _parentNode; }
        }

        internal Dictionary<string, string> KeyFields
        {
            get { return _keyFields; }
        }
        /// <summary>
        /// Gets the data.
        /// </summary>
        public IEnumerable Data
        {
            get { return _list; }
        }
        private void InitKeyFields()
        {
            // Bindings without a DataMember or KeyField are skipped, and a repeated DataMember
            // makes Add throw an ArgumentException.
            _keyFields = new Dictionary<string, string>(_dataBindings.Count);
            
            foreach (DataBinding item in _dataBindings)
            {
                if (!string.IsNullOrEmpty(item.DataMember) && !string.IsNullOrEmpty(item.KeyField))
                    _keyFields.Add(item.DataMember, item.KeyField);
            }
        }
        /// <summary>
        /// A string is IEnumerable over its chars, so it is excluded here; otherwise string
        /// properties would be treated as child collections and flattened into characters.
        /// </summary>
        internal static bool IsCollection(Type type)
        {
            return !type.Equals(typeof(string)) && typeof(IEnumerable).IsAssignableFrom(type);
        }
        #region IHierarchicalEnumerable Members

        /// <summary>
        /// Gets the item based on the specified item.
        /// </summary>
        /// <param name="enumeratedItem">The enumerated item.</param>
        public virtual IHierarchyData GetHierarchyData(object enumeratedItem)
        {
            // Each node gets this collection's parent node, so its Path is built by prefixing the
            // parent's path.
            return new ListNode(enumeratedItem, _parentNode, this);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An System.Collections.IEnumerator that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            return new ListHierarchicalEnumerator(_list);
        }

        #endregion
    }
}
