using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Web.UI;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Base class for ExplorerBarItemCollection and ExplorerBarGroupCollection.
	/// </summary>
	public abstract class ExplorerBarItemBaseCollection : ICollection<ExplorerBarItemBase>, ICollection, IStateManager
	{
		#region Member Variables

        /// <summary>
        /// A <see cref="WebExplorerBar"/> control.
        /// </summary>
		protected object _owner;

        /// <summary>
        /// List of <see cref="ExplorerBarItemBase"/> objects.
        /// </summary>
		protected List<ExplorerBarItemBase> _list;

		private WebExplorerBar _control;
	
		private bool _isTrackingViewState;
        private bool _saveAll;

		#endregion //Member Variables	
	
		#region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="ExplorerBarItemBaseCollection"/> class.
        /// </summary>
		public ExplorerBarItemBaseCollection()
		{
			_list = new List<ExplorerBarItemBase>( 10 );
		}

        /// <summary>
        /// Initializes a new instance of <see cref="ExplorerBarItemBaseCollection"/> class.
        /// </summary>
        /// <param name="capacity">Initial capacity of the collection.</param>
        public ExplorerBarItemBaseCollection( int capacity )
		{
			_list = new List<ExplorerBarItemBase>( capacity );
		}

		#endregion //Constructor
	
		#region Base Class Overrides	
	
		#region Add
        /// <summary>
        /// Adds new <see cref="ExplorerBarItemBase"/> object.
        /// </summary>
        /// <param name="item"><see cref="ExplorerBarItemBase"/> object to add.</param>
		public virtual void Add( ExplorerBarItemBase item )
		{			
			// Owner and Control are assigned before the item is stored, so the item is attached as
			// soon as it is in the list.
			item.Owner = this;
			item.Control = this.Control;

            _list.Add( item );

			// An item added after tracking has started starts tracking at once and is marked
			// dirty. This way its full state reaches the next save.
			if ( _isTrackingViewState )
			{
				((IStateManager)item).TrackViewState();
				item.SetDirty();
			}
		}	
		#endregion //Add

		#region Clear
        /// <summary>
        /// Clears the contents of the collection.
        /// </summary>
		public virtual void Clear()
		{
			_list.Clear();

			// Clear all the child nodes when the items are cleared
			if ( this.Owner != null )
			{
				this.Owner.TreeNode.Nodes.Clear();
				this.Owner.Expanded = false;
			}

			// mark the collection to have the entire state saved
			if ( _isTrackingViewState )
				_saveAll = true;
		}	
		#endregion //Clear

		#region Contains
        /// <summary>
        /// Determines whether the collection contains specific <see cref="ExplorerBarItemBase"/> object.
        /// </summary>
        /// <param name="item"><see cref="ExplorerBarItemBase"/> object to check.</param>
        /// <returns>Returns true if the object was found in the collection, otherwise returns false.</returns>
		public bool Contains( ExplorerBarItemBase item )
		{
			return _list.Contains( item );
		}
		#endregion //Contains

		#region CopyTo
        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo( ExplorerBarItemBase[] array, int arrayIndex )
		{
			_list.CopyTo( array, arrayIndex );
		}
   		#endregion //CopyTo

		#region Count

        /// <summary>
        /// Gets a value indicating the number of <see cref="ExplorerBarItemBase"/> objects in the collection.
        /// </summary>
        /// <value>The count.</value>
        [Browsable( false )]
		public int Count
		{ 
			get
			{				
				return _list.Count;
			}
		}
		#endregion //Count

		#region IsEmpty

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        /// <value><c>true</c> if this instance is empty; otherwise, <c>false</c>.</value>
        [Browsable( false )]
		public bool IsEmpty
		{ get
		{
				return Count == 0;
		}
		}

		#endregion //IsEmpty

		#region IsReadOnly

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        [Browsable( false )]
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion //IsReadOnly

		#region Remove
        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
		public virtual bool Remove( ExplorerBarItemBase item )
		{
			item.Owner = null;
			item.Control = null;

			// mark the collection to have the entire state saved
			if ( _isTrackingViewState )
				_saveAll = true;

			return _list.Remove( item );
		}
		#endregion//Remove
	
        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The owner.</value>
		public ExplorerBarItemBase Owner	{					
			get
			{
				// This is null when _owner is not an ExplorerBarItemBase.
				return _owner as ExplorerBarItemBase;
			}
		}
	
		#endregion //Base Class Overrides	
	
		#region IEnumerable<ExplorerBarItemBase> Members

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
		public IEnumerator<ExplorerBarItemBase> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion
	
        #region ICollection Members

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        public void CopyTo( Array array, int index )
		{
			// Copying stops when the array runs out instead of throwing. For example, with an
			// array of length 5 and index 3, at most 2 items are copied.
			for ( int i = 0; i < _list.Count && array.Length - index - i > 0; i++ )
			{
				array.SetValue( _list[i], index + i );
			}
		}

        /// <summary>
        /// Gets a value indicating whether this instance is synchronized.
        /// </summary>
        /// <value><c>true</c> if this instance is synchronized; otherwise, <c>false</c>.</value>
        [Browsable( false )]
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

        /// <summary>
        /// Gets the SyncRoot.
        /// </summary>
        [Browsable( false )]
		public object SyncRoot
		{
			get
			{
				return null;
			}
		}		

		#endregion		
	
		#region Indexer

        /// <summary>
        /// Gets or sets an item in the collection.
        /// </summary>
		public ExplorerBarItemBase this[ int index ] 
		{ 
			get { return _list[ index ]; }
			set { _list[ index ] = value; }         
		}

        /// <summary>
        /// Gets the item with the specified value search.
        /// </summary>
        /// <param name="value">The value to search for.</param>
        public ExplorerBarItemBase FromValue(string value)
        {
            return FromValue(value, true);
        }

        /// <summary>
        /// Gets the item with the specified value.
        /// </summary>
        /// <param name="value">The value to search for.</param>
        /// <param name="searchChildren"><tt>true</tt> to search children.</param>
        public ExplorerBarItemBase FromValue( string value, bool searchChildren )
		{
			// A null or empty value matches nothing. The search is depth first, so an item is
			// checked before its children and the first match wins.
			if ( !string.IsNullOrEmpty(value) )
			{
				foreach( ExplorerBarItemBase item in _list )
				{
					if ( item.Value.Equals( value ) )
						return item;
					else if ( item.HasChildren && searchChildren )
					{
						// The one-argument overload always searches children, so each nested level
						// keeps recursing.
						ExplorerBarItemBase searchedItem = item.Items.FromValue( value );
						if ( searchedItem != null )
							return searchedItem;
					}
				}
			}
			
			return null;
		}

		#endregion //Indexer	
	
		#region Control
		internal WebExplorerBar Control
		{
			get
			{
				return _control;
			}
			// The new Control is pushed to every item already in the list. Items added later
			// receive it through Add.
			set
			{
				_control = value;
				
				// apply the change to the items in the collection
				foreach( ExplorerBarItemBase item in _list )
				{
					item.Control = value;
				}
			}
		}
		#endregion //Control

		#region FindItemByAddress
		internal ExplorerBarItemBase FindItemByAddress( string address )
		{
			if ( string.IsNullOrEmpty( address) )
				return null;

			// The search is depth first and stops at the first item whose FullAddress equals the
			// address.
			foreach ( ExplorerBarItemBase item in _list )
			{
				// Check if the item is the right one. If so, return it.
				//
				if ( item.FullAddress.Equals( address ) )
					return item;

				// Search the child items if any. If the item is found in its child collections, 
				// return it.
				//
				if ( item.HasChildren )
				{
					ExplorerBarItemBase ret = item.Items.FindItemByAddress( address );
					if ( null != ret )
						return ret;
				}
			}

			return null;
		}
		#endregion // FindItemByAddress

		#region CollapseAll

		internal void CollapseAll( )
		{
			// Only the items at this level are collapsed, and their children keep their state.
			this.CollapseAll( false );
		}

		internal virtual void CollapseAll( bool collapseChildren )
		{
			foreach ( ExplorerBarItemBase item in _list )
			{
				item.Expanded = false;

				if ( collapseChildren )
				{
					if ( item.HasChildren )
						item.Items.CollapseAll( collapseChildren );
				}
			}
		}

		#endregion

		#region ExpandAll

		internal void ExpandAll( )
		{
			// Only the items at this level are expanded.
			this.ExpandAll( false );
		}

		internal virtual void ExpandAll( bool expandChildren )
		{
			foreach ( ExplorerBarItemBase item in _list )
			{
				item.Expanded = true;

				if ( expandChildren )
				{
					if ( item.HasChildren )
						item.Items.ExpandAll( expandChildren );
				}
			}
		}

		#endregion

		#region IStateManager Members	
	
		bool IStateManager.IsTrackingViewState
		{		
			get
			{
				return _isTrackingViewState;
			}
		}	
	
		/// <summary>
		/// A Pair holds the whole list, so the existing items are thrown away and rebuilt from the
		/// saved type codes. A Triplet holds only the items that had state, keyed by their
		/// position.
		/// </summary>
		void IStateManager.LoadViewState(object state)
		{
			if ( state == null )
				return;

            if ( state is Pair )
			{
				// if we get a Pair, the entire list needs to be reconstructed. 
				// All the items in the list are saved to be safe.
                _saveAll = true;
                Pair statePair= (Pair)state;				
								
				ArrayList types = (ArrayList)statePair.First;				
				ArrayList itemValues = (ArrayList)statePair.Second;

				// reconstruct the whole list
				int count = types.Count;
				// types and itemValues are parallel lists. 'i' rebuilds an ExplorerBarItem and 'g'
				// rebuilds an ExplorerBarGroup.
				_list = new List<ExplorerBarItemBase>( count );

				for ( int i = 0; i < count; i++ )
				{
					ExplorerBarItemBase item = null;
					
					if ( ((char)types[i]).Equals('i'))
					{
						item = new ExplorerBarItem( null );
					}
					else if ( ((char)types[i]).Equals('g') )			
					{
						item = new ExplorerBarGroup( null );
					}

					// Add sets Owner and Control before the item loads its state. When tracking is
					// on, Add also marks the item dirty.
					this.Add( item );					
					((IStateManager)item).LoadViewState( itemValues[i] );
				}
			}
            else if ( state is Triplet )
            {
                // a triplet means that some additional items may have been added to the control and that we need to
                // reconstruct those items based on the view state saved in Triplet.Third
                Triplet stateTriplet = (Triplet)state;

                ArrayList denotedItemIndices = (ArrayList)stateTriplet.First;
                ArrayList itemTypes          = (ArrayList)stateTriplet.Second;
                ArrayList itemValues         = (ArrayList)stateTriplet.Third;

                for ( int i = 0; i < denotedItemIndices.Count; i++ )
                {
                    // Positions are indices into the current list. For example, state ([0, 3],
                    // ['i', 'g'], [s0, s3]) loads s0 into item 0 and s3 into item 3.
                    int index = (int)denotedItemIndices[i];

                    if ( index < this.Count )
                        // the item may have been already created; recreating it would lead to a different instance.
                        ((IStateManager)_list[index]).LoadViewState( itemValues[i] );
                    else
                    {
                        // New items are appended at the end. Such an item lands at the saved index
                        // only when the indices past Count arrive in ascending order without gaps.
                        ExplorerBarItemBase item = null;

                        if ( ((char)itemTypes[i]).Equals('i') )
                        {
                            item = new ExplorerBarItem( null );
                        }
                        else if ( ((char)itemTypes[i]).Equals('g') )
                        {
                            item = new ExplorerBarGroup( null );
                        }

                        this.Add( item );
                        ((IStateManager)item).LoadViewState( itemValues[i] );
                    }
                }
            }
        }

		/// <summary>
		/// The Pair format is written after a Clear, Remove or full load, because removals shift
		/// positions and the Triplet format cannot express them. Otherwise only the items that
		/// return non-null state are written, as a Triplet.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			if ( _saveAll )
			{
				
				ArrayList types = new ArrayList( this.Count );
				ArrayList values = new ArrayList( this.Count );

				for( int i = 0; i < Count; i++ )
				{
					ExplorerBarItemBase item = _list[i];
					// SetDirty makes each item save its complete state, so that the Pair alone is
					// enough to rebuild the item.
					item.SetDirty();

                    if (item is ExplorerBarItem)
                        types.Add('i');
					else if (item is ExplorerBarGroup)
						types.Add('g');

					values.Add( ((IStateManager)item).SaveViewState() );
				}

				// An empty list still produces a Pair, so that a load empties the list as well.
				return new Pair( types, values );	
			}
			else // more complex format where child items were removed or added, not all items may implement view state
			{
				ArrayList denotedIndex = new ArrayList( this.Count );
				ArrayList types		   = new ArrayList( this.Count );
				ArrayList values	   = new ArrayList( this.Count );

				for( int i = 0; i < Count; i++ )
				{
					ExplorerBarItemBase item = _list[i];
					object itemViewState = ((IStateManager)item).SaveViewState();

					// check to see if there is anything worth saving
					if ( itemViewState != null )
					{
						values.Add( itemViewState );					
						// denotedIndex, types and values grow together and stay the same length.
						// LoadViewState depends on this when it reads them by the same i.
						denotedIndex.Add( i );

                        if (item is ExplorerBarItem)
                            types.Add('i');
						else if (item is ExplorerBarGroup)
							types.Add('g');
					}
				}

				if ( denotedIndex.Count > 0 )
					return new Triplet( denotedIndex, types, values );
			}

			return null;
		}
	
		void IStateManager.TrackViewState()
		{
            // The flag is set before the existing items begin tracking. Items added later start
            // tracking through Add.
            _isTrackingViewState = true;

            foreach (ExplorerBarItemBase item in _list)
                ((IStateManager)item).TrackViewState();
        }

        #endregion IStateManager Members

    }
}
