using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Web.UI.Framework
{
	/// <summary>
	/// Serves as a collection to house the Framework controls general object type.
	/// </summary>
	public abstract class ClientObjectCollection : ICollection<ClientObjectBase>, ICollection, IStateManager, IJQueryOption
	{

		#region Properties

		#region Private Properties

		#region _owner

		/// <summary>
		/// Typed as object; Owner returns null unless it holds a ClientObjectBase.
		/// </summary>
		private object _owner;
		
		#endregion _viewState

		#region _start

		private List<Infragistics.Web.UI.Framework.ClientObjectBase> _list;

		private ClientControlMain _control;

		private bool _isTrackingViewState;

		/// <summary>
		/// When set, the next save writes every item with its type instead of only changed items by
		/// index.
		/// </summary>
		private bool _saveAll;

		#endregion _start

		#endregion Private Properties

		#region Public Properties

		#region Owner

		/// <summary>
		/// The Owner Framework object in a hierarchy.
		/// </summary>
		public ClientObjectBase Owner
		{
			get
			{
				return this._owner as ClientObjectBase;
			}
			internal set
			{
				this._owner = value;
			}
		}

		#endregion Owner
		
		#region Data

		/// <summary>
		/// Retrieves the underlying list of the collection.
		/// </summary>
		protected List<ClientObjectBase> List
		{
			get
			{
				return this._list;
			}
		}

		#endregion Data

		#endregion Public Properties

		#endregion Properties

		#region Constructor

		/// <summary>
		/// Base ClientObjectCollection class constructor.
		/// </summary>
		public ClientObjectCollection()
		{
			this._list = new List<ClientObjectBase>( 10 );
		}
		/// <summary>
		/// Onverloaded ClientObjectCollection class constructor.
		/// </summary>
		public ClientObjectCollection( int capacity)
		{
			this._list = new List<ClientObjectBase>( capacity );
		}

		/// <summary>
		/// Base Framework Collection with control.
		/// </summary>
		public ClientObjectCollection(ClientControlMain control)
		{
			this._list = new List<ClientObjectBase>( 10 );
			this._control = control;
		}
		#endregion Constructor

		#region Collection Interface methods implementation

		public virtual void Add( ClientObjectBase item )
		{
			// Ownership and control are attached before insertion so the item is complete when it
			// joins the list.
			item.OwnerCollection = this;
			item.Control = this.Control;
			this._list.Add( item );

			// An item added after tracking began must track and be fully dirty, or its existing
			// values would be missing from the next save.
			if ( this._isTrackingViewState )
			{
			    //make sure the item track viewstate for save/
			    ((IStateManager)item).TrackViewState();
			    item.SetDirty();
			}
		}

		public virtual void Insert( int index, ClientObjectBase item )
		{
			item.OwnerCollection = this;
			item.Control = this.Control; 
			this._list.Insert( index, item );

			if ( this._isTrackingViewState )
			{
			    //make sure the item track viewstate for save/
			    ((IStateManager)item).TrackViewState();
			    item.SetDirty();
			    this._saveAll = true;
			}
		}

        public virtual void Clear()
		{
			this._list.Clear();
			// In web, we need to track views when the control is rendered. 
			// The base class implementation does't, so we are going to do it here.
			if ( this._isTrackingViewState )
			{		
					// Index-based partial state cannot express removals, so any removal forces a
					// full save.
					this._saveAll = true;
			}
		}

        public bool Contains( ClientObjectBase item )
		{
			return this._list.Contains( item );
		}

		public virtual int IndexOf( ClientObjectBase item )
		{
			return this._list.IndexOf( item );
		}

        public void CopyTo( ClientObjectBase[] array, int arrayIndex )
		{
			this._list.CopyTo( array, arrayIndex );
		}

		/// <summary>
		/// Retrieves the count of elements in the Collection.
		/// </summary>
		[Browsable(false)]
        public int Count
		{
			get
			{
				return this._list.Count;
			}
		}

        /// <summary>
        /// Indicates if the collection is empty.
        /// </summary>
        [Browsable( false )]
        public bool IsEmpty { get { return Count == 0; } }
        
        /// <summary>
		/// Retrieves a value indicating whether the ClientObjectCollection is read-only.
		/// </summary>
		[Browsable(false)]
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		


		public virtual bool Remove(ClientObjectBase item)
		{
			// The item is detached even if it is not in the list.
			item.OwnerCollection = null;
			item.Control = null;
			// In web, we need to track views when the control is rendered. 
			// The base class implementation does't, so we are going to do it here.
			if ( this._isTrackingViewState )
			{		
				_saveAll = true;
			}
			return this._list.Remove( item );
		}

		public virtual void RemoveAt( int index )
		{
			// In web, we need to track views when the control is rendered. 
			// The base class implementation does't, so we are going to do it here.
			if ( this._isTrackingViewState )
			{
					this._saveAll = true;
			}
			this._list.RemoveAt( index );
		}
		#endregion

		#region Enumerator

		public IEnumerator<ClientObjectBase> GetEnumerator()
		{
			return this._list.GetEnumerator();
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return this._list.GetEnumerator();
		}

		#endregion // Enumerator

		#region ICollection and IList Members

		public void CopyTo( System.Array array, int index )
		{
			// Copies stop early at the end of the target array rather than throwing.
			for ( int i = 0; i < this._list.Count && array.Length - index - i > 0; i++ )
			{
				array.SetValue( this._list[i], index + i );
			}
		}

		[Browsable(false)]
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}


		[Browsable(false)]
		public object SyncRoot
		{
			get 
			{
				// Returns null, so callers cannot lock on this collection.
				return null;
			}
		}


		/// <summary>
		/// Indexer that takes an integer
		/// </summary>
		public ClientObjectBase this[ int index ]
		{
			get
			{
				// Out-of-range reads return null instead of throwing, but writes go to List and do
				// throw.
				if ( index < 0 || index >= this.Count )
					return null;

				return this._list[ index ];
			}
			set
			{
				value.OwnerCollection = this;
				value.Control = this.Control;
				this._list[ index ] = value;
				if ( this._isTrackingViewState )
				{
					((IStateManager)value).TrackViewState();
					value.SetDirty();
					this._saveAll = true;
				}
			}
		}
		#endregion // ICollection and IList Members

		#region Framework Implementation

		#region Control

		/// <summary>
		/// Gets/Sets the Control for this clientObject
		/// </summary>
		internal ClientControlMain Control
		{
			get
			{
				return this._control;
			}
			set
			{
				this._control = value;

				// Pushes the new control down to every current item so they stay in step.
				foreach ( ClientObjectBase child in this._list )
				{
					child.Control = value;
				}
			}
		}

		#endregion // Control

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this._isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState( object state )
		{
			// Do nothing if we have no state to load
			if ( state == null )
				return;

			// A Pair is a full save: the list is rebuilt from the stored types, discarding current
			// items.
			if ( state is Pair )
			{
				//save everything next pass   
				this._saveAll = true;
				Pair p = (Pair)state;
				ArrayList types = (ArrayList)p.First;
				ArrayList values = (ArrayList)p.Second;
				int count = types.Count;
				// Items are recreated with parameterless constructors, so every saved type needs
				// one.
				this._list = new List<ClientObjectBase>( count );
				// create new ClientObject's on load
				for ( int i = 0; i < count; i++ )
				{
					ClientObjectBase item = System.Activator.CreateInstance( types[i] as Type ) as ClientObjectBase;
					// Add runs before LoadViewState so the item already tracks state while
					// loading.
					this.Add( item );
					((IStateManager)item).LoadViewState( values[i] );
				}
			}
			else if ( state is Triplet )
			{
				// A Triplet is a partial save: index, type and state lists line up by position.
				Triplet tState = (Triplet)state;
				ArrayList indexList = (ArrayList)tState.First;
				ArrayList typeList = (ArrayList)tState.Second;
				ArrayList viewStateList = (ArrayList)tState.Third;

				for ( int i = 0; i < indexList.Count; i++ )
				{
					int index = (int)indexList[i];

					// Indexes past the current end create new items, assuming saved indexes are in
					// ascending order.
					if ( index < this.Count )
					{
						((IStateManager)_list[index]).LoadViewState( viewStateList[i] );
					}
					else
					{
						//create new ClientObject's on load
						ClientObjectBase item = System.Activator.CreateInstance( typeList[i] as Type ) as ClientObjectBase;
						//add the control and track viewstate for this object.
						this.Add( item );
						((IStateManager)item).LoadViewState( viewStateList[i] );
					}
				}
			}
		}

		object IStateManager.SaveViewState()
		{
			if ( _saveAll == true )
			{
				ArrayList types = new ArrayList( this.Count );
				ArrayList objects = new ArrayList( this.Count );
				//save the state of all objects in the collection.
				for ( int i = 0; i < this.Count; i++ )
				{
					ClientObjectBase item = this._list[i];
					// Make sure this is allways dirty so its values get saved!
					// this happens in the event when the viewstate is the same but
					// the content is different(numbers for example) we will do a complete
					// save on derserialization below.
					item.SetDirty();
					types.Add( item.GetType() );
					objects.Add( ( (IStateManager)item ).SaveViewState() );
				}
				// An empty collection still saves a Pair, so a later load empties the list.
				return new Pair( types, objects );
			}
			else
			{
				ArrayList indexes = new ArrayList( this.Count );
				ArrayList types = new ArrayList( this.Count );
				ArrayList objects = new ArrayList( this.Count );
				//save dirty by index
				for ( int i = 0; i < this.Count; i++ )
				{
					ClientObjectBase item = this._list[i];
					object state = ( (IStateManager)item ).SaveViewState();
					// Items with no changes are left out; the stored index lets loading match the
					// rest back to their positions.
					if ( state != null )
					{
						objects.Add( state );
						indexes.Add( i );
						types.Add( item.GetType() );
					}
				}
				if ( indexes.Count > 0 )
				{
					return new Triplet( indexes, types, objects );
				}
			}
			return null;
		}

		void IStateManager.TrackViewState()
		{
			this._isTrackingViewState = true;

			foreach ( ClientObjectBase clientObject in this._list )
			{
				((IStateManager)clientObject).TrackViewState();
			}
		}
		#endregion IStateManager Members

		string IJQueryOption.ToOption()
		{
			string streamString = "";

			foreach ( ClientObjectBase column in this._list )
			{
				if ( streamString.Length > 0 )
				{
					streamString += ",";
				}

				streamString += ( (IJQueryOption)column ).ToOption();
			}

			// Items are written as a JavaScript array, e.g. two items give "[a,b]"; an empty
			// collection gives "[]".
			streamString = "[" + streamString + "]";

			return streamString;
		}
		#endregion Framework Implementation
	}
}
