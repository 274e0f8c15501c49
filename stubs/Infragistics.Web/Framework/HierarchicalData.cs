// Stand-in (stubs/Infragistics.Web): the hierarchical views of data that 063's data bots hand to
// hierarchical controls (DataSetDataBot for a DataSet, HierarchicalGridEnumDataBot for a list),
// written from those callers. A node is an IHierarchyData whose Type names its level (the table
// of a DataSet row) and whose Path locates it again ("Table/rowIndex/ChildTable/rowIndex");
// through ICustomTypeDescriptor a node shows the fields of its row, so a grid bound to a list of
// nodes reads the row's values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web.UI;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// The rows of one level of a DataSet: the root table's rows, or the child rows of a row.
    /// </summary>
    public class DataSetHierarchicalEnumerable : IHierarchicalEnumerable
    {
        private readonly List<DataSetNode> _nodes = new List<DataSetNode>();

        /// <summary>The rows of the root table: the table named rootMember, else the first table no relation makes a child.</summary>
        public DataSetHierarchicalEnumerable(DataSet dataSet, string rootMember)
        {
            DataTable root = null;
            if (!string.IsNullOrEmpty(rootMember))
                root = dataSet.Tables[rootMember];
            if (root == null)
            {
                foreach (DataTable table in dataSet.Tables)
                {
                    if (table.ParentRelations.Count == 0)
                    {
                        root = table;
                        break;
                    }
                }
            }
            if (root == null && dataSet.Tables.Count > 0)
                root = dataSet.Tables[0];
            if (root != null)
                this.Add(dataSet, root.Rows, null);
        }

        internal DataSetHierarchicalEnumerable(DataSet dataSet, IEnumerable rows, DataSetNode parent)
        {
            this.Add(dataSet, rows, parent);
        }

        private void Add(DataSet dataSet, IEnumerable rows, DataSetNode parent)
        {
            foreach (DataRow row in rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                    _nodes.Add(new DataSetNode(dataSet, row, parent));
            }
        }

        public IHierarchyData GetHierarchyData(object enumeratedItem)
        {
            return (IHierarchyData)enumeratedItem;
        }

        public IEnumerator GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }
    }

    /// <summary>A row of a DataSet in its place in the table hierarchy.</summary>
    public class DataSetNode : IHierarchyData, ICustomTypeDescriptor
    {
        private const char PathSeparator = '/';
        private readonly DataSet _dataSet;
        private DataRow _row;
        private DataSetNode _parent;

        internal DataSetNode(DataSet dataSet, DataRow row, DataSetNode parent)
        {
            _dataSet = dataSet;
            _row = row;
            _parent = parent;
        }

        /// <summary>The node a Path leads to.</summary>
        public DataSetNode(DataSet dataSet, string dataPath, bool customBinding)
        {
            _dataSet = dataSet;
            string[] parts = dataPath.Split(new char[] { PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
            DataSetNode parent = null;
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                DataTable table = dataSet.Tables[parts[i]];
                int index = int.Parse(parts[i + 1], CultureInfo.InvariantCulture);
                if (table == null || index < 0 || index >= table.Rows.Count)
                    throw new ArgumentException("No row at data path " + dataPath, "dataPath");
                if (i + 2 >= parts.Length)
                {
                    _row = table.Rows[index];
                    _parent = parent;
                }
                else
                {
                    parent = new DataSetNode(dataSet, table.Rows[index], parent);
                }
            }
            if (_row == null)
                throw new ArgumentException("No row at data path " + dataPath, "dataPath");
        }

        public DataRow Row
        {
            get { return _row; }
        }

        public object Item
        {
            get { return _row; }
        }

        public string Type
        {
            get { return _row.Table.TableName; }
        }

        public string Path
        {
            get
            {
                string own = _row.Table.TableName + PathSeparator + _row.Table.Rows.IndexOf(_row).ToString(CultureInfo.InvariantCulture);
                return _parent == null ? own : _parent.Path + PathSeparator + own;
            }
        }

        public bool HasChildren
        {
            get
            {
                foreach (DataRelation relation in _row.Table.ChildRelations)
                {
                    if (_row.GetChildRows(relation).Length > 0)
                        return true;
                }
                return false;
            }
        }

        public IHierarchicalEnumerable GetChildren()
        {
            List<DataRow> children = new List<DataRow>();
            foreach (DataRelation relation in _row.Table.ChildRelations)
                children.AddRange(_row.GetChildRows(relation));
            return new DataSetHierarchicalEnumerable(_dataSet, children, this);
        }

        public IHierarchyData GetParent()
        {
            return _parent;
        }

        #region ICustomTypeDescriptor: the row's columns

        public PropertyDescriptorCollection GetProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            foreach (DataColumn column in _row.Table.Columns)
                properties.Add(new DataColumnNodePropertyDescriptor(column));
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return this.GetProperties();
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public System.ComponentModel.AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        #endregion
    }

    /// <summary>A column of the row a DataSetNode stands for.</summary>
    internal class DataColumnNodePropertyDescriptor : PropertyDescriptor
    {
        private readonly DataColumn _column;

        public DataColumnNodePropertyDescriptor(DataColumn column)
            : base(column.ColumnName, null)
        {
            _column = column;
        }

        public override Type ComponentType
        {
            get { return typeof(DataSetNode); }
        }

        public override bool IsReadOnly
        {
            get { return _column.ReadOnly; }
        }

        public override Type PropertyType
        {
            get { return _column.DataType; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return ((DataSetNode)component).Row[_column.ColumnName];
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            ((DataSetNode)component).Row[_column.ColumnName] = value ?? DBNull.Value;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }

    /// <summary>A property of the item a hierarchy node wraps, read through the node.</summary>
    internal class NodeItemPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor _inner;

        public NodeItemPropertyDescriptor(PropertyDescriptor inner)
            : base(inner.Name, null)
        {
            _inner = inner;
        }

        public override Type ComponentType
        {
            get { return typeof(IHierarchyData); }
        }

        public override bool IsReadOnly
        {
            get { return _inner.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return _inner.PropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return _inner.GetValue(((IHierarchyData)component).Item);
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            _inner.SetValue(((IHierarchyData)component).Item, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// The items of a list bound to a WebHierarchicalDataGrid, as nodes (063's ListNode): child
    /// lists are the items' collection properties; keys come from the bands' DataKeyFields.
    /// </summary>
    public class WHDGListHierarchicalEnumerable : ListHierarchicalEnumerable
    {
        public WHDGListHierarchicalEnumerable(IEnumerable list, Dictionary<string, string> keyFields)
            : base(list, keyFields, null)
        {
        }

        internal WHDGListHierarchicalEnumerable(IEnumerable list, Dictionary<string, string> keyFields, ListNode parentNode)
            : base(list, keyFields, parentNode)
        {
        }

        public override IHierarchyData GetHierarchyData(object enumeratedItem)
        {
            return new WHDGListNode(enumeratedItem, this.ParentNode, this);
        }
    }

    public class WHDGListNode : ListNode
    {
        public WHDGListNode(object item, ListNode parent, ListHierarchicalEnumerable owner)
            : base(item, parent, owner)
        {
        }

        public WHDGListNode(WHDGListHierarchicalEnumerable owner, string dataPath)
            : base(owner, dataPath)
        {
        }

        protected override IHierarchicalEnumerable CreateChildCollection(IEnumerable children, Dictionary<string, string> keyFields, ListNode parentNode)
        {
            return new WHDGListHierarchicalEnumerable(children, keyFields, parentNode);
        }
    }

    /// <summary>
    /// The rows of a typed list (a DataView) bound to a WebHierarchicalDataGrid: one level, whose
    /// nodes show the list's fields.
    /// </summary>
    public class WHDGListHierarchicalEnumerableITyped : WHDGListHierarchicalEnumerable
    {
        public WHDGListHierarchicalEnumerableITyped(IEnumerable list, Dictionary<string, string> keyFields)
            : base(list, keyFields)
        {
        }

        public override IHierarchyData GetHierarchyData(object enumeratedItem)
        {
            return new WHDGListNodeITyped(enumeratedItem, this);
        }
    }

    public class WHDGListNodeITyped : WHDGListNode, IHierarchyData, ICustomTypeDescriptor
    {
        private readonly ITypedList _typedList;

        public WHDGListNodeITyped(object item, WHDGListHierarchicalEnumerableITyped owner)
            : base(item, null, owner)
        {
            _typedList = owner.Data as ITypedList;
        }

        /// <summary>A node of a typed list has no path below the list: it is found by its index.</summary>
        public WHDGListNodeITyped(WHDGListHierarchicalEnumerableITyped owner, string dataPath)
            : base(FindItem(owner, dataPath), null, owner)
        {
            _typedList = owner.Data as ITypedList;
        }

        private static object FindItem(WHDGListHierarchicalEnumerableITyped owner, string dataPath)
        {
            string[] parts = dataPath.Split('/');
            int index;
            if (!int.TryParse(parts[parts.Length - 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                return null;
            IList list = owner.Data as IList;
            return list != null && index >= 0 && index < list.Count ? list[index] : null;
        }

        bool IHierarchyData.HasChildren
        {
            get { return false; }
        }

        public override string Type
        {
            get { return string.Empty; }
        }

        public override IHierarchicalEnumerable GetChildren()
        {
            return new WHDGListHierarchicalEnumerableITyped(new object[0], this.Owner.KeyFields);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            PropertyDescriptorCollection inner = _typedList != null ? _typedList.GetItemProperties(null) : TypeDescriptor.GetProperties(this.Item);
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in inner)
                properties.Add(new NodeItemPropertyDescriptor(property));
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return ((ICustomTypeDescriptor)this).GetProperties();
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }
}
