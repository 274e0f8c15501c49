/*
 * Keeps an ordered list of collection objects for a web control and mirrors each change into three
 * places: the items' position-based IDs and template container IDs, the owner control's child
 * Controls, and a lazily created ViewStateJournal. Items enter through InternalInsert, which calls
 * the CollectionBase hooks itself because it writes to InnerList, and leave through InternalRemove
 * or the clear methods. TrackViewState has to run before inserts and removals are journaled and
 * before new items start tracking. After that, SaveViewState pairs the journal's state with
 * per-item states keyed by index, and LoadViewState reads the journal back first and then applies
 * item states by position.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.Framework 
{
    /// <summary>
    /// Provides an ObjectCollection base class used by webcontrols for creating collections of objects this control is associated with.  Collection objects should be derived from <see cref="Infragistics.Web.UI.Framework.UIObject"/>.
    /// </summary>
    public abstract class ObjectCollection : CollectionBase, IStateManager
	{ 
        /// <summary>
        /// Reported by IStateManager.IsTrackingViewState; TrackViewState sets it together with
        /// _trackingJournal, and nothing here clears it.
        /// </summary>
        private bool _tracking = false;
        /// <summary>
        /// When true, inserts, removals and WriteTrackingJournal add records to the journal; the
        /// clear and move methods do not consult it.
        /// </summary>
        protected bool _trackingJournal = false;

        /// <summary>
        /// InternalInsert casts this to Control when adding control items, so a collection that
        /// holds controls needs an owner that is a Control.
        /// </summary>
        private object _owner;
        private WebControl _controlMain;
        private ViewStateJournal _viewStateJournal;

        /// <summary>
        /// Returns a new <see cref="ICollectionObject"/>
        /// </summary>
        /// <param name="objectType">Tag name of the requested object</param>
        protected internal abstract ICollectionObject CreateCollectionObject(string objectType);

        #region Constructor and related members

        protected ObjectCollection() : base()
        {
        }

       	/// <summary>
		/// Sets the <see cref="ControlMain"/> and <see cref="Owner"/> properties of the <see cref="Infragistics.Web.UI.Framework.ObjectCollection"/>.
		/// </summary>
		/// <param name="controlMain"><see cref="Infragistics.Web.UI.Framework.ObjectCollection.ControlMain"/> to set</param>
		/// <param name="owner"><see cref="Infragistics.Web.UI.Framework.ObjectCollection.Owner"/> to set</param>
        protected internal virtual void InitializeReferences(WebControl controlMain, object owner) 
        {
            _controlMain = controlMain;
            _owner = owner;
        }

        protected internal object Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }	

		/// <summary>
		/// Returns reference to the main webcontrol of this collection. 
		/// </summary>
        protected internal virtual WebControl ControlMain
        {
            get { return _controlMain; }
            set { _controlMain = value; }
        }

        protected ViewStateJournal ViewStateJournal
        {
		    get
		    {
			    // Created on first use, so any read of this property, including from InternalClear
			    // or InternalMove, brings a journal into being; HasViewStateJournal tests for one
			    // without creating it.
			    if (_viewStateJournal == null) 
			    {
				    _viewStateJournal = CreateViewStateJournal();
			    }
			    return _viewStateJournal;
		    }
        }

        protected virtual ViewStateJournal CreateViewStateJournal()
        {
            return new ViewStateJournal();
        }

        protected bool HasViewStateJournal
        {
            get { return _viewStateJournal != null; }
        }
        #endregion //Constructor and related members        

        #region View State and JS notification

        internal void WriteTrackingJournal()
        {
			if (_trackingJournal)
			{
				// Writes the same record InternalClear writes, then one record per item at its
				// current index, the same record InternalInsert writes, so the journal describes
				// the whole list rather than single changes.
				ViewStateJournal.AddRecord(-1, "c", null);

                foreach (ICollectionObject item in List)
				{
					ViewStateJournal.AddRecord(this.IndexOf(item), "t", item);
				}
			}
        }
		
		/// <summary>
		/// Marks objects in collection dirty. All objects that were journaled need to save viewstate.
		/// </summary>
		public virtual void SetDirty() 
		{
			// Every item has to implement ICollectionObject; the cast throws InvalidCastException
			// otherwise.
			foreach(object o in List) 
			{
				((ICollectionObject)o).SetDirty();
			}
		}
		#endregion //View State and JS notification

        #region Collection methods

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        protected internal virtual ICollectionObject GetItem(int index) 
        {
            return (ICollectionObject)InnerList[index];
        }

        public virtual int IndexOf(ICollectionObject webObject) 
        {
            return InnerList.IndexOf(webObject);
        }


        
        public bool Contains(ICollectionObject value) 
        {
            return InnerList.Contains(value);
        }
        
        
        
        protected int InternalAdd(ICollectionObject webObject)
        {
            return InternalInsert(-1, webObject);
        }

        /// <summary>
        /// Returns the index the item ended up at. Because the item is stored through InnerList,
        /// CollectionBase would not run OnInsert and OnInsertComplete on its own, so they are
        /// called here around the storage step.
        /// </summary>
        protected internal virtual int InternalInsert(int index, ICollectionObject collectionObject )
        {
            bool existingInsert = false;

          if ( collectionObject == null )
          {
                throw new ArgumentNullException(string.Format(SR.GetString("LE_ArgumentNullException"), "collectionObject"));
          }
          else
          {
                OnInsert(index, collectionObject);

                // An item added to a collection that already tracks view state starts tracking too
                // and is marked dirty, so its state goes into the next save.
                if ( ((IStateManager)this).IsTrackingViewState )
                {
                    ((IStateManager)collectionObject).TrackViewState();
                    collectionObject.SetDirty();
                }
                // Out-of-range indexes append: with three items, an index of -1 or 5 both add at
                // the end, and the method returns 3.
                if ( index < 0 || index >= InnerList.Count )
                {
                    InnerList.Add(collectionObject);
                    index = InnerList.Count - 1;
                }
                else
                {
                    // A middle insert shifts every later item, so all position-based IDs are
                    // renumbered below instead of setting just this one.
                    existingInsert = true;
                    InnerList.Insert(index, collectionObject);
                }

                collectionObject.OnAddedToCollection(this);

                // Control items are also placed in the owner's Controls at the same index; on the
                // append path the item is cast to CollectionControlObject and given its position
                // as ID.
                Control webControl = collectionObject as Control;

                if ( webControl != null )
                {
                    //CONTROLOBJECT
                    if ( existingInsert )
                    {
                        //Control Collection does not allow inserts (IndexOf fails) so we need to make sure
                        //that the IDs match the order in which they are added.  So we need to Re-ID all the
                        //child controls in the collection.  We could do Commit here but we need to know the pre-collection
                        //count and then we would recomit all the controls in the array.  Since we know here, we should 
                        //just do it here.  
                        ReCreateIds();
                    }
                    else
                    {
                        ((CollectionControlObject)collectionObject).SetID(index.ToString());
                    }
                    ((Control)_owner).Controls.AddAt(index, webControl);
                }
                else
                {
                    //UIOBJECT
                    UIObject uiObject = collectionObject as UIObject;
                    if (uiObject != null)
                    {
                        if (existingInsert)
                        {
                            ReCreateIds();
                        }
                        else if (uiObject.HasTemplate)
                        {
                            uiObject.TemplateContainer.ID = uiObject.FullAddress;
                        }
                    }
                }                

                OnInsertComplete(index, collectionObject);
                // The record uses the final index, so an append is journaled at Count - 1, not at
                // the index passed in.
                if (_trackingJournal)
                {
                    ViewStateJournal.AddRecord(index, "t", collectionObject);
                }
            }
            return index;
        }

        /// <summary>
        /// Each ID is the item's position as a string, so they have to be recomputed after any
        /// insert, removal or move that shifts positions. Template container IDs are reset too:
        /// tmpl plus FullAddress for CollectionControlObject items, and the bare FullAddress for
        /// other UIObject items.
        /// </summary>
        private void ReCreateIds() 
        {
            for ( int i = 0; i < this.Count; i++)
            {
                CollectionControlObject cco = this.GetItem(i) as CollectionControlObject;
                if (cco != null)
                {
                    if (cco.HasTemplate)
                    {
                        cco.TemplateContainer.ID = "tmpl" + cco.FullAddress;
                    }
                    cco.SetID(i.ToString());
                }
                else
                {
                    UIObject o = this.GetItem(i) as UIObject;
                    if (o != null)
                    {
                        if (o.HasTemplate)
                        {
                            o.TemplateContainer.ID = o.FullAddress;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public virtual void Clear() 
        {
            // Journals the clear whatever _trackingJournal holds, then empties every child control
            // of the owner, not only those this collection added.
            InternalClear();

            //Clear child controls
            Control owner = Owner as Control;
            if (owner != null)
            {
                owner.Controls.Clear();
            }
        }

        /// <summary>
        /// Same as Clear, except that the journal record is written only when track is true.
        /// </summary>
        public virtual void Clear(bool track) 
        {
            InternalClear(track);

            //Clear child controls
            Control owner = Owner as Control;
            if (owner != null)
            {
                owner.Controls.Clear();
            }
        }

        internal void ClearViewStateJournal()
        {
            ViewStateJournal.Reset();
        }

        internal void ClearList() 
        {
            this.List.Clear();
            // Writes a different record than InternalClear and leaves the owner's child controls
            // in place.
            ViewStateJournal.AddRecord(-1, "pc", null);
        }

        protected void InternalClear() 
        {
            // List.Clear goes through CollectionBase, so OnClear below runs first and clears each
            // item's template.
            this.List.Clear();
            ViewStateJournal.AddRecord(-1, "c", null);
        }

        protected void InternalClear(bool track) 
        {
            this.List.Clear();
            if (track)
                ViewStateJournal.AddRecord(-1, "c", null);
        }

        protected override void OnClear()
        {
            // Runs before base.OnClear, while the items are still in the list.
            foreach (object obj in this)
            {
                if (obj is UIObject)
                    ((UIObject)obj).ClearTemplate();
                else if (obj is ControlObject)
                    ((ControlObject)obj).ClearTemplate();
            }
            base.OnClear();
        }

        protected override void OnRemove(int index, object value)
        {
         base.OnRemove (index, value);
        }


        /// <summary>
        /// Removes the specified <see cref="Infragistics.Web.UI.Framework.UIObject"/> from the collection.
        /// </summary>
		/// <param name="collectionObject">An <see cref="Infragistics.Web.UI.Framework.UIObject"/> to remove from this collection.</param>
        protected virtual void InternalRemove(ICollectionObject collectionObject)
        {
            // The item is notified before it leaves the list. The index is read before removal so
            // the journal records where the item was; for an item not in the list it is -1 and the
            // removal is skipped, but the callbacks, the record and the renumbering still run.
            collectionObject.OnRemovedFromCollection(this);

            int currentIndex = this.List.IndexOf(collectionObject);

            if ( List.Contains(collectionObject))
            {
                // List.Remove runs CollectionBase's OnValidate and OnRemove hooks.
                List.Remove(collectionObject);
            }

            if ( _trackingJournal )
            {
                ViewStateJournal.AddRecord(currentIndex, "r", null);
            }

            ControlObject controlObj = collectionObject as ControlObject;
            if (controlObj != null)
            {
                //CONTROLOBJECT
                if(controlObj.HasTemplate)
                    controlObj.ClearTemplate();
                // The control is removed from its own Parent's Controls, not through Owner.
                controlObj.Parent.Controls.Remove(controlObj);
            }
            else if (collectionObject is UIObject)
            {
                //UIOBJECT
                UIObject uiObject = (UIObject)collectionObject;
                if (uiObject != null)
                {
                    if (uiObject.HasTemplate)
                        uiObject.ClearTemplate();
                }
            }
            else if (collectionObject is Control && ((Control)collectionObject).Parent != null)
            {
                ((Control)collectionObject).Parent.Controls.Remove((Control)collectionObject);
            }

            // Renumbers the remaining items so each ID again equals its position.
            ReCreateIds();
        }

        /// <summary>
        /// newIndex applies after the item is taken out: moving A in [A, B, C] to 2 gives [B, C]
        /// and then [B, C, A]. The move record is written whether or not the journal is tracking.
        /// </summary>
        protected void InternalMove(ICollectionObject collectionObject, int newIndex)
        {
            int index = List.IndexOf(collectionObject);
            this.List.Remove(collectionObject);
            this.List.Insert(newIndex, collectionObject);

            ViewStateJournal.AddMoveRecord(index, newIndex);
            
            ReCreateIds();
        }

        protected void InternalRemove(int index)
        {
            ICollectionObject collectionObject = (ICollectionObject)List[index];
            InternalRemove(collectionObject);
        }



        public virtual void RemoveAt( int index)
        {                
            InternalRemove(index);
        }


        /// <summary>
        /// Removes the specified object from the collection.
        /// </summary>
        /// <param name="collectionObject">An object derived from ICollectionObject (usually <see cref="Infragistics.Web.UI.Framework.UIObject"/>) to remove from this collection. Since ICollectionObject is an interface, only derived objects could be used here.</param>
        public virtual void Remove(ICollectionObject collectionObject)
        {
            // Does nothing when the item is not in the collection.
            int index = IndexOf(collectionObject);
            if (index >= 0)
                RemoveAt(index);
        }

        
		protected override void OnValidate(object value)
		{
            // Runs for every change made through List, so List.Add, List.Insert and List.Remove
            // reject null with ArgumentNullException.
            if (value == null)
            {
                throw new ArgumentNullException(string.Format(SR.GetString("LE_ArgumentNullException"), "value"));
            }
        }	

		#endregion //Collection methods

		#region View State

        /// <summary>
        /// Expects the Pair that SaveViewState produces: First is the journal state as a string and
        /// Second is an ArrayList of Pair(index, item state); any other object is ignored. The
        /// journal is loaded first, so item states are then matched against the collection as it
        /// stands after LoadJournalState.
        /// </summary>
        protected virtual void LoadViewState(Object savedState)
        {
            Pair state = savedState as Pair;
            if (state == null)
                return;

            object journalObject = state.First;
            ArrayList itemList = (ArrayList)state.Second;
            
            if (journalObject != null)
            {
                ViewStateJournal.LoadJournalState(this, journalObject as string);
            }

            LoadViewStateItems(itemList);
        }

        protected virtual void LoadViewStateItems(ArrayList itemList)
        {
            int itemListSize = itemList.Count;

            // Nothing is applied when there is no saved item state or no item to receive it.
            if (itemListSize == 0)
                return;

            if (Count == 0)
                return;

            for (int i = 0; i < itemListSize; i++)
            {
                Pair statePair = itemList[i] as Pair;
                
                // Entries without an int index or without state are skipped; an index outside the
                // current item range throws InvalidOperationException.
                if (statePair != null && statePair.Second != null && (statePair.First is int))
                {
                    int arrayIndex = (int)statePair.First;
                    if ( arrayIndex > -1 && arrayIndex < this.Count )
                    {
                        ((IStateManager)List[arrayIndex]).LoadViewState(statePair.Second);
                    }
                    else
                    {
                        throw new InvalidOperationException(string.Format(SR.GetString("LoadViewState_Exception"), this.GetType().FullName));
                    }
                }
            }
        }

        void IStateManager.LoadViewState(object savedState)
        {
            LoadViewState(savedState);
        }

        protected virtual object SaveViewState()
        {
            object journalState = ViewStateJournal.SaveJournalState();
            ArrayList changedItems = SaveViewStateItems();

            // Returns null when there is neither journal state nor item state, so an unchanged
            // collection stores nothing.
            if ((journalState != null) || (changedItems != null && changedItems.Count > 0) )
            {
                return new Pair(journalState, changedItems );
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Each item is marked dirty before it saves. Only items whose save returns non-null get an
        /// entry, keyed by position, and the list is returned even when it is empty.
        /// </summary>
        protected virtual ArrayList SaveViewStateItems()
        {
            // get the item count
            int itemCount = List.Count;

            // create an array list to hold the child states
            ArrayList changedItems = new ArrayList(itemCount);

            for (int i = 0; i < itemCount; i++)
            {
                ICollectionObject item = InnerList[i] as ICollectionObject;
                item.SetDirty();
                object itemState = ((IStateManager)item).SaveViewState();
                if ( itemState != null ) 
                    changedItems.Add(new Pair(i, itemState ));
            }
            
            return changedItems;
        }

        object IStateManager.SaveViewState()
        {
            return SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            // Sets both flags and then starts tracking on every current item; items inserted later
            // start tracking inside InternalInsert.
            _tracking = true;
            _trackingJournal = true;
            foreach (Object o in this.List)
            {
                ((IStateManager)o).TrackViewState();
            }
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return _tracking; }
        }
		#endregion //ViewState
    }//end ObjectCollection
    
    
    
    
    /// <summary>
    /// Walks the collection by position through GetItem and reads Count on every MoveNext, so it
    /// sees items added or removed during enumeration.
    /// </summary>
    public class ObjectEnumeratorBase : IEnumerator
    {
        private ObjectCollection objects;
        int position = -1;

        public ObjectEnumeratorBase(ObjectCollection objects)
        {
            this.objects = objects;
        }

        // Declare the MoveNext method required by IEnumerator:
        public bool MoveNext()
        {
            if (position < objects.Count - 1)
            {
                position++;
                return true;
            }
            else
            {
                return false;
            }
        }

        // Declare the Reset method required by IEnumerator:
        public void Reset()
        {
            position = -1;
        }

        // Declare the Current property required by IEnumerator:
        object IEnumerator.Current
        {
            get
            {
                // Reading Current before the first MoveNext or after Reset indexes -1, which
                // InnerList rejects with ArgumentOutOfRangeException.
                return objects.GetItem(position);
            }
        }
    }
}//end namespace
