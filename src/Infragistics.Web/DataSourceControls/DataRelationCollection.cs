using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DataSourceControls
{
	/// <summary>
	/// Holds the parent-child relations of a WebHierarchicalDataSource.
	/// </summary>
	public class DataRelationCollection : ObjectCollection
	{

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DataRelationCollection"/> class
		/// </summary>
		public DataRelationCollection( ) : base()
		{
		}
        /// <summary>
		/// Initializes a new instance of the <see cref="DataRelationCollection"/> class
		/// </summary>
		public DataRelationCollection( WebHierarchicalDataSource ownerDataSource )
		{
			// This constructor does not chain to the parameterless one, unlike DataViewCollection.
			this.Owner = ownerDataSource;
		}

		#endregion Constructors

		#region Methods

		#region Public
		public virtual DataRelation CreateCollectionObject( )
		{
			return CreateCollectionObject( "DataRelation" ) as DataRelation;
		}
		#endregion Public

		#region ObjectCollection Members

		protected internal override ICollectionObject CreateCollectionObject( string objectType )
		{
			if ( objectType == "DataRelation" )
				return new Infragistics.Web.UI.DataSourceControls.DataRelation();

			// Any other object type gives null, so the typed CreateCollectionObject gives null as
			// well.
			return null;
		}

		#endregion ObjectCollection Members

		#endregion Methods

		#region Properties

		#region Public Properties

		#region Item
		/// <summary>
		/// Returns the DataRelation at the specified index.
		/// </summary>
		///	<param name="index">An <see cref="int"/> value identifying the index in the collection.</param>
		/// <value>The <see cref="DataRelation"/> at the specifed index.</value>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public virtual DataRelation this[ int index ]
		{
			get
			{
				// An index out of range gives null instead of throwing.
				if ( index >= this.Count || index < 0 )
					return null;

				return this.InnerList[ index ] as DataRelation;
			}
		}

		#endregion Item

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Public

		#region Add
		/// <summary>
		/// Adds a DataRelation to the collection
		/// </summary>
		/// <param name="item">THe DataRelationship to add</param>
		public virtual new int Add( DataRelation item )
		{
			return this.DataRelationAdd( item );
		}
		#endregion Add

		#endregion Public

		#region Not Publically Visible Methods
		/// <summary>
		/// Implementation of the Add method (since the DataRelation should be added at the end,
		/// it calls the Insert method with index = -1, i.e., adding at the end).
		/// </summary>
		/// <param name="webObject">Added ICollection object</param> 
		protected int DataRelationAdd( ICollectionObject webObject )
		{
			return this.DataRelationInsert( -1, webObject );
		}

		

		/// <summary>
		/// Inserts the object at the specified index; an index of -1 adds it at the end.
		/// </summary>
		/// <param name="index">The position to insert at, or -1 to add at the end</param>
		/// <param name="collectionObject">The object to insert</param>
		protected internal int DataRelationInsert( int index, ICollectionObject collectionObject )
		{
			// The text passed is the parameter name of the exception, not a message.
			if ( collectionObject == null )
				throw new ArgumentNullException( "ArgumentNullException" );

			// OnInsert runs before the list changes, so it sees the collection as it was before
			// the insert.
			this.OnInsert( index, collectionObject );

			// A new object starts tracking view state when the collection already tracks it, so
			// its later changes are saved.
			if ( ( ( IStateManager )this ).IsTrackingViewState )
				( ( IStateManager )collectionObject ).TrackViewState( );

			if ( index == -1 )
			{
				this.InnerList.Add( collectionObject );
				// For -1 the real position becomes the last index, and that value is passed to the
				// callbacks and the journal.
				index = this.InnerList.Count - 1;
			}
			else
				this.InnerList.Insert( index, collectionObject );


			collectionObject.OnAddedToCollection( this );

			this.OnInsertComplete( index, collectionObject );

			if ( ( ( IStateManager )this ).IsTrackingViewState )
				ViewStateJournal.AddRecord( index, "t", collectionObject );

			return index;
		}

		#region Find
        /// <summary>
        /// Returns the first relation found by the Parent DataViewID and Child DataViewID.
        /// </summary>
        /// <param name="parentDataViewID">The Parent DataViewID to search for.</param>
        /// <param name="childDataViewID">The Child DataViewID to match with.</param>
        public DataRelation Find(string parentDataViewID, string childDataViewID)
        {
            // First match in collection order. A null argument matches nothing, because the stored
            // IDs default to an empty string.
            foreach (DataRelation dataRelation in this)
            {
                if (dataRelation.ParentDataViewID == parentDataViewID
                    && dataRelation.ChildDataViewID == childDataViewID)
                    return dataRelation;
            }

            return null;
        }
		#endregion

		#region FindByParentDataViewID

		/// <summary>
		/// Returns a list with DataRelations matching the ParentViewID. If there are not matching DataRelation objects the value returned isan empty list.
		/// </summary>
		/// <param name="id">The ParentDataViewID matched against.</param>
		/// <returns>A List of Datarelations with matching ParenDataViewIDs.</returns>
		public List<DataRelation> FindByParentDataViewID( string id )
		{
			// The list is sized to Count, the most it can hold. It is empty, never null, when
			// nothing matches.
			List<DataRelation> result = new List<DataRelation>( Count );
			foreach ( DataRelation dv in this )
			{
				if ( dv.ParentDataViewID == id )
					result.Add( dv );
			}

			return result;
		}
		#endregion

		#region FindByChildDataViewId
        /// <summary>
        /// Returns a DataRelation matching the ChildDataViewId. If there are not matching DataRelation objects the value returned isnull.
        /// </summary>
        /// <param name="id">The ChildDataViewID to look for in the DataViews collection.</param>
        /// <returns>The Child DataView...</returns>
		public DataRelation FindByChildDataViewID( string id )
		{
			// Only the first relation with that child is returned, even when several parents share
			// the child.
			foreach ( DataRelation child in this )
			{
				if ( child.ChildDataViewID == id )
					return child;
			}

			return null;
		}

		#endregion FindByChildDataViewID

		#region GetChildDataViewsByParentID
		internal List<DataView> GetChildDataViewsByParentID( string parentDataViewID )
		{
            List<DataView> dataViews = new List<DataView>(this.Count);

			// get the data relations associated with this data id
			foreach ( DataRelation relation in this )
			{
				if ( relation.ParentDataViewID == parentDataViewID )
				{
					// Adds null when no view has the child ID, so callers must allow null entries.
					dataViews.Add( ( ( WebHierarchicalDataSource )this.Owner).DataViews.FindByID( relation.ChildDataViewID ) );
				}
			}

			return dataViews;
		}
		#endregion
		#endregion

		#endregion Methods
	}
}
