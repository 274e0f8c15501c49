using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.Management;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Sparse list of rows. Slots are filled only for rows that were rendered or changed, and the
	/// rest stay null. Count comes from the data view rather than from the inner list.
	/// </summary>
	public class ControlDataRecordCollection : SparseObjectCollection,
		IEnumerable, IXPathDataNavigableParent, IXPathDataNavigableObject, IXPathDataNavigableChild
	{
		private ControlDataRecord _tempRec = null;

		public ControlDataRecordCollection() : base()
		{
		}

		public ControlDataRecordCollection(BaseGrid controlMain) : base()
		{
			base.ControlMain = controlMain;
		}

		private BaseGrid Grid
		{
			get { return this.ControlMain; }
		}

		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{
			return null;
		}

		public int Count
		{
			get
			{
				// No data source, no data
				if (this.ControlMain == null ||
					this.ControlMain.GetDataView() == null)
				{
					// DataSource object does not exist in design mode
					if (this.ControlMain != null && this.ControlMain.RunBot.DesignMode)
						return this.InnerList.Count;
					else	
						return -1;
				}

				DataSourceObjectView view = this.ControlMain.GetDataView();


				if (null != view && null != view.DataAdapter)
				{
					if (view.DataAdapter.DelaySort)
					{
						// Return number of records after filtration, but not added records.
						return view.DataAdapter.GetRecordCount();
					}
					else
					{
						// Return number of records that will be visible on page.
						return view.DataAdapter.GetRecordViewCount();
					}
				}

				return -1;
			}
		}

		public ControlDataRecord this[int index]
		{
			get 
			{ 
				return this.GetItem(index) as ControlDataRecord; 
			}
		}

		protected internal BaseGrid ControlMain
		{
			get
			{
				return base.ControlMain as BaseGrid;
			}
		}

		public override void Clear()
		{
			// Cached filter counts are reset after the base clear so that a page left and
			// revisited after filtering is recounted.
			base.Clear();

			// we need to clear the cached counts in the record collection since
			// the grid could filter the data in between paging out and the back to 
			// a range that was previously cached
			DataSourceObjectView view = this.ControlMain.GetDataView();

			if (null != view && null != view.DataAdapter &&
				null != view.DataAdapter.Records && view.DataAdapter.Records is FilterableRecordsCollection)
			{
				((FilterableRecordsCollection)view.DataAdapter.Records).ResetCount();
			}
		}

		public virtual ControlDataRecord CreateRecord()
		{
			return null;
		}

		#region access

		/// <summary>
		/// Add a row to the records collection.
		/// </summary>
		/// <param name="row">row object to add</param>
		public void Add(ControlDataRecord row)
		{
			this.InternalAdd(row);
			((CollectionUIObject)row).Owner = this;
			row.ControlMain = this.ControlMain;
			row.DataBind();
		}

		protected internal override ICollectionObject GetItem(int index)
		{
			// Count may be -1, and then every index returns null here.
			if (index >= this.Count)
				return null;

			ICollectionObject baseobj = null;

			if (index < this.InnerList.Count)
			{
				baseobj = base.GetItem(index);
			}

			// Slot is empty: build a temporary row and bind it. It is stored only if it bound to a
			// data record, otherwise null is returned.
			if (baseobj == null)
			{
				if (!this.Grid.HasDataSource)
				{
					// If the grid is being rendered on postback and view state is enabled,
					// then we should allow the even to be raised. for example, when filtering,
					// if the grid is likely resorted to the default sorting based on the
					// first linked column and it would raise a data source exception. In
					// doing so, it would lose any data that we loaded from view state/cache
					// since the exception would be raised after we'd already replaced the records.
					//
					if (!this.Grid.Page.IsPostBack || this.Grid.EnableDataViewStateInternal == false )
					{
						throw new NotSupportedException(SR.GetString("WDG_NoDataSourceException"));
					}
				}

				// RENDER MODE
				baseobj = this.ControlMain.CreateRecord();
				((CollectionUIObject)(baseobj as ControlDataRecord)).Owner = this;
				(baseobj as ControlDataRecord).ControlMain = this.ControlMain;
				(baseobj as ControlDataRecord).DataBind(index);

				if ((baseobj as ControlDataRecord).DataSourceRecord != null)
				{
					// If we're not on a page that the user's ever visited,
					// fill the previous pages with null values so that we
					// know not to request counts for the page the user
					// hasn't visited.
					while (index >= this.InnerList.Count)
					{
						InternalAdd(null);
					}

					this.InnerList[index] = baseobj;
				}
				else
					baseobj = null;
			}
			else
			{
				
				ControlDataRecord dataRecord = baseobj as ControlDataRecord;
				
				// A stored row is rebound if it lost its data record, or if it has children that
				// are not loaded yet.
				if (dataRecord.DataSourceRecord == null || 
					(((IHierarchyData)dataRecord.DataSourceRecord).HasChildren && ((IHierarchyData)dataRecord.DataSourceRecord).GetChildren() == null))
				{
					if ( this.Grid.EnableDataViewStateInternal  || this.Grid.HasDataSource )
						dataRecord.DataBind(index);
				}
			}
			return baseobj;
		}

		protected internal void MarkRecordChange(int index)
		{
			if ( index == -1 )
				return;

			// Pads with null slots so the row's index can be stored.
			while (index >= this.InnerList.Count)
			{
				InternalAdd(null);
			}

			// Only the temporary record is stored, and only into an empty slot whose index
			// matches. Other changed rows are not stored through this path.
			if ( base.GetItem(index) == null && this.TemporaryRecord != null && this.TemporaryRecord.Index == index)
				this.InnerList[index] = this.TemporaryRecord;
		}

		internal protected override int InternalInsert(int index, ICollectionObject collectionObject)
		{
			// Null placeholders bypass the base insert. An index of -1 appends.
			if (collectionObject == null)
			{
				if (index == -1)
					return this.InnerList.Add(collectionObject);

				this.InnerList.Insert(index, collectionObject);
				return index;
			}
			else
			{
				return base.InternalInsert(index, collectionObject);
			}
		}

		#endregion //access

		#region idpair

		// We need to return the ControlDataRecord here since that's the one that
		// has the datakey from the datasource (and it will get it based on the
		// key datafield values).
		public ControlDataRecord FromKey(object[] dataKey)
		{
			if (dataKey == null)
				return null;

			// Linear scan through the indexer, which may bind every row up to a match. Keys must
			// match in length and compare equal part by part.
			for (int i = 0; i < this.Count; i++)
			{
				object[] recordDataKey = this[i].DataKey;

				if (recordDataKey != null && recordDataKey.Length == dataKey.Length)
				{
					int j;

					for (j = 0; j < recordDataKey.Length; j++)
					{
						try
						{
							// This method is called by 
							// both server and client, and this
							// compare caller needs to match the dataBot.
							if (DataBot.Compare(recordDataKey[j], dataKey[j]) != 0)
								break;
						}
						catch (InvalidCastException)
						{
							// can't compare data keys that might differ
							return null;
						}
					}

					if (j == recordDataKey.Length)
						return this[i];
				}
			}

			return null;
		}

		public ControlDataRecord FromIDPair(IDPair idPair)
		{
			object[] key = idPair.Key;

			// A non-empty key wins over the index. An index of -1 with no key gives null.
			if (key != null && key.Length > 0)
				return FromKey(key);
			else if (idPair.Index != -1)
			{
				return this[idPair.Index];
			}

			return null;
		}

		public ControlDataItem GetItemFromIDPair(ItemIDPair idPair)
		{
			if (idPair == null)
				return null;

			ControlDataRecord record = this.FromIDPair(idPair.RecordIDPair);
			ControlDataField field = this.Grid.Fields.FromIDPair(idPair.FieldIDPair);

			// The cell is looked up by the field's Index, not its RenderIndex.
			if (record != null && field != null)
				return record.Items[field.Index];

			return null;
		}

		#endregion //idpair

		#region TemporaryRecord

		protected virtual ControlDataRecord CreateTemporaryRecord()
		{
			ControlDataRecord tableRow = this.ControlMain.CreateRecord();
			((CollectionUIObject)tableRow).Owner = this;
			tableRow.ControlMain = this.ControlMain;
			return tableRow;
		}

		protected ControlDataRecord TemporaryRecord
		{
			get { return this._tempRec; }
			private set { this._tempRec = value; }
		}

		#endregion

		#region Enumerator

		class GridRowsEnumerator : IEnumerator
		{
			ControlDataRecordCollection rows;
			int currentIndex = -1;

			public GridRowsEnumerator(ControlDataRecordCollection rows)
			{
				this.rows = rows;
			}

			#region IEnumerator Members

			public object Current
			{
				get { return rows.GetItem(currentIndex); }
			}

			public bool MoveNext()
			{
				if (rows.GetItem(++currentIndex) == null)
				{
					currentIndex--;
					return false;
				}
				return true;
			}

			public void Reset()
			{
				currentIndex = -1;
			}

			#endregion
		}

		GridRowsEnumerator gridRowsEnumerator = null;

		/// <summary>
		/// The same enumerator instance is reset and returned on every call, so nested or parallel
		/// enumerations share one position.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			if (gridRowsEnumerator == null)
				gridRowsEnumerator = new GridRowsEnumerator(this);

			gridRowsEnumerator.Reset();
			return gridRowsEnumerator;
		}

		#endregion

		IXPathDataNavigable _xml = null;

		protected virtual void GenerateAttributes(Hashtable attributes)
		{}

		#region IXPathDataNavigableObject Members

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get 
			{
				if (this._xml == null)
				{
					BaseGrid grid = this.ControlMain;
					IXPathDataNavigableObject firstChild = null;
					if (this.Count > 0) firstChild = this[0];
					IXPathDataNavigableObject parentFirstChild = ((IXPathDataNavigableParent)grid).GetFirstChild() as IXPathDataNavigableObject;
					
					IXPathDataNavigableObject nextSibling = ((IXPathDataNavigableParent)grid).GetNextSibling(this) as IXPathDataNavigableObject;
					
					IXPathDataNavigableObject prevSibling = ((IXPathDataNavigableParent)grid).GetPrevSibling(this) as IXPathDataNavigableObject;

					this._xml = new XPathDataNavigable((IXPathDataNavigableObject)this, 
						"Records", (IXPathDataNavigableObject)grid, 
						firstChild, parentFirstChild,
						nextSibling, prevSibling, 
						new XpathGenerateAttributes(GenerateAttributes));
				}

				return this._xml;
			}
		}

		void IXPathDataNavigableObject.Reset()
		{
			this._xml = null;
		}

		#endregion

		#region IXPathDataNavigableParent Members

		IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
		{
			if (0 < this.Count)
				return this[0];
			else
				return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
		{
			ControlDataRecord itemRec = item as ControlDataRecord;
			if (itemRec != null)
			{
				// If ChildIndex is negative, the position is found by identity in the inner list
				// instead.
				int index = item.ChildIndex;
				if (index < 0)
					index = IndexOf(itemRec);
				if (index < this.Count - 1)
				{
					ControlDataRecord record = this[index + 1];
					// With unbound values, an empty neighbour is asked for a second time, since
					// GetItem may bind it on the second call.
					if (this.Grid.HasUnboundValues && record == null)
						record = this[index + 1];

					return record;
				}
			}
			return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
		{
			ControlDataRecord itemRec = item as ControlDataRecord;
			if (itemRec != null)
			{
				int index = item.ChildIndex;
				if (index < 0)
					index = IndexOf(itemRec);
				if (index > 0)
				{
					return this[index - 1];
				}
			}
			return null;
		}

		#endregion

		#region IXPathDataNavigableChild Members

		IXPathDataNavigableParent IXPathDataNavigableChild.Parent
		{
			get
			{
				return this.ControlMain;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		int IXPathDataNavigableChild.ChildIndex
		{
			get { throw new NotSupportedException(); }
		}

		#endregion

	}

	/// <summary>
	/// Attribute used to indicate the element type of a framework collection.
	/// </summary>
	/// <remarks>
	/// Used by the framework to programmatically create instances of collection elements. Collections
	/// that have an indexer of a single type would automatically indicate their element type via that
	/// indexer so this attribute is not necessary. Collections like the ColumnCollection which have
	/// multiple indexers for which the specific type returned depends on the current display layout mode
	/// would return a non specific element type for the indexer and, thus, require the use of the
	/// attribute to indicate which element type the collection contains.
	/// </remarks>
	public class ElementTypeAttribute : Attribute
	{
		Type _elementType;

		/// <summary>
		/// Constructs a new ElementType attribute for the specified type.
		/// </summary>
		/// <param name="elementType">The element type for the collection the attribute decorates.</param>
		public ElementTypeAttribute(Type elementType)
		{
			_elementType = elementType;
		}

		/// <summary>
		/// Returns the element type for the collection the attribute decorates.
		/// </summary>
		public Type ElementType
		{
			get { return _elementType; }
		}
	}
}
