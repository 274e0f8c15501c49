/*
 * Gives one grid record a per-field list of cell items that follows the grid's field count and is
 * filled lazily. An item object exists only after its slot is read through the indexer or restored
 * from view state. Values are not kept in items: GetValue reads them from the record through the
 * grid field at that index. For navigation the collection is its record's single "Items" node. Its
 * children are the items of visible fields, walked with one shared visible-fields enumerator that
 * GetFirstChild, GetNextSibling and GetPrevSibling all move.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections;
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

namespace Infragistics.Web.UI.GridControls
{
	public class ControlDataItemCollection : IEnumerable, IXPathDataNavigableObject, IXPathDataNavigableParent, IXPathDataNavigableChild, IStateManager
	{
		ControlDataRecord _record = null;
		/// <summary>
		/// Sparse list indexed like Grid.Fields; a null slot means no item has been created for
		/// that field yet.
		/// </summary>
		ArrayList _items = null;
		IXPathDataNavigable _xml = null;
		bool _isTrackingViewState = false;
		/// <summary>
		/// Shared by the three navigation methods; GetNextSibling takes a shortcut when this
		/// enumerator still stands on the given item's field, so its position carries over between
		/// calls.
		/// </summary>
		VisibleItemsEnumerator _visEnumrtr = null;

		public ControlDataItemCollection(ControlDataRecord record)
		{
			this._record = record;
		}

		public ControlDataRecord Record
		{
			get { return _record; }
		}

		public BaseGrid Grid
		{
			get { return Record.Owner.ControlMain; }
		}

		public int Count
		{
			get { return Grid.Fields.Count; }
		}

		public object GetValue(int index)
		{
			if (index >= this.Grid.Fields.Count)
				throw new InvalidOperationException(SR.GetString("WDG_IC_OutOfBounds"));
			
			return Record.GetValue(this.Grid.Fields[index]);
		}

		public object GetValue(ControlDataItem item)
		{
			return GetValue(Items.IndexOf(item));
		}

		private ArrayList Items
		{
			get 
			{
				if (_items == null)
				{
					_items = new ArrayList(10);
				}

				return _items;
			}
		}

		public ControlDataItem this[int index] 
		{
			get 
			{
				// Out-of-range indices give null rather than throwing; ControlDataItemEnumerator
				// relies on that null to stop.
				if (index < 0 || index >= this.Grid.Fields.Count)
					return null;

				// Pads with null placeholders up to index, e.g. with 5 fields and an empty list,
				// this[3] adds four nulls and then creates the item in slot 3, leaving slots 0 to
				// 2 empty.
				while (Items.Count <= index)
				{
					Items.Add(null);
				}

				if (Items[index] == null)
				{
					Items[index] = CreateControlDataItem(index);
				}

				return Items[index] as ControlDataItem;
			}
		}

		protected virtual ControlDataItem CreateControlDataItem()
		{
			return new ControlDataItem(this);
		}

		/// <summary>
		/// The base version ignores index and builds the same item as the parameterless overload;
		/// the indexer and LoadViewState pass the slot so overrides can use it.
		/// </summary>
		protected virtual ControlDataItem CreateControlDataItem(int index)
		{
			return new ControlDataItem(this);
		}

		public int IndexOf(ControlDataItem item)
		{
			return Items.IndexOf(item);
		}

		protected internal void NotifyPropertyChange()
		{
			this.Record.NotifyPropertyChange();
		}

		/// <summary>
		/// Drops all created items; unlike the navigation Reset it keeps the cached navigation node
		/// and the visible-fields enumerator.
		/// </summary>
		public virtual void Reset()
		{
			if (this._items != null)
			{
				this._items.Clear();
			}
		}
		
		void GenerateAttributes(Hashtable attributes)
		{}
		
		#region IXPathDataNavigableObject Members

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get 
			{
				// Built once and cached until the navigation Reset; the parent node is the record
				// and the first child is the first visible field's item.
				if (this._xml == null)
				{
					IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;
					IXPathDataNavigableObject firstChild = ((IXPathDataNavigableParent)this).GetFirstChild() as IXPathDataNavigableObject;
					IXPathDataNavigableObject parentFirstChild = parent.GetFirstChild() as IXPathDataNavigableObject;
					IXPathDataNavigableObject nextSibling = parent.GetNextSibling(this) as IXPathDataNavigableObject;
					IXPathDataNavigableObject prevSibling = parent.GetPrevSibling(this) as IXPathDataNavigableObject;

					this._xml = new XPathDataNavigable((IXPathDataNavigableObject)this, 
						"Items", (IXPathDataNavigableObject)this.Record, 
						firstChild, parentFirstChild, 
						nextSibling, prevSibling, 
						new XpathGenerateAttributes(GenerateAttributes));
				}

				return this._xml;
			}
		}

		/// <summary>
		/// Clears the cached node, the shared enumerator and all items, so the next navigation
		/// rebuilds from the current fields.
		/// </summary>
		void IXPathDataNavigableObject.Reset()
		{
			this._xml = null;
			this._visEnumrtr = null;

			if (this._items != null)
			{
				this._items.Clear();
			}
		}

		#endregion

		#region IStateManager Members

		protected virtual void LoadViewState(object state)
		{
			ArrayList savedState = state as ArrayList;

			if (savedState != null && savedState.Count > 0)
			{
				// Appends one entry per saved slot; null slots stay placeholders so later items
				// keep their saved positions.
				for (int i = 0; i < savedState.Count; i++)
				{
					if (savedState[i] == null)
					{
						Items.Add(null);
					}
					else
					{
						ControlDataItem item = CreateControlDataItem(i);
						Items.Add(item);
						((IStateManager)item).LoadViewState(savedState[i]);
					}
				}
			}
		}

		protected virtual object SaveViewState()
		{
			// Nothing is saved before TrackViewState is called, or when no item was ever created.
			if (!this._isTrackingViewState)
			{
				return null;
			}

			if ((this._items == null) || (this._items.Count == 0))
			{
				return null;
			}

			ArrayList savedState = new ArrayList();
			bool values = false;

			// Keeps one entry per slot, e.g. slots [null, A with no state, B with state s] save as
			// [null, null, s]; the whole list is dropped when every entry is null.
			foreach (object item in this.Items)
			{
				object state = null;

				if (item != null)
				{
					state = ((IStateManager)item).SaveViewState();
				}

				savedState.Add(state);
				if (state != null)
				{
					values = true;
				}				
			}

			if (values == true)
			{
				return savedState;
			}
			else
			{
				return null;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this._isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object state)
		{
			this.LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			this._isTrackingViewState = true;
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Items creates its list on first read, so this branch always returns a new
			// enumerator.
			if (this.Items != null)
				return new ControlDataItemEnumerator(this);
			else
				return null;
		}

		#endregion

		#region IXPathDataNavigableParent Members

		IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
		{
			IXPathDataNavigableChild item = null;

			if (this.Count > 0)
			{
				if (_visEnumrtr == null)
					this._visEnumrtr = ((IVisibleItemsEnumerable)this.Grid.Fields).GetEnumerator();
				else
					this._visEnumrtr.Reset();

				// Takes the first visible field and maps it to the item at that field's
				// RenderIndex, creating the item if needed; null when no field is visible.
				if (this._visEnumrtr.MoveNext())
					item = this._visEnumrtr.Current as IXPathDataNavigableChild;

				if (item != null)
					item = this[((ControlDataField)item).RenderIndex];
			}

			return item;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
		{
			IXPathDataNavigableChild nextsibling = null;

			if (_visEnumrtr == null)
				this._visEnumrtr = ((IVisibleItemsEnumerable)this.Grid.Fields).GetEnumerator();

			// Fast path: if the shared enumerator is on this item's field, one step gives the next
			// visible field; otherwise the visible fields are rescanned from the start to find it.
			if (_visEnumrtr.Current == this.Grid.Fields[((ControlDataItem)item).RenderIndex])
				_visEnumrtr.MoveNext();
			else
			{
				_visEnumrtr.Reset();
				while (_visEnumrtr.MoveNext())
				{
					if (_visEnumrtr.Current == this.Grid.Fields[((ControlDataItem)item).RenderIndex])
						break;
				}

				// The code treats a null Current as the end of the visible fields, in which case
				// no sibling is returned.
				if (_visEnumrtr.Current != null)
					_visEnumrtr.MoveNext();
			}

			if (_visEnumrtr.Current != null)
				nextsibling = this[((ControlDataField)_visEnumrtr.Current).RenderIndex];

			return nextsibling;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
		{
			if (_visEnumrtr == null)
				this._visEnumrtr = ((IVisibleItemsEnumerable)this.Grid.Fields).GetEnumerator();

			// Always rescans from the start, remembering the last visible field seen before the
			// item's field.
			_visEnumrtr.Reset();

			IXPathDataNavigableChild prevsibling = null;

			while (_visEnumrtr.MoveNext())
			{
				if (_visEnumrtr.Current == this.Grid.Fields[((ControlDataItem)item).RenderIndex])
					break;

				prevsibling = _visEnumrtr.Current as IXPathDataNavigableChild;
			}

			// A null Current after the loop is treated as the item's field not being found, giving
			// null.
			if (_visEnumrtr.Current == null)
				return null;

			if (prevsibling != null)
				prevsibling = this[((ControlDataField)prevsibling).RenderIndex];

			return prevsibling;
		}

		#endregion

		#region IXPathDataNavigableChild Members

		IXPathDataNavigableParent IXPathDataNavigableChild.Parent
		{
			get
			{
				return this.Record;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Always 0, since the collection is the only child its record reports.
		/// </summary>
		int IXPathDataNavigableChild.ChildIndex
		{
			get { return 0; }
		}

		#endregion
	}

	/// <summary>
	/// Walks item indices from 0 upward through the collection indexer, stopping at the first null,
	/// which the indexer returns once the index reaches the field count.
	/// </summary>
	internal class ControlDataItemEnumerator : IEnumerator
	{
		ControlDataItemCollection items = null;
		int currentIndex = -1;

		public ControlDataItemEnumerator(ControlDataItemCollection items)
		{
			this.items = items;
		}

		#region IEnumerator Members

		public object Current
		{
			get { return items[currentIndex]; }
		}

		public bool MoveNext()
		{
			if (items[++currentIndex] == null)
			{
				// Stepping back keeps Current on the last valid item after iteration ends.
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
}
