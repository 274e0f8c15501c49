/*
 * Represents one grid row that is bound on demand to a data-source record and exposes that row's
 * values, key and identity to the rest of the grid. The owning record collection and its grid
 * supply index and binding: DataBind asks the grid to initialize the record, which sets
 * DataSourceRecord, and GetValue reads field values from it, or design-time placeholders when none
 * is bound. Index, RenderIndex, IDPair and the item collection are created lazily and cached until
 * ResetProperties or the navigation Reset clears them. The row appears as a "Record" navigation
 * node whose only child is its item collection, and its view state pairs its own state with the
 * items' state.
 */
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
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework.Persistence;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
	public class ControlDataRecord : CollectionUIObject, IXPathDataNavigableObject, IXPathDataNavigableParent, IXPathDataNavigableChild, IDataObject
	{
		/// <summary>
		/// -1 means not yet resolved; Index looks it up in the owner and caches it, retrying on
		/// each read while it stays -1.
		/// </summary>
		private int _index = -1;
		/// <summary>
		/// Reused one-slot array returned by DataKey when the data record has no key of its own, so
		/// callers receive the same array instance each time.
		/// </summary>
		private object[] _emptyDataKey = new object[1];
		private ControlDataItemCollection _items;
		private int _renderIndex = -1;
		private IDPair _idPair = null;
		DataRecord _dataRecord = null;
		Hashtable _xmlAttributes = null;
		IXPathDataNavigable _xml = null;
		/// <summary>
		/// When set, replaces Owner as this record's navigation parent.
		/// </summary>
		IXPathDataNavigableParent _xmlParent = null;

		/// <summary>
		/// Stands in for ':' in the serialized dataKey attribute and prefixes each key part in
		/// IDPairString.
		/// </summary>
		internal const string ColonSubs = "~$~";

		public ControlDataRecord() : base()
		{
		}

		public virtual ControlDataItemCollection Items
		{
			get
			{
				if (this._items == null)
				{
					this._items = this.CreateControlDataItemCollection();
				}

				return this._items;
			}
		}

		protected bool HasItems
		{
			get { return this._items != null; }
		}

		protected virtual ControlDataItemCollection CreateControlDataItemCollection()
		{
			return new ControlDataItemCollection(this);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Index
		{
			get
			{
				if (this._index == -1)
				{
					ControlDataRecordCollection owner = this.Owner;

					if (owner != null)
					{
						this._index = owner.IndexOf(this);
					}
				}

				return this._index;
			}
		}

		/// <summary>
		/// Called upon reset to flush internal properties.
		/// </summary>
		/// <param name="index">The new index for this data record object.</param>
		protected internal void SetIndex(int index)
		{
			this._index = index;
		}

		protected internal override string FullAddress
		{
			get
			{
				return this.Index.ToString();
			}
		}

		public ControlDataRecordCollection Owner
		{
			get
			{
				return base.Owner as ControlDataRecordCollection;
			}
		}

		/// <summary>
		/// Binds the record to its appropriate DataAdapter record and initializes the items in this row.
		/// </summary>
		public void DataBind()
		{
			ControlDataRecordCollection owner = this.Owner;

			if (owner != null && owner.ControlMain != null)
			{
				// Passes -1 as the index, whereas the overload below passes the caller's index to
				// the grid's InitRecord.
				owner.ControlMain.InitRecord(this, -1);
			}
		}

		/// <summary>
		/// Binds the record to its appropriate DataAdapter record and initializes the items in this row.
		/// </summary>
		/// <param name="index">The index.</param>
		public void DataBind(int index)
		{
			ControlDataRecordCollection owner = this.Owner;

			if (owner != null && owner.ControlMain != null)
			{
				owner.ControlMain.InitRecord(this, index);
			}
		}

		/// <summary>
		/// Returns the DataKey for this row, if applicable.
		/// </summary>
		public virtual object[] DataKey
		{
			get
			{
				// Without a bound data record there is no key; a record without its own key gets
				// its DataSourceIndex instead, e.g. index 7 yields [7] in the shared one-slot
				// array.
				if (this.DataSourceRecord == null)
				{
					return null;
				}

				if (this.DataSourceRecord.DataKey != null)
					return this.DataSourceRecord.DataKey;

				this._emptyDataKey[0] = this.DataSourceRecord.DataSourceIndex;

				return this._emptyDataKey;
			}
		}

		// This is the single point that is used for getting idpair values, 
		// so we only ever have to create the pair once regardless of when the 
		// first call to it is made.
		internal protected IDPair IDPair
		{
			get
			{
				// The pair captures DataKey and Index as they are on first access and is only
				// rebuilt after ResetProperties.
				if ( null == this._idPair )
					this._idPair = new IDPair(this.DataKey, this.Index );

				return this._idPair;
			}
		}
		internal protected string IDPairString
		{
			get
			{
				// Puts ColonSubs before every key part, e.g. key [5, "a"] gives "~$~5~$~a"; empty
				// when there is no key.
				string ret = "";
				if (DataKey != null)
					for (int i = 0; i < DataKey.Length; i++)
						ret += ColonSubs + Convert.ToString (DataKey[i]);

				return ret;
			}
		}

		internal protected DataRecord DataSourceRecord
		{
			get 
			{ 
				return this._dataRecord; 
			}
			set 
			{ 
				this._dataRecord = value;

				// Marks the row changed in the owner only when a non-null record is assigned and
				// the grid keeps data in view state; ResetProperties writes the field directly and
				// so notifies nothing.
				if (this._dataRecord != null && this.ControlMain != null )
				{
					if ( ((BaseGrid)this.ControlMain).EnableDataViewStateInternal )
						this.NotifyPropertyChange();
				}
			}
		}

		[ PersistenceIgnore ]
		public override object DataItem
		{
			get
			{
				// Prefers the underlying data item and falls back to the data record itself; null
				// when unbound.
				if ( null != this.DataSourceRecord )
				{
					if ( null != this.DataSourceRecord.DataItem )
						return this.DataSourceRecord.DataItem;
					else
						return this.DataSourceRecord;
				}

				return null;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public object GetValue( ControlDataField field )
		{
			BoundDataField dataField = field as BoundDataField;
			
			if ( dataField != null )
			{
				if (null != this.DataSourceRecord)
				{
					// A bound field's DataSourceField object is used when present, otherwise its
					// DataFieldName.
					if ( null != dataField.DataSourceField )
						return this.DataSourceRecord.GetValue(dataField.DataSourceField);
					else
						return this.DataSourceRecord.GetValue(dataField.DataFieldName);
				}
				else
				{
					// With no data record, design mode gets placeholders by client type: numbers
					// show the row index, booleans alternate with true on even rows (row 3 gives
					// false), dates show today, anything else "abc".
					if (this.ControlMain != null && ((BaseGrid)this.ControlMain).RunBot.DesignMode)
					{
						switch (new JsTypeResolver().ResolveTypeId(dataField.Type)) 
						{
							case "number": 
								return this.Index;
							case "boolean":
								if (this.Index % 2 == 0) 
									return true;
								else
									return false;
							case "date":
								return DateTime.Today;
							default:
								return "abc";
						}
					}
				}
			}
			else
			{
				UnboundField unboundField = field as UnboundField;
				if ( unboundField != null )
				{
					if ( null != this.DataSourceRecord )
					{
						// Unbound fields are read from the data record by their Key.
						return this.DataSourceRecord.GetValue( unboundField.Key );
					}
					else
					{
						if( this.ControlMain != null && ((BaseGrid)this.ControlMain).RunBot.DesignMode )
						{
							return SR.GetString("WDG_LS_Unbound");
						}
					}
				}
			}

			// Reached for unbound rows outside design mode and for fields that are neither bound
			// nor unbound.
			return null;
		}

		internal protected virtual void NotifyPropertyChange()
		{
			if (this.Owner != null)
			{
				// Reading Index here triggers the owner lookup if it is not yet resolved.
				this.Owner.MarkRecordChange(this.Index);
			}
		}

		public virtual void ResetProperties()
		{
			// Clears the cached index, binding, identity pair, view state and items so the record
			// can be bound again; RenderIndex and the navigation node are cleared only by the
			// navigation Reset.
			this.SetIndex(-1);
			this._dataRecord = null;
			this._idPair = null;
			this.ViewState.Clear();

			if (this.HasItems)
			{
				this.Items.Reset();
			}
		}

		internal protected int RenderIndex
		{
			get 
			{
				// Defaults to Index on first read and then stays fixed, e.g. a record at position
				// 4 renders as 4 until the navigation Reset sets it back to -1.
				if(-1 == this._renderIndex)
				{
					this._renderIndex = this.Index; // default
				}
				return this._renderIndex;
			}
		}

		internal protected Hashtable XmlAttributes
		{
			get
			{
				if (this._xmlAttributes == null)
				{
					this._xmlAttributes = new Hashtable(10);
				}

				return this._xmlAttributes;
			}
		}

		protected virtual void GenerateAttributes(Hashtable attributes)
		{
			object[] datakey = this.DataKey;

			// DateTime key parts are replaced with client date strings inside the array DataKey
			// returned, before serialization.
			if (datakey != null && this.Owner.ControlMain.HasDateDataKey)
			{
				for (int i = 0; i < datakey.Length; i++)
				{
					object o = datakey[i];
					if (o is DateTime)
						datakey[i] = this.Owner.ControlMain.ConvertServerDateToClientString((DateTime)o);
				}
			}

			if (datakey != null && datakey.Length > 0)
			{
				// The key is serialized with the grid's JavaScriptSerializer and every ':' in the
				// result is replaced by ColonSubs.
				attributes["dataKey"] = BaseGrid.JavaScriptSerializer.Serialize(datakey).Replace(":", ColonSubs);
			}

			// Extra attributes are copied last, so an XmlAttributes entry named dataKey replaces
			// the generated one.
			if (_xmlAttributes != null)
			{
				foreach (object key in this.XmlAttributes.Keys)
					attributes[key] = this.XmlAttributes[key];
			}
		}
		
		#region IXPathDataNavigableObject Members

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get
			{
				// Built once and cached until the navigation Reset; siblings come from the current
				// parent, which is _xmlParent when set, otherwise Owner.
				if (this._xml == null)
				{
					object grid = ControlMain;
					IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;
					IXPathDataNavigableObject firstChild = this.Items;
					IXPathDataNavigableObject parentFirstChild = parent.GetFirstChild() as IXPathDataNavigableObject;
					
					IXPathDataNavigableObject nextSibling =  null;
					nextSibling = parent.GetNextSibling(this) as IXPathDataNavigableObject;
					
					IXPathDataNavigableObject prevSibling = null;
					prevSibling = parent.GetPrevSibling(this) as IXPathDataNavigableObject;

					this._xml = new XPathDataNavigable((IXPathDataNavigableObject)this, 
						"Record", (IXPathDataNavigableObject)((IXPathDataNavigableChild)this).Parent, 
						firstChild, parentFirstChild, 
						nextSibling, prevSibling, 
						new XpathGenerateAttributes(GenerateAttributes));
				}

				return this._xml;
			}
		}

		void IXPathDataNavigableObject.Reset()
		{
			// Drops the cached node, the render index and the extra attributes so the next render
			// recomputes them.
			this._xml = null;
			this._renderIndex = -1; // reset cached render index
			

			if (this._xmlAttributes != null)
			{
				this.XmlAttributes.Clear();
			}


		}

		#endregion

		#region IXPathDataNavigableChild Members

		IXPathDataNavigableParent IXPathDataNavigableChild.Parent
		{
			get
			{
				if (this._xmlParent == null)
					return this.Owner;
				else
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
				// Reports RenderIndex, which the owning collection's sibling lookups use as the
				// position before falling back to IndexOf.
				return this.RenderIndex;
			}
		}
		#endregion

		protected override void LoadViewState(object savedState)
		{
			// Expects the two-slot list written by SaveViewState: the base state first, then the
			// item collection's state or null.
			ArrayList list = savedState as ArrayList;
			base.LoadViewState(list[0]);
			if (list[1] != null)
				((IStateManager)this.Items).LoadViewState(list[1]);
		}

		protected override object SaveViewState()
		{
			ArrayList list = new ArrayList();

			list.Add(base.SaveViewState());

			// The items slot is null when the collection was never created, so saving never forces
			// it into existence.
			if (this.HasItems)
			{
				list.Add(((IStateManager)this.Items).SaveViewState());
			}
			else
			{
				list.Add(null);
			}

			return list;
		}

		#region IXPathDataNavigableParent Members

		IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
		{
			// The record's only child is its item collection, so the sibling lookups below return
			// null.
			return this.Items;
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
	}
}
