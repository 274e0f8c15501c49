using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Provides read / write access to the contents of a single data item inside the control's
    /// <see cref="DataRecordCollection"/>. This class is a generic wrapper around all the possible
    /// backing data sources and implements various convinience interfaces so that it can be used
    /// easily in designer scenarios.
    /// </summary>
    public class DataRecord :
        IComparable,
        IStateManager,
        ICustomTypeDescriptor,
        IHierarchyData
    {
        #region Variables

        private DataRecordCollection owner;
        /// <summary>
        /// This is the live item. When it is null and a state bag exists, values come from the bag.
        /// </summary>
        private object _dataItem = null;
        private object[] _dataKey = null;
        /// <summary>
        /// Holds field values once saved or restored. With no data item, it is the only value
        /// source.
        /// </summary>
        private StateBag _viewState = null;
        private PropertyDescriptorCollection _props = null;
        private int _dataSourceIndex = -1;

        /// <summary>
        /// Hierarchy data is copied from the item when state is saved. Only type, path and the
        /// child flag go into the state bag, so after a postback children, parent and item are
        /// null.
        /// </summary>
        private IHierarchicalEnumerable _ihdChildren = null;
        private IHierarchyData _ihdParent = null;
        private bool _ihdHasChildren = false;
        private string _ihdPath = String.Empty;
        private string _ihdType = String.Empty;
        private object _ihdItem = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the DataRecord class
        /// </summary>
        /// <param name="owner">The owner <see cref="DataRecordCollection"/> of this record</param>
        public DataRecord(DataRecordCollection owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Creates a new instance of the DataRecord class. <BR />
        /// NOTE: This member is part of the internal API for Infragistics Web data presentation controls!
        /// </summary>
        /// <param name="owner">The owner <see cref="DataRecordCollection"/> of this record</param>
        /// <param name="dataItem">The data item to wrap in this record</param>
        public DataRecord(DataRecordCollection owner, object dataItem)
        {
            // Wrapping another record shares its state bag instead of copying values. A null item
            // leaves the record empty, and its values are then asked from the adapter.
            this.owner = owner;
            if (dataItem == null)
                return;
            if (!(dataItem is DataRecord))
                _dataItem = dataItem;
            else
                _viewState = ((DataRecord)dataItem).ViewState;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets the <see cref="DataRecordCollection">owner collection</see> of this record
        /// </summary>
        public DataRecordCollection OwnerCollection
        {
            get
            {
                return owner;
            }
        }

        /// <summary>
        /// Gets the source data item in its native form
        /// </summary>
        /// <remarks>
        /// <para class="note">
        /// Altering this property directly will reset the internal view state
        /// and the data modifications will be lost because the ViewState is what is
        /// automatically tracked, not the DataItem.
        /// </para>
        /// </remarks>
        public virtual object DataItem
        {
            get
            {
                return _dataItem;
            }
            set
            {
                _dataItem = value;
                // Dropping the bag makes later reads go to the new item.
                _viewState = null;
            }
        }

        /// <summary>
        /// Gets an array of data field name value pairs which uniquely represent this
        /// instance
        /// </summary>
        public virtual object[] DataKey
        {
            get
            {
                // Recomputed from the adapter's primary key on every read. The array is reused
                // while the key length is unchanged, so an array returned earlier is overwritten.
                // Without a primary key, the last assigned array or null comes back. With one, an
                // assigned value is replaced on the next read.
                DataField[] fields = OwnerCollection.OwnerAdapter.PrimaryKey;
                if (fields != null)
                {
                    if (_dataKey == null || _dataKey.Length != fields.Length)
                    {
                        _dataKey = new object[fields.Length];
                        for (int i = 0; i < fields.Length; i++)
                        {
                            _dataKey[i] = GetValue(fields[i]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < fields.Length; i++)
                        {
                            _dataKey[i] = GetValue(fields[i]);
                        }
                    }
                }
                return _dataKey;
            }
            set
            {
                _dataKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the data source index for this particular instance. This
        /// value will be -1 for unknown / not initialized.
        /// </summary>
        public virtual int DataSourceIndex
        {
            get
            {
                return _dataSourceIndex;
            }
            set
            {
                _dataSourceIndex = value;
            }
        }

        /// <summary>
        /// Gets the value from a specific data field. 
        /// </summary>
        /// <param name="field">Schema information for a specific data field</param>
        /// <returns></returns>
        public virtual object GetValue(DataField field)
        {
            return GetValue(field.Name);
        }

        /// <summary>
        /// Gets a value from a field with a specific name
        /// </summary>
        /// <param name="fieldName">A field name in the data source schema</param>
        /// <returns>the value of the field or null</returns>
        public virtual object GetValue(string fieldName)
        {
            // The bag is used only when there is no data item. A record with neither an item nor a
            // bag asks the adapter.
            if (DataItem == null && HasViewState)
                return ViewState[fieldName];
            return OwnerCollection.OwnerAdapter.GetValue(this, fieldName);
        }

        internal void SetValue(string fieldName, object value)
        {
            // With neither an item nor a bag, the value is dropped.
            if (DataItem == null && HasViewState)
            {
                ViewState[fieldName] = value;
            }
            else if (DataItem != null)
            {
                OwnerCollection.OwnerAdapter.SetValue(this, fieldName, value);
            }
        }

        /// <summary>
        /// Gets an array of values from several fields names representing the backing data.
        /// 
        /// you can usse <see cref="GetFieldNames"/> to get a list of field names that will be
        /// used in a typical backing data fram
        /// </summary>
        /// <param name="fieldNames"></param>
        /// <returns></returns>
        public virtual object[] GetValues(string[] fieldNames)
        {
            object[] pOut = new object[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
            {
                pOut[i] = GetValue(fieldNames[i]);
            }
            return pOut;
        }

        /// <summary>
        /// Gets the list of field names for the backing data instance
        /// </summary>
        /// <returns></returns>
        public string[] GetFieldNames()
        {
            // Returns null when the record has neither an item nor a bag. Restored records also
            // list the ihdType, ihdPath and ihdHasChildren keys that SaveViewState adds. Unbound
            // field names follow the item's property names.
            string[] pOut = null;
            if (DataItem == null && HasViewState)
            {
                pOut = new string[ViewState.Keys.Count];
                int index = 0;
                foreach (string s in ViewState.Keys)
                {
                    pOut[index++] = s;
                }
            }
            else if (DataItem != null)
            {
                PropertyDescriptorCollection pd = TypeDescriptor.GetProperties(DataItem);
                pOut = new string[pd.Count + OwnerCollection.OwnerAdapter.UnboundFields.Count];
                int index = 0;
                foreach (PropertyDescriptor p in pd)
                {
                    pOut[index++] = p.Name;
                }
                foreach (DataField f in OwnerCollection.OwnerAdapter.UnboundFields)
                    pOut[index++] = f.Name;
            }
            return pOut;
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Returns -1 if this record's value is less than the passed in instance, 0 if equal and 1 in all
        /// other cases
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Items that compare themselves decide first. Otherwise the owner's sort fields are
            // tried in order until one differs, and descending fields flip the sign. Example:
            // sorting A ascending then B descending, with equal A and B 3 against 5, gives -1
            // flipped to 1. An owner without sort fields makes every pair equal.
            DataRecord rec = obj as DataRecord;
            if (DataItem is IComparable && rec.DataItem is IComparable)
                return ((IComparable)DataItem).CompareTo(rec.DataItem);
            SortableRecordsCollection srcOwner = OwnerCollection as SortableRecordsCollection;
            if (srcOwner == null || srcOwner.SortedRecords == null)
                return 0;
            int cur = 0;
            int index = 0;
            while (cur == 0 && index < srcOwner.SortedRecords.Length)
            {
                SortedRecord field = srcOwner.SortedRecords[index++];
                object curVal = GetValue(field.FieldName);
                object rtVal = rec.GetValue(field.FieldName);
                cur = DataBot.Compare(curVal, rtVal);

                if (field.SortDirection == SortDirection.Descending)
                    cur = -cur;
            }
            return cur;
        }

        #endregion

        #region IStateManager Members

        /// <summary>
        /// Gets the view state of this instance
        /// </summary>
        protected StateBag ViewState
        {
            get
            {
                // Reading this allocates the bag. After that HasViewState is true, and a record
                // without an item reads and writes the bag instead of the adapter.
                if (_viewState == null)
                    _viewState = new StateBag();
                return _viewState;
            }
        }

        /// <summary>
        /// Gets whether the view state had been allocated or not.
        /// </summary>
        protected bool HasViewState
        {
            get
            {
                return _viewState != null;
            }
        }

        /// <summary>
        /// Loads the view state of this instance
        /// </summary>
        /// <param name="state"></param>
        protected virtual void LoadViewState(object state)
        {
            ((IStateManager)ViewState).LoadViewState(state);
            // Restores the hierarchy fields that SaveViewState keeps in the bag.
            if (ViewState["ihdType"] != null)
                _ihdType = (string)ViewState["ihdType"];
            if (ViewState["ihdPath"] != null)
                _ihdPath = (string)ViewState["ihdPath"];
            if (ViewState["ihdHasChildren"] != null)
                _ihdHasChildren = (bool)ViewState["ihdHasChildren"];
        }

        /// <summary>
        /// Saves the view state of this instance
        /// </summary>
        /// <returns></returns>
        protected virtual object SaveViewState()
        {
            // The bag is rebuilt from the item on every save, so values written to it earlier are
            // replaced. Without an item, the bag is saved as it is, which lets restored rows
            // survive further postbacks.
            if (DataItem != null)
            {
                ViewState.Clear();
                foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(DataItem))
                {
                    // Lists are skipped except byte arrays. Property types that are not
                    // serializable are skipped as well.
                    if (!typeof(IList).IsAssignableFrom(prop.PropertyType) || prop.PropertyType == typeof(byte[]))
                    {
                        if (!prop.PropertyType.IsSerializable)
                            continue;
                        ViewState[prop.Name] = prop.GetValue(DataItem);
                    }
                }
                foreach (DataField prop in OwnerCollection.OwnerAdapter.UnboundFields)
                {
                    ViewState[prop.Name] = GetValue(prop);
                }
                // Runs after the bound and unbound values, so the adapter sees them and can add
                // entries of its own.
                OwnerCollection.OwnerAdapter.SaveExtraViewStateForRecord(this, ViewState);
                if(typeof(IHierarchyData).IsAssignableFrom(DataItem.GetType()))
                {
                    IHierarchyData dit = (IHierarchyData)DataItem;
                    _ihdChildren = dit.GetChildren();
                    _ihdParent = dit.GetParent();
                    _ihdItem = dit.Item;
                    _ihdType = dit.Type;
                    _ihdPath = dit.Path;
                    _ihdHasChildren = dit.HasChildren ;
                }
                // Written even when the item has no hierarchy, keeping empty strings and false.
                ViewState["ihdType"] = _ihdType;
                ViewState["ihdPath"] = _ihdPath;
                ViewState["ihdHasChildren"] = _ihdHasChildren;
            }
            return ((IStateManager)ViewState).SaveViewState();
        }

        /// <summary>
        /// Starts tracking chances made to the view state
        /// </summary>
        protected virtual void TrackViewState()
        {
            ((IStateManager)ViewState).TrackViewState();
        }

        bool IStateManager.IsTrackingViewState
        {
            // This reads ViewState, which allocates the bag as described there.
            get { return ((IStateManager)ViewState).IsTrackingViewState; }
        }

        void IStateManager.LoadViewState(object state)
        {
            LoadViewState(state);
        }

        object IStateManager.SaveViewState()
        {
            return SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            TrackViewState();
        }

        #endregion

        #region ICustomTypeDescriptor Members

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        System.ComponentModel.AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        string ICustomTypeDescriptor.GetClassName()
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        string ICustomTypeDescriptor.GetComponentName()
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            throw new NotSupportedException();
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // Built once from the bag's keys and cached, so keys added later are not listed.
            // Returns null when there is no bag. Each descriptor reads its value through GetValue.
            if (_props == null && _viewState != null )
            {
                PropertyDescriptor[] pds = new PropertyDescriptor[_viewState.Keys.Count];
                int index = 0;
                foreach(string key in _viewState.Keys)
                {
                    pds[index++] = new DataRecordPropertDescriptor( key , null );
                }
                _props = new PropertyDescriptorCollection(pds);
            }
            return _props;
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(null);
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IHierarchyData Members

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        IHierarchicalEnumerable IHierarchyData.GetChildren()
        {
            return _ihdChildren;
        }

        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        IHierarchyData IHierarchyData.GetParent()
        {
            return _ihdParent;
        }

        bool IHierarchyData.HasChildren
        {
            get
            {
                return _ihdHasChildren;
            }
        }

        object IHierarchyData.Item
        {
            get
            {
                return _ihdItem;
            }
        }

        string IHierarchyData.Path
        {
            get
            {
                return _ihdPath;
            }
        }

        string IHierarchyData.Type
        {
            get
            {
                return _ihdType;
            }
        }
        #endregion
    }

    /// <summary>
    /// Supports only reading a value by name; every other member throws.
    /// </summary>
    internal class DataRecordPropertDescriptor : PropertyDescriptor
    {
        public DataRecordPropertDescriptor( string name, Attribute[] attributes )
            : base(name, attributes)
        {

        }

        public override bool CanResetValue(object component)
        {
            throw new NotSupportedException();
        }

        public override Type ComponentType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override object GetValue(object component)
        {
            DataRecord dr = component as DataRecord;
            if (dr != null)
            {
                return dr.GetValue( Name );
            }
            return null;
        }

        public override bool IsReadOnly
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override Type PropertyType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }
    }
}
