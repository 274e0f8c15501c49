using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Wraps IEnumerable to allow visibly mapping
    /// </summary>
    public class VisibleItemsEnumerator : IEnumerator
	{
        /// <summary>
        /// Snapshot of the items taken at construction and after each reordering; CurrentObject
        /// reads through this list by mapped position.
        /// </summary>
        private ArrayList _itemsArrayList = null;
        private IEnumerable _items;
        /// <summary>
        /// Slot i holds the position in the item sequence of the item shown at visible index i, or
        /// -1 where no item claims that visible index.
        /// </summary>
        private List<int> _mappedIndices; 
        private bool _showHidden = true;

        private int _currentIndex = -1;
        private object _currentObject;
	
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="items"></param>
        /// <param name="showHidden">
        /// If true, the enumerator will return the hidden items.
        /// </param>
        public VisibleItemsEnumerator( IEnumerable items, bool showHidden )
		{
			this._items = items ;

            createItemArray();
			this._showHidden = showHidden ;
		}

        private void createItemArray()
        {
            _itemsArrayList = new ArrayList();

            foreach( object o in _items )
            {
                _itemsArrayList.Add( o );
            }
        }

        /// <summary>
        /// Determine whether the enumerator should return hidden items.
        /// If true, the enumerator will return the hidden items.
        /// </summary>
        public bool ShowHidden
        {
            get { return this._showHidden; }
        }

        /// <summary>
        /// Returns the result set.
        /// </summary>
        public IEnumerable Items
        {
            get { return this._items ; }
        }
        
        /// <summary>
        /// Built lazily and rebuilt whenever the list is empty, so clearing it in Invalidate forces
        /// a fresh mapping on next access.
        /// </summary>
        private List<int> MappedIndices
        {
            get
            {
                if ( _mappedIndices == null )
                {
                    _mappedIndices = new List<int>() ;
                }

                if (_mappedIndices.Count == 0)
                {
                    MapIndices();
                }

                return this._mappedIndices ;
            }
        }

        /// <summary>
        /// Every item must implement IVisibleItem or the cast in the loop throws. A negative
        /// VisibleIndex falls back to the item's own position; gaps are padded with -1, so items
        /// with visible indices 0 and 3 give four slots.
        /// </summary>
        private void MapIndices()
        {
            int i = 0;
            foreach ( IVisibleItem vi in _items )
            {
                int viVisibleIndex = vi.VisibleIndex;

                // if the visible index is negative, use the default index
                if (viVisibleIndex < 0)
                {
                    viVisibleIndex = i;
                }

                while (viVisibleIndex >= _mappedIndices.Count)
                {
                    _mappedIndices.Add(-1);
                }

                // When two items claim the same visible index, the later item in the sequence wins
                // the slot.
                _mappedIndices[viVisibleIndex] = i;
            
                i++ ;
            }
        }

        /// <summary>
        /// Resets the mapping of visible indices. Invoke this method if the visible indices have changed since the 
        /// mapping have been cached.
        /// </summary>
        public void Invalidate()
        {
            Reset();

            if (_mappedIndices != null)
            {
                _mappedIndices.Clear();
            }
            
        }

        /// <summary>
        /// Changes the visible index for the particular item, and then internally
        /// adjusts the mapping so that the other visible items react accordingly.
        /// If the new index is -1, we can only align the mapped indices to the
        /// new visible indices. 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="newIndex"></param>
        public void AdjustVisibleIndices(IVisibleItem item, int newIndex)
        {

            int oldVisibleIndex = item.VisibleIndex;

            // A new index of -1 leaves the mapping and all visible indices untouched.
            if ( oldVisibleIndex != newIndex && newIndex != -1 )
            {
                // if the old visible index of the item is -1, then
                // we don't know which item it maps to, so look this
                // up by comparing all the items in the list
                if ( oldVisibleIndex == -1 )
                {

                    int count = 0;

                    foreach ( IVisibleItem vi in this._items )
                    {
                        if ( vi == item )
                        {
                            oldVisibleIndex = count ;
                            break ;
                        }

                        count ++ ;
                    }
                }


                // Relies on oldVisibleIndex being inside the mapping; an item not found in the
                // search above keeps -1 and this lookup throws.
                int oldMappedIndex = this.MappedIndices[ oldVisibleIndex ] ;

                this.MappedIndices.RemoveAt( oldVisibleIndex ) ;

                // Removing the only slot empties the list, and the MappedIndices getter would then
                // rebuild it from the items; this adds the entry directly so the move to index 0
                // does not trigger that rebuild.
                if (_mappedIndices != null && _mappedIndices.Count == 0 && newIndex == 0)
                {
                    _mappedIndices.Add(oldVisibleIndex);
                }
                else
                {
                    this.MappedIndices.Insert(newIndex, oldMappedIndex);
                }

                int cnt = 0 ;

                // Writes every item's VisibleIndex back from its new slot, e.g. moving the item at
                // slot 2 to slot 0 turns mapping [0,1,2] into [2,0,1], giving the items visible
                // indices 1, 2 and 0.
                foreach ( IVisibleItem vi in this._items )
                {
                    for ( int i = 0 ; i < this.MappedIndices.Count; i++ )
                    {
                        if ( this.MappedIndices[i] == cnt )
                        {
                            vi.VisibleIndex = i;
                            break;
                        }
                    } 
         
                    cnt++;
                }

                // Refreshes the snapshot so CurrentObject resolves mapped positions against the
                // current item sequence.
                createItemArray();

            }
        }

        #region IEnumerator Members
        
        /// <summary>
        /// Gets the current set element in the enumeration.
        /// </summary>
        public object Current
        {
            get { return CurrentObject ; }
        }

        private object CurrentObject
        {
            get
            {
                // check to see if the index is initialized.
                if ( _currentIndex == -1 )
                {
                    return null ;
                }

                // see if we haven't loaded the object for the current index,
                // and load  it up
                if ( _currentObject == null )
                {
                    // see if we exceeded the boundaries of the set, so return null
                    if ( _currentIndex >= this.MappedIndices.Count )
                    {
                        return null;
                    }

                    // A -1 slot marks a gap with no item and returns null below.
                    int test = (int)this.MappedIndices[_currentIndex];
                    // see if the mapped value points to an existing index.
                    // if not, it means that the item has been hidden and should not be displayed
                    if (test < 0 || test >= _itemsArrayList.Count)
                    {
                        return null;
                    }
                    _currentObject = _itemsArrayList[test];
                }

                return _currentObject ;
            }
        }

        /// <summary>
        /// Advances the enumerator to the next element in the collection, taking into
        /// consideration hidden columns if ShowHidden is false.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            bool checkItemHidden = true ;
            
            // keep looping while hidden items are being skipped
            while ( checkItemHidden )
            {
                checkItemHidden = false ;
                // Clearing the cached object forces CurrentObject to resolve the new index.
                _currentIndex++ ;
                _currentObject = null ;
                
                // if the object is an IVisibleItem and is marked as hidden, and we're not showing
                // hidden items, then run the loop as there's another item left to get
                IVisibleItem vi = this.CurrentObject as IVisibleItem ;
                // Only items marked Hidden are skipped; past the end CurrentObject returns null,
                // which ends the loop.
                if ( vi != null && this.ShowHidden == false && vi.Hidden == true )
                {
                    checkItemHidden = true ;
                    continue ;
                }
            }

            // look for the upper bound of the result set
            if (_currentIndex >= this.MappedIndices.Count)
            {
                _currentIndex = -1;
            }
            return ( _currentIndex != -1 );

        }
        
        /// <summary>
        /// Resets the enumerator to its initial position, before the first element.
        /// </summary>
        public void Reset()
        {
            // reset the status to start enumeration
            _currentIndex = -1 ;
            _currentObject = null ;
        }

        #endregion
    }

}
