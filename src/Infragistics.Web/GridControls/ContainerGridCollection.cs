using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
    /// Represents a collection of ContainerGrid objects that are displayed as a child grid within a WebHierarchicalDataGrid.
	/// </summary>	
    public class ContainerGridCollection : ObjectCollection, IXPathDataNavigableParent, IXPathDataNavigableChild, IXPathDataNavigableObject
	{
        private ContainerGridRecord _owner;
        private IXPathDataNavigable _xml;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerGridCollection"/> class.
        /// </summary>
        /// <param name="owner">The owner collection.</param>
        public ContainerGridCollection(ContainerGridRecord owner)
        {
            // The owner is stored before anything else because the tracking check below reads it
            // through Owner.
            _owner = owner;
            // A collection created after the owning grid has started tracking view state must
            // track too, or items added from now on would not be journaled and would be lost on
            // postback.
            if (((IStateManager)Owner.OwnerControl).IsTrackingViewState)
            {
                ((IStateManager)this).TrackViewState();
            }
        }

        /// <summary>
        /// Gets the owner (ContainerGridRecordCollection).
        /// </summary>
        protected internal ContainerGridRecord Owner
        {
            get { return _owner; }
        }
		
		/// <summary>
		/// Creates an instance of the ContainerGridViewStateJournal object.
		/// </summary>
		/// <returns></returns>
		protected override Framework.ViewStateJournal CreateViewStateJournal()
		{
			return new ContainerGridViewStateJournal();
		}

		/// <summary>
		/// Creates a new ContainerCollectionObject from the type specified.
		/// </summary>
		/// <param name="objectType">The string representation of the object to create.</param>
		/// <returns></returns>
		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{
		    // Without a data member and key there is nothing to match against a band, so the grid
		    // is created with no band.
		    return new ContainerGrid(Owner.OwnerControl.MainGrid, this, null) { ClientIDMode = System.Web.UI.ClientIDMode.AutoID };
		}

        /// <summary>
        /// Creates a new ContainerCollectionObject
        /// </summary>
        /// <param name="objectType">Stringified type name</param>
        /// <param name="DataMember">Data Member of the "New" grid</param>
        /// <param name="Key">Key of the "New" grid</param>
        /// <returns>New UIObject of type Container Grid </returns>
        protected internal ICollectionObject CreateCollectionObject(string objectType, string DataMember, string Key)
        {
            // A band is looked up only when the owning grid has a band and either has child bands
            // or references itself; otherwise this falls back to the band-less overload.
            if (Owner.OwnerControl.HasBand &&
                (Owner.OwnerControl.Bands.Count > 0 || Owner.OwnerControl.Band.IsSelfReference))
            {
                IBand associatedBand = null;
                IBand band = Owner.OwnerControl.Band;


                // A self-referencing band is its own child band, so it is matched before the Bands
                // collection is searched.
                if ( band.IsSelfReference && 
                    band.DataMember == DataMember && 
                    band.Key == Key )
                {
                    associatedBand = band;
                }
                else
                {
                    // The loop does not stop at the first match, so when several bands share a
                    // data member and key the last one wins. If none match, associatedBand stays
                    // null and the grid is created without a band.
                    for (int r = 0; r < Owner.OwnerControl.Bands.Count; r++)
                    {
                        if (Owner.OwnerControl.Bands[r].DataMember == DataMember &&
                            Owner.OwnerControl.Bands[r].Key == Key)
                        {
                            associatedBand = Owner.OwnerControl.Bands[r];
                        }
                    }

                }

                return new ContainerGrid(Owner.OwnerControl.MainGrid, this, associatedBand) { ClientIDMode = System.Web.UI.ClientIDMode.AutoID };
            }

            return CreateCollectionObject(objectType);
        }

		/// <summary>
		/// Removes all ContainerGrid objects from the collection.
		/// </summary>
		public override void Clear()
		{
			// Editor providers and child controls are released for each item before the inner list
			// is emptied; after base.Clear the items could no longer be reached to detach them.
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].HasEditorProviders)
					this[i].EditorProviders.Clear() ;
				Owner.OwnerControl.Controls.Remove(this[i]);
			}
			base.Clear();
		}
		
        /// <summary>
		/// Adds the specified ContainerGrid object to the collection.
		/// </summary>
		/// <param name="item">The ContainerGrid to add.</param>
		public void Add(ContainerGrid item)
		{
			this.InternalAdd(item);
			
			// Marking the collection dirty only while tracking keeps items added during
			// initialization out of the saved view state.
			if (((IStateManager)this).IsTrackingViewState)
			{
				this.SetDirty();
			}
		}

		/// <summary>
		/// Inserts the item at the given index.
		/// </summary>
		/// <param name="index">The index to insert the column at.</param>
		/// <param name="collectionObject">The column to insert.</param>
		/// <returns>Returns the index internally where the ContainerGrid was inserted.</returns>
		protected internal override int InternalInsert(int index, ICollectionObject collectionObject)
		{
			bool isEndInsert = false;
			if (collectionObject == null)
			{
				// The message text is formatted with no arguments, and the parameter name is
				// passed separately.
				throw new System.ArgumentNullException(string.Format(SR.GetString("LE_ArgumentNullException")), "collectionObject");
			}

			// An index of -1 means append; any other index is a positional insert.
			OnInsert(index, collectionObject);
			if (index == -1)
			{
				InnerList.Add(collectionObject);
				index = InnerList.Count - 1;
			}
			else
			{
				// The flag is set for a positional insert, not an append, despite its name. A
				// positional insert shifts later items, so every sibling ID must be rebuilt.
				isEndInsert = true;
				this.InnerList.Insert(index, collectionObject);
			}

			collectionObject.OnAddedToCollection(this);
			Control controlCollectionObject = collectionObject as Control;
			if (controlCollectionObject != null)
			{
				// ensure rows are added in the position of collection not appended.
				if (isEndInsert)
				{
					// recreate IDs
					ReCreateIds();
				}
				else
				{
				
					((ContainerGrid)collectionObject).SetID(CleanupKeyString(Owner.IDPair.KeyString.Trim()) + "_" + index.ToString());
				}
				// Adding the control at the same index keeps the control tree in the same order as
				// the collection.
				Owner.OwnerControl.Controls.AddAt(index, controlCollectionObject);
			}

			// The new item starts tracking and is marked dirty so that its full state goes into
			// view state.
			if (((IStateManager)this).IsTrackingViewState)
			{
				((IStateManager)collectionObject).TrackViewState();			
				collectionObject.SetDirty();
			}
			
			OnInsertComplete(index, collectionObject);

			if (((IStateManager)this).IsTrackingViewState)
			{
				// The insertion is journaled with flag "t". The journal appends the data member
				// and key so that the grid can be recreated with its band on postback.
				this.ViewStateJournal.AddRecord(index, "t", collectionObject);
			}

			return index;
		}

		/// <summary>
		/// ':', '&amp;' and '$' are replaced with '~' so that the record key can be used inside a
		/// control ID.
		/// </summary>
		private string  CleanupKeyString(string keyString)
		{
			return keyString.Replace(":","~").Replace("&","~").Replace("$","~");
		}

		// This method redefines ids of child grids once a child grid is inserted into the at an index.
		private void ReCreateIds()
		{
			for (int i = 0; i < this.Count; i++)
			{
				ContainerGrid grid = GetItem(i) as ContainerGrid;
				if (grid != null)
				{
					// The ID comes from each grid's own parent row rather than Owner, and the
					// suffix is its current position, so IDs stay "<key>_0", "<key>_1", and so on
					// in collection order.
					grid.SetID(CleanupKeyString(grid.ParentRow.IDPair.KeyString.Trim()) + "_" + i.ToString());
				}
				else
				{
					Framework.UIObject uiObject = GetItem(i) as Framework.UIObject;
					if (uiObject != null && uiObject.HasTemplate)
					{
						// Non-grid items that have a template get their template container's ID
						// from their address.
						uiObject.TemplateContainer.ID = uiObject.FullAddress;
					}
				}
			}
		}

		/// <summary>
		/// Returns the index where the specified ContainerGrid is contained in the collection.
		/// </summary>
		/// <param name="item">The ContainerGrid object to search for.</param>
		/// <returns></returns>
		public int IndexOf(ContainerGrid item)
		{
			return InnerList.IndexOf(item);
		}

		/// <summary>
		/// Gets the ContainerGrid object with the specified key.
		/// </summary>
		public ContainerGrid this[string bandKey]
		{
			get
			{
				foreach (ContainerGrid row in InnerList)
				{
					// Grids without a band never match a key lookup. Among grids that share a band
					// key, the first one wins.
					if (row.HasBand && row.Band.Key.Equals(bandKey))
						return row;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the ContainerGrid object at the specified index.
		/// </summary>
		public ContainerGrid this[int index]
		{
			get
			{
				return ((ContainerGrid)InnerList[index]);
			}

		}

		/// <summary>
		/// Returns the ContainerGrid object having the requested DataMember.
		/// </summary>
		/// <param name="dataMember"></param>
		/// <returns></returns>
		public ContainerGrid FindByDataMember(string dataMember)
		{
			foreach (ContainerGrid row in InnerList)
			{
				// DataMember is called without a null check, so an item with a null data member
				// throws.
				if (row.DataMember.Equals(dataMember))
					return row;
			}
			return null;
		}

		/// <summary>
		/// Returns the ContainerGrid object having the requested Key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ContainerGrid FindByKey(string key)
		{
			foreach (ContainerGrid row in InnerList)
			{
				if (row.Key.Equals(key))
					return row;
			}
			return null;
		}

		#region IXPathDataNavigable

		IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
		{
			if (this.Count > 0)
				return this[0];
			return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
		{
			// If the item is not in the list, IndexOf gives -1 and the result is the first child.
			int nextIndex = this.IndexOf(item as ContainerGrid) + 1;
			if ( nextIndex <  this.Count)
				return this[nextIndex];
			return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
		{
			int nextIndex = this.IndexOf(item as ContainerGrid) - 1;
			if (nextIndex >= 0 )
				return this[nextIndex];
			return null;
		}

		/// <summary>
		/// The navigator is built once and cached, so sibling links are captured at first access
		/// and do not follow later inserts.
		/// </summary>
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get 
			{
				if (_xml == null)
				{
					IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;
					IXPathDataNavigableObject firstChild = ((IXPathDataNavigableParent)this).GetFirstChild() as IXPathDataNavigableObject;
					IXPathDataNavigableObject firstSibling = parent.GetFirstChild() as IXPathDataNavigableObject;
					IXPathDataNavigableObject nextSibling = parent.GetNextSibling(this) as IXPathDataNavigableObject;
					IXPathDataNavigableObject prevSibling = parent.GetPrevSibling(this) as IXPathDataNavigableObject;
					_xml = new XPathDataNavigable(
						this, 
						"RowIslands",
						Owner, 
						firstChild, 
						firstSibling,
						nextSibling, 
						prevSibling);
				}
				return _xml;
			}
		}

		void IXPathDataNavigableObject.Reset()
		{
			throw new NotImplementedException();
		}

		IXPathDataNavigableParent IXPathDataNavigableChild.Parent
		{
			get
			{
				return Owner;
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		int IXPathDataNavigableChild.ChildIndex
		{
			get
			{
				// This collection is always reported as the second child of its record, after the
				// record's items, which matches the sibling order in ContainerGridRecord.
				return 1;
			}
		}

		#endregion
	}
}
