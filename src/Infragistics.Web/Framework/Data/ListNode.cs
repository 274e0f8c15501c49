using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.ComponentModel;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Provides basic implementation of a <see cref="System.Web.UI.IHierarchyData"/>
    /// </summary>
    public class ListNode : IHierarchyData, ICustomTypeDescriptor
    {
        private object _item;
        private ListNode _parent;
        private ListHierarchicalEnumerable _owner;
        protected string _path;
        protected const char PATH_SEPARATOR = '/';
        /// <summary>
        /// Slashes inside key values are replaced with this marker so they cannot be taken for the
        /// path separator; ResolvePath turns it back into a slash.
        /// </summary>
        protected const string SLASH_PLACE_HOLDER = "~!~";

        /// <summary>
        /// Initializes a new instance of the <see cref="ListNode"/> class.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parent"></param>
        /// <param name="owner"></param>
        public ListNode(object item, ListNode parent, ListHierarchicalEnumerable owner)
        {
            _item = item;
            _parent = parent;
            _owner = owner;
        }

        /// <summary>
        /// Rebuilds a node from a path such as "Territory/5/SalesPerson/12", locating the item by
        /// walking down from the owner's data.
        /// </summary>
        public ListNode(ListHierarchicalEnumerable owner, string dataPath)
        {
            _owner = owner;
            _path = dataPath;
            
            ResolvePath();
        }

        /// <summary>
        /// Gets the list hierarchical enumerable owner.
        /// </summary>
        protected ListHierarchicalEnumerable Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// Resolves the current node based on the data path it was initialized with.
        /// </summary>
        protected virtual void ResolvePath()
        {
            string[] pathParts = _path.Split(PATH_SEPARATOR);
            // A valid path holds type and key pairs, so it needs an even count of at least two
            // parts; "Territory/5/Order" is rejected.
            if (pathParts.Length < 2 || (pathParts.Length % 2) != 0)
                throw new Exception(SR.GetString("LHE_ResolvingPathException", _path));
            
            int i = 0;
            object result = null;
            ListHierarchicalEnumerator enumerator = new ListHierarchicalEnumerator(_owner.Data);
            for (; i < pathParts.Length; i += 2)
            {
                string dataMember = pathParts[i];
                // The type name part needs no unescaping because type names cannot contain a
                // slash.
                string dataKey = pathParts[i + 1].Replace(SLASH_PLACE_HOLDER, PATH_SEPARATOR.ToString());
                result = FindItem(enumerator, dataMember, dataKey);
                if (result == null)
                    throw new Exception(SR.GetString("LHE_ItemDoesNotExistsException", dataMember, dataKey));

                // Each later pair is searched only among the children of the item just found, so a
                // key only has to be unique within its parent.
                enumerator = new ListHierarchicalEnumerator(new ListNode(result, null, _owner).GetChildren());
            }

            _item = result;
        }

        private object FindItem(ListHierarchicalEnumerator e, string dataMember, string keyValue)
        {
            // Throws KeyNotFoundException when the path names a type with no key field mapping.
            string propertyName = _owner.KeyFields[dataMember];
            while (e.MoveNext())
            {
                // Items match on the short type name only, so two types with the same name in
                // different namespaces cannot be told apart.
                if (e.Current.GetType().Name.Equals(dataMember))
                {
                    PropertyInfo pi = e.Current.GetType().GetProperty(propertyName);
                    // Keys compare as strings through ToString, so an integer key 5 matches "5". A
                    // null key value throws here.
                    if (keyValue.Equals(pi.GetValue(e.Current, null).ToString()))
                        return e.Current;
                }
            }

            return null;
        }

        private bool HasItems(IEnumerable e)
        {
            // An ICollection with a count is answered without enumerating; otherwise one MoveNext
            // is done, which may load a lazily fetched collection.
            return (e is ICollection && ((ICollection)e).Count > 0) || // if the collection is loaded
                (e != null && e.GetEnumerator().MoveNext()); // or if we have to enumerate the collection

        }
        #region IHierarchyData Members

        /// <summary>
        /// Gets a value indicating whether the object has child objects.
        /// </summary>
        /// <value></value>
        /// <returns>true if the current object has child objects; otherwise, false.</returns>
        public bool HasChildren
        {
            get 
            {
                // A node has children if any collection-typed property holds at least one item; a
                // null property value counts as empty.
                foreach (PropertyInfo pi in _item.GetType().GetProperties())
                {
                    if(ListHierarchicalEnumerable.IsCollection(pi.PropertyType))
                    {
                        IEnumerable collection = pi.GetValue(_item, null) as IEnumerable;
                        if (HasItems(collection))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the collection of child hierarchy data objects.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Web.UI.IHierarchicalEnumerable"/> object.
        /// </returns>
        /// <remarks>
        /// All children Enumarable collections are included.
        /// </remarks>
        public virtual IHierarchicalEnumerable GetChildren()
        {
            List<IEnumerable> childrenCollections = new List<IEnumerable>();
            foreach (PropertyInfo pi in _item.GetType().GetProperties())
            {
                // Every collection property is included, even when it is null or empty, and the
                // results are read in reflection order.
                if(ListHierarchicalEnumerable.IsCollection(pi.PropertyType))
                {
                    IEnumerable collection = pi.GetValue(_item, null) as IEnumerable;
                    childrenCollections.Add(collection);
                }
            }

            // The list of collections is passed as one enumerable; ListHierarchicalEnumerator
            // flattens it so the children of all properties appear together.
            return CreateChildCollection(childrenCollections, _owner.KeyFields, this);
        }

        /// <summary>
        /// Subclasses override this to return their own enumerable type for child levels.
        /// </summary>
        protected virtual IHierarchicalEnumerable CreateChildCollection(IEnumerable children, Dictionary<string, string> keyFields, ListNode parentNode)
        {
            return new ListHierarchicalEnumerable(children, keyFields, parentNode);
        }
        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <returns></returns>
        public IHierarchyData GetParent()
        {
            return _parent;
        }

        #endregion

        /// <summary>
        /// Gets the item.
        /// </summary>
        public virtual object Item
        {
            get { return _item; }
            protected set { _item = value; }
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        public string Path
        {
            get
            {
                // The path is cached after the first build, and nodes created from a path keep the
                // path they were given.
                if (_path != null)
                    return _path;

                if (_parent == null)
                {
                    // A type with no key field mapping gives a null key, so the path ends in a
                    // bare separator, for example "Territory/".
                    _path = string.Format("{0}{1}{2}", Type, PATH_SEPARATOR ,GetKeyFieldValue());
                }
                else
                {
                    // A child whose parent has no path gets no path either, and nothing is cached,
                    // so it is worked out again on every read.
                    if (string.IsNullOrEmpty(_parent.Path))
                        return null;

                    // For example a parent path of "Territory/5" and a SalesPerson keyed 12 gives
                    // "Territory/5/SalesPerson/12".
                    _path = string.Format("{0}{1}{2}{3}{4}", _parent.Path, PATH_SEPARATOR, Type, PATH_SEPARATOR, GetKeyFieldValue());
                }

                return _path;
            }
        }

        /// <summary>
        /// Gets the type name of the inner item.
        /// </summary>
        public virtual string Type
        {
            get { return _item.GetType().Name; }
        }

        protected virtual string GetKeyFieldValue()
        {
            // Returns null when no key field is mapped for this type, which leaves that node
            // unaddressable by ResolvePath.
            if (!_owner.KeyFields.ContainsKey(Type))
                return null;

            string propertyName = _owner.KeyFields[Type];
            PropertyInfo pi = _item.GetType().GetProperty(propertyName);
            if (pi == null)
                throw new Exception(SR.GetString("LHE_PropertyNotFoundException", _item.GetType().Name, propertyName));
            
            // A slash in a key such as "A/B" is stored as "A~!~B", which keeps the segment count
            // in ResolvePath correct.
            return pi.GetValue(_item, null).ToString().Replace(PATH_SEPARATOR.ToString(), SLASH_PLACE_HOLDER);
        }

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Returns the collection of attributes defined for this member.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.ComponentModel.AttributeCollection"/> containing the attributes for this member or an empty collection if it has no attributes.
        /// </returns>
        public System.ComponentModel.AttributeCollection GetAttributes()
        {
            // The ICustomTypeDescriptor members forward to the wrapped item, so data binding sees
            // the item's own properties and not those of the node.
            return TypeDescriptor.GetAttributes(_item);
        }

        /// <summary>
        /// Returns the class name. The name of the class name is returned instead of the component name so that when the TypeDescriptor creates a standard TypeDescriptor from this, the fully qualified type name will not be replaced by the component name.
        /// </summary>
        /// <returns>
        /// The class name.
        /// </returns>
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(_item);
        }

        /// <summary>
        /// Returns the name of this object. Null is returned if the object does not have a name.
        /// </summary>
        /// <returns>
        /// The name of this object.
        /// </returns>
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(_item);
        }

        /// <summary>
        /// Returns a type converter for this object.
        /// </summary>
        /// <returns>
        /// The converter.
        /// </returns>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(_item);
        }

        /// <summary>
        /// Returns the default event.
        /// </summary>
        /// <returns>
        /// The default event.
        /// </returns>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(_item);
        }

        /// <summary>
        /// Returns the default property for this object.
        /// </summary>
        /// <returns>
        /// The default property for this object.
        /// </returns>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(_item);
        }

        /// <summary>
        /// Retrieves an editor for this object.
        /// </summary>
        /// <param name="editorBaseType">The base type of editor, which is used to differentiate between multiple editors that a property supports.</param>
        /// <returns>
        /// An instance of the requested editor type, or null if an editor cannot be found.
        /// </returns>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(_item, editorBaseType);
        }

        /// <summary>
        /// Returns the collection of events.
        /// </summary>
        /// <param name="attributes">An array of attributes to use as a filter. null can be passed as the attribute array, with the same effect as calling the <see cref="M:System.ComponentModel.ICustomTypeDescriptor.GetEvents"/> method.</param>
        /// <returns>
        /// An <see cref="T:System.ComponentModel.EventDescriptorCollection"/> containing the events for this object.
        /// </returns>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(_item, attributes);
        }

        /// <summary>
        /// Returns the events for this instance of a component.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.ComponentModel.EventDescriptorCollection"/> containing the events for the object.
        /// </returns>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(_item);
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        /// <param name="attributes">An array of attributes to use as a filter. null can be passed as the attribute array, with the same effect as calling the <see cref="M:System.ComponentModel.ICustomTypeDescriptor.GetProperties"/> method.</param>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.PropertyDescriptorCollection"/> containing the properties for this instance of a component.
        /// </returns>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(_item, attributes);
        }

        /// <summary>
        /// Returns the properties for this instance of a component using the attribute array as a filter.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.ComponentModel.PropertyDescriptorCollection"/> containing the properties for this instance of a component.
        /// </returns>
        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(_item);
        }

        /// <summary>
        /// Returns an object that contains the property described by the specified property descriptor.
        /// </summary>
        /// <param name="pd">A <see cref="T:System.ComponentModel.PropertyDescriptor"/> that represents the property whose owner is to be found.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the owner of the specified property.
        /// </returns>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The wrapped item owns every property reported by this descriptor, whichever
            // descriptor is passed in.
            return _item;
        }

        #endregion
    }
}
