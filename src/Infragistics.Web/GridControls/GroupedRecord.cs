using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Resources;
using System.Collections.Generic;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents a grouped row in UltraWebGrid
	/// </summary>
    public class GroupedRecord : ObjectBase, ICollectionObject, IXPathDataNavigableObject, IXPathDataNavigableParent, IXPathDataNavigableChild
    {        
        #region Private Fields
        private const string EXPANDED = "P0";
        private const string VALUE = "P1";
		private const string START_INDEX = "P2";
		private const string END_INDEX = "P3";

        private string _groupedText;
        private string _columnKey;
        private ControlDataField _columnGroupedBy;
        private GroupedRecordCollection _childGroupRows;
        private GroupRecordEnumerator _dataRowsEnum;
        private GroupedRecordCollection _ownerCollection;

        /// <summary>
        /// Identifies the custom name applied to the group.
        /// </summary>
        private string _groupName;

        #endregion // Private Fields

        #region Constructor
	
		/// <summary>
		/// Constructor to create a new GroupedRecord object.
		/// </summary>
		public GroupedRecord()
        {

        }

        /// <summary>
        /// Constructor to create a new GroupedRecord object for a given field and value.
        /// </summary>
        /// <param name="columnGroupedBy">The field the rows are grouped by.</param>
        /// <param name="value">The value the rows are grouped by.</param>
        /// <param name="groupName">Identifies the custom name applied to the group.</param>
        public GroupedRecord(ControlDataField columnGroupedBy, object value, string groupName)
        {
            this._columnGroupedBy = columnGroupedBy;
            // The group value is kept in view state slot P1, so it survives postbacks.
            this.ValueInternal = value;
            this._groupName = groupName;
        }
        #endregion // Constructor       
        
        #region Public Properties

		/// <summary>
		/// The Text displayed for the row. This contains the value of the field
		/// on which the rows are grouped by.
		/// </summary>
        public string Text
        {
            get
            {
                // Text is built from the grouping settings' mask each time it is read while
                // settings and a column exist; an explicitly set text is returned only when
                // neither is available.
                if (this._groupedText == null && this.GroupingSettings != null && this.ColumnGroupedBy != null)
                {
                    object valueObj = this.GetGroupValueObject();
                    string value = this.GetGroupValue();

                    if ( valueObj != null )
                    {
                        //get the localized value using the ColumnSetting columnformatter
                        GridField defaultGridColumn = (GridField)this.ColumnGroupedBy;

						System.Type defaultType = defaultGridColumn.Type;
							
						// FormatValue returning null means no formatter applied. Dates then fall
						// back to the current culture's short date pattern, and other values to
						// ToString.
						value = valueObj == null ? "" : defaultGridColumn.FormatValue( valueObj,false );
							
						if ( value == null ) 
						{	
							if ( defaultType == typeof(DateTime) && valueObj is DateTime )
							{
								value = ((DateTime)valueObj).ToString( CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern ); // "d"
							}
							else
							{
								value = valueObj.ToString();
							}
						}
                    }

					// Mask arguments: {0} header caption, {1} formatted value, {2} child or row
					// count, {3} End-Start+1; for example Start 4 and End 9 give 6. With indexes
					// unset, -1 - -1 + 1 gives 1.
					return String.Format(
						this.GroupingSettings.GroupedRowTextMaskResolved, 
						this.ColumnGroupedBy.HeaderCaption.Text,
						value,
						this.GetRowsCount(),((int)EndRowIndex - (int)StartRowIndex ) + 1
						);
                }

                return this._groupedText;
            }
            set
            {
                this._groupedText = value;
            }
        }

        /// <summary>
        /// The value in the data source that was used to group
        /// the row
        /// </summary>
        public object Value
        {
            get
            {
                return this.ValueInternal;
            }
        }

        /// <summary>
        /// Field in the UltraWebGrid based on which the row(s) 
        /// are grouped.
        /// </summary>
        public ControlDataField ColumnGroupedBy
        {
            get
            {
                // After a postback only the key is restored, so the field is resolved lazily
                // through the owning grid's fields.
                if (this._columnGroupedBy == null && this._columnKey != null && this._ownerCollection != null)
                {
                    ContainerGrid grid = this._ownerCollection.Owner;

                    if (grid != null && grid.Fields != null)
                        this._columnGroupedBy = grid.Fields.FromKey(_columnKey);
                }
                return this._columnGroupedBy;
            }
        }

        /// <summary>
        /// Gets whether the child rows are on this grouped row.
        /// </summary>
        public bool HasChildGroupRows
        {
            get
            {
                return this._childGroupRows != null;
            }            
        }

        /// <summary>
        /// Returns child rows that belong to this
        /// GroupedRecord.
        /// </summary>
        public GroupedRecordCollection ChildGroupRows
        {
            get
            {
                // Reading this property creates the collection, which makes HasChildGroupRows
                // true; check HasChildGroupRows first to avoid that.
                if (this._childGroupRows == null)
                {
                    //in case of 3 or more levels of grouping create the child rows in advance
                    this._childGroupRows = new GroupedRecordCollection(this.OwnerCollection != null ? this.OwnerCollection.Owner : null, this);

                    if (((IStateManager)this).IsTrackingViewState)
                        (( IStateManager )this._childGroupRows).TrackViewState();
                    }
                return this._childGroupRows;
            }
        }

        /// <summary>
        /// Returns the starting row index in the datasource
        /// for the rows under this GroupedRecord
        /// </summary>
        internal int StartRowIndex
        {
            get
            {
                return this.GetValue(START_INDEX,-1);
            }
            set
            {
                this.SetValue(START_INDEX,value);
            }
        }

        /// <summary>
        /// Returns the ending row index in the datasource
        /// for the rows under this GroupedRecord
        /// </summary>
        internal int EndRowIndex
        {
            get
            {
                return this.GetValue(END_INDEX,-1);
            }
            set
            {
                this.SetValue(END_INDEX,value);
            }
        }

        /// <summary>
        /// Specifies whether the rows that are under this
        /// GroupedRecord are expanded or not.
        /// </summary>
        [DefaultValue(true)]
        public bool Expanded
        {
			get
			{
                return this.GetValue(EXPANDED, true);
			}
            set
            {
                bool oldValue = this.Expanded;
                this.SetValue(EXPANDED, value);

                // The collapsing event fires only on a change from expanded to collapsed, not when
                // collapsed again or when expanded.
                if (oldValue && !value)
                {
                    if (this.OwnerCollection != null)
                        this.OwnerCollection.Owner.MainGrid.BehaviorEvents.OnRowCollapsing(this);
                }
                
            }
        }

        /// <summary>
        /// Returns an enumerator for the data rows
        /// that belong to this GroupedRecord
        /// </summary>        
        public GroupRecordEnumerator Rows
        {
            get
            {
                // Returns null while the index range is unset (-1) or the record is not in a
                // grid's collection.
                if (this.StartRowIndex == -1 || this.EndRowIndex == -1 || this.OwnerCollection == null || this.OwnerCollection.Owner == null)
                    return null;

                if (this._dataRowsEnum == null)
                    this._dataRowsEnum = new GroupRecordEnumerator(this, this.OwnerCollection.Owner);
                return this._dataRowsEnum;
            }
        }

        /// <summary>
        /// Gets the Index of the specified grouped record in the OwnerCollection.
        /// </summary>
        /// <remarks>If the grouped record is not part of the collection -1 is returned.</remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int Index
        {
            get
            {
                if (this.OwnerCollection == null)
                    return -1;

                return this.OwnerCollection.IndexOf(this);
            }
        }

		/// <summary>
		/// Gets the collection of which the GroupedRecord is a part.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public GroupedRecordCollection OwnerCollection
		{
			get 
			{
				return this._ownerCollection;
			}
		}

        #endregion //Public Properties

        #region ICollectionObject Members

        /// <summary>Returns the string name of the type.</summary>
        /// <returns>Name of the type.</returns>
        public string GetObjectType()
        {
            return this.GetType().Name;
        }

        /// <summary>When the object is removed from the collection, this method is called so that the object can respond appropriately, performing other actions, deleting or serializing children, etc.</summary>
        /// <param name="owner">The ObjectCollection that the object is being removed from.</param>
        void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
        {
            this._ownerCollection = null;
        }

        /// <summary>When the object is added to the collection, this method is called so that the object can respond appropriately, performing other actions, initializing references to other objects, or creating and initializing children.</summary>
        /// <param name="owner">The ObjectCollection to which the object has been added.</param>
        void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
        {
            this._ownerCollection = owner as GroupedRecordCollection;

            // When a record with child groups is added, the child collection's expansion cell
            // width is recalculated.
            if (this.HasChildGroupRows)
                this.ChildGroupRows.CalculateGroupByExpansionTDWith(true);
        }

        /// <summary>Marks existing items as dirty, so that objects not currently in the collection can be persisted for a full rendering.</summary>
        void ICollectionObject.SetDirty()
        {
            //Mark all existing items as dirty, so that objects not currently in the collection can be persisted for a full rendering
            foreach (string key in this.ViewState.Keys)
            {
                this.ViewState.SetItemDirty(key, true);
            }
        }

        #endregion

        #region IXPathDataNavigableObject Members

        private IXPathDataNavigableParent _xmlParent;

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get
            {
                // With no explicit XML parent, the owning collection serves as the parent.
                if (this._xmlParent == null)
                    return this.OwnerCollection;

                return this._xmlParent;
            }
            set
            {
                this._xmlParent = value;
            }
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get
            {
                return this.Index;
            }
        }
        #endregion

        #region IXPathDataNavigableObject Members

        private IXPathDataNavigable _xml;

        /// <summary>
        /// Gets the xml wrapper for the object.
        /// </summary>
        /// <value>An object that inherits from  the <see cref="IXPathDataNavigable"/> class.</value>
        [ Browsable(false) ]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        IXPathDataNavigable IXPathDataNavigableObject.Xml
        {
            get
            {
                // The navigator is built once and cached, so sibling links reflect the collection
                // as it was then; Reset clears the cache.
                if (this._xml == null)
                {
                    IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;

                    IXPathDataNavigableObject firstChild = null;

                    if (this.HasChildGroupRows && this.ChildGroupRows.Count > 0)
                        firstChild = this.ChildGroupRows;
                        

                    IXPathDataNavigableObject parentFirstChild = parent.GetFirstChild() as IXPathDataNavigableObject;
                    IXPathDataNavigableObject next = null;

                    next = parent.GetNextSibling(this) as IXPathDataNavigableObject;

                    IXPathDataNavigableObject prev = parent.GetPrevSibling(this) as IXPathDataNavigableObject;

                    this._xml = new XPathDataNavigable(this, "GroupedRow", (IXPathDataNavigableObject)parent,
                        firstChild, parentFirstChild, next, prev, this.GenerateAttributes);
                }
                return this._xml;
            }
        }

        /// <summary>
        /// Generate the attributes used to build the xpath description.
        /// Virtual so that the implementor can overwrite the attributes to include new
        /// </summary>
        /// <param name="attributes">Collection of attribute names and attribute values.</param>
        protected virtual void GenerateAttributes(Hashtable attributes)
        {
            attributes["index"] = this.Index.ToString();

            attributes["colKey"] = this.ColumnGroupedBy.Key;
            attributes["text"] = this.Text;
            // Records that hold child groups send -1 for their row range, because their rows are
            // reached through the child groups.
            attributes["srtIndex"] = (this.HasChildGroupRows ? "-1" : this.StartRowIndex.ToString());
            attributes["endIndex"] = (this.HasChildGroupRows ? "-1" : this.EndRowIndex.ToString());
            attributes["cldRowCnt"] = (this.HasChildGroupRows ? this.ChildGroupRows.Count.ToString() : "0");
            attributes["expanded"] = (this.Expanded ? "1" : "0");
            attributes["activeRowCss"] = this._activeRowCss;
            attributes["activeCellCss"] = this._activeCellCss;
        }

        /// <summary>
        /// Resets the xml wrapper for the object.
        /// </summary>
        void IXPathDataNavigableObject.Reset()
        {
            this._xml = null;
        }
        #region IXPathDataNavigableParent Members

        IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
        {
            if (this.HasChildGroupRows)
                return this.ChildGroupRows;

            return null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            return null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            return null;
        }
        #endregion

        #endregion

        #region State Managment

        protected override void TrackViewState()
        {
            base.TrackViewState();
            if (this.HasChildGroupRows)
            {
                (( IStateManager )this.ChildGroupRows).TrackViewState();
            }
        }

        protected override void LoadViewState(object savedState)
		{
            ArrayList stateValues = (ArrayList)savedState;

            base.LoadViewState(stateValues[0]);


            // The grouped-by column is restored by key, since field objects are not kept in view
            // state.
            this._columnKey = (string)this.ViewState["grpByColKey"];

            if (this.ViewState["groupedRowText"] != null)
                this._groupedText = (string)this.ViewState["groupedRowText"];

            if (this._ownerCollection != null && this._ownerCollection.Owner != null)
            {
                ContainerGrid grid = this._ownerCollection.Owner;

                if (grid.Fields != null)
                    this._columnGroupedBy = grid.Fields.FromKey(_columnKey);
            }
			
            // Slot 1 holds the child group state. It is null when there were no child groups, so
            // no child collection is created.
            if (stateValues[1] != null)
                (( IStateManager )this.ChildGroupRows).LoadViewState(stateValues[1]);
        }

        protected override object SaveViewState()
        {
            // Throws when the grouped-by column cannot be resolved, since its key is read here.
            this.ViewState["grpByColKey"] = this.ColumnGroupedBy.Key;
            if (this._groupedText != null)
                this.ViewState["groupedRowText"] = this._groupedText;
                        
            // Layout: [0] base state, [1] child group rows state or null; LoadViewState expects
            // this order.
            return new ArrayList() { base.SaveViewState(), (this.HasChildGroupRows) ? ((IStateManager)this.ChildGroupRows).SaveViewState() : null};
        }
        #endregion // State Managment

        #region Private Internal Members

        #region RowCss
        string _activeRowCss = string.Empty;
        string _activeCellCss = string.Empty;

        internal string ActiveRowCss
        {
            get
            {
                return this._activeRowCss;
            }
            set
            {
                this._activeRowCss = value;
            }
        }
        

        internal string ActiveCellCss
        {
            get
            {
                return this._activeCellCss;
            }
            set
            {
                this._activeCellCss = value;
            }
        }
        #endregion //RowCss

        private GroupingSettings GroupingSettings
        {
            get
            {
                if (this.OwnerCollection == null || this.OwnerCollection.Owner == null || this.OwnerCollection.Owner.Band == null)
                    return null;

                return this.OwnerCollection.Owner.Band.GroupingSettings;
            }
        }

		/// <summary>
		/// retrieves the custom group name
		/// </summary>
	    private string GroupName
	    {
		    get { return this._groupName; }
	    }

	    /// <summary>
	    /// Gets/sets raw/unformatted value. This is a string that will be used for displaying the rows when grouping by.
	    /// </summary>
	    private object ValueInternal
	    {
            get
            {                
                return GetValue(VALUE,null);
            }
            set
            {
                SetValue(VALUE,value);
            }
        }

        /// <summary>
        /// Gets the value before it's being formatted
        /// </summary>
        /// <returns></returns>
        private string GetGroupValue()
        {
            if (this.GroupName != null)
                return this.GroupName;

            if (this.Value == null)
                return String.Empty;

            return this.Value.ToString();
        }

        /// <summary>
        /// Gets the grouped value
        /// </summary>
        /// <returns>The grouped value</returns>
        private object GetGroupValueObject()
        {
            // A custom group name takes the place of the value, and a null value becomes an empty
            // string so the Text formatting still runs.
            if (this.GroupName != null)
                return this.GroupName;

            if (this.Value == null)
                return String.Empty;

            return this.Value;

        }

        /// <summary>
        /// Gets child rows count
        /// </summary>
        /// <returns></returns>
        private int GetRowsCount()
        {
            // For a parent group the count is its number of child groups, not data rows.
            if (this.HasChildGroupRows)
                return this.ChildGroupRows.Count;

            int i = 0;
            GroupRecordEnumerator rows = this.Rows;
            if (rows != null)
            {
                // Resetting first picks up the current index range and restarts the count, even
                // though the enumerator is shared and cached.
                rows.Reset();
                while (rows.MoveNext())
                    i++;
            }
            return i;
        }

        #endregion // Private Internal Members
    }

	#region GroupRecordEnumerator

	/// <summary>
	/// Lets you enumerate over rows under a GroupedRow
	/// </summary>
    public class GroupRecordEnumerator : IEnumerator
    {
        private int _startIndex;
        private int _endIndex;
        private ContainerGrid _grid;

        private GroupedRecord _row;

        /// <summary>
        /// Construct the enumerator
        /// </summary>
        /// <param name="row">Row who's child rows to enumerate</param>
        /// <param name="grid">Grid the row belongs to.</param>
        public GroupRecordEnumerator(GroupedRecord row,ContainerGrid grid)
        {
            this._row = row;
            // The range is copied here and again on Reset, so later index changes are seen only
            // after Reset.
            if (_row != null)
            {
                _startIndex = row.StartRowIndex;
                _endIndex = row.EndRowIndex;
            }
            _grid = grid;
        }

        private int _position = -1;

        #region IEnumerator Members


        /// <summary>
        /// Advances the enumerator to the next row of the GroupedRow.
        /// </summary>
        /// <returns>true if the enumerator was successfully advanced 
        /// to the next row; false if the enumerator has passed the end of the rows.
        /// </returns>
        public bool MoveNext()
        {
            // The first MoveNext jumps to the start index, and the range is inclusive: start 4 and
            // end 6 give 4, 5, 6.
            if (_position == -1)
                _position = _startIndex;
            else
                _position++;

            return _position <= _endIndex;
        }

        /// <summary>
        /// Enables reuse of the enumerator
        /// </summary>
        public void Reset()
        {
            _position = -1;
            if (_row != null)
            {
                _startIndex = _row.StartRowIndex;
                _endIndex = _row.EndRowIndex;
            }
        }

        /// <summary>
        /// Represents the current row 
        /// </summary>
        public object Current
        {
            get
            {
                try
                {
                    // Reading before the first MoveNext uses position -1.
                    return _grid.Rows[_position];
                }
                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
        #endregion
	}

	#endregion // GroupRecordEnumerator
}
