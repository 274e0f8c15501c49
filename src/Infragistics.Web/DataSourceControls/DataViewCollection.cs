using System;
using System.ComponentModel;
using System.Collections;
using Infragistics.Web.UI.Framework;
using System.Web.UI;

namespace Infragistics.Web.UI.DataSourceControls
{
	/// <summary>
	/// Holds the views of a WebHierarchicalDataSource; relations find their views here by ID.
	/// </summary>
	public class DataViewCollection : ObjectCollection
	{

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DataViewCollection"/> class
		/// </summary>
		public DataViewCollection( ) : base()
		{
		}

		public DataViewCollection( WebHierarchicalDataSource ownerDataSource ) : this()
		{
			this.Owner = ownerDataSource;
		}
		#endregion Constructors

		#region Methods

		#region Public
		public virtual DataView CreateCollectionObject( )
		{
			return CreateCollectionObject( "DataView" ) as DataView;
		}
		#endregion Public

		#region ObjectCollection Members

		protected internal override ICollectionObject CreateCollectionObject( string objectType )
		{
			if ( objectType == "DataView" )
				return new Infragistics.Web.UI.DataSourceControls.DataView();

			// Unknown type names give null.
			return null;
		}

		#endregion ObjectCollection Members

		#endregion Methods

		#region Properties

		#region Public Properties

		#region Item
		/// <summary>
		/// Returns the DataView at the specified index.
		/// </summary>
		///	<param name="index">An <see cref="int"/> value identifying the index in the collection.</param>
		/// <value>The <see cref="DataView"/> at the specifed index.</value>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public virtual DataView this[ int index ]
		{
			get
			{
				// An index out of range gives null instead of throwing.
				if ( index >= this.Count || index < 0 )
					return null;

				return this.InnerList[ index ] as DataView;
			}
		}

		#endregion Item

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Public

		#region Add
		/// <summary>
		/// Adds a DataView to the collection
		/// </summary>
		/// <param name="item">The DataView to add</param>
		public virtual new int Add( DataView item )
		{
			return this.DataViewAdd( item );
		}
		#endregion Add

		#endregion Public

		#region Not Publically Visible Methods
		/// <summary>
		/// Implementation of the Add method (since the DataView should be added at the end,
		/// it calls the Insert method with index = -1, i.e., adding at the end).
		/// </summary>
		/// <param name="webObject">Added ICollection object</param> 
		protected int DataViewAdd( ICollectionObject webObject )
		{
			return this.DataViewInsert( -1, webObject );
		}


		/// <summary>
		/// Inserts the object at the specified index; an index of -1 adds it at the end.
		/// </summary>
		/// <param name="index">The position to insert at, or -1 to add at the end</param>
		/// <param name="collectionObject">The object to insert</param>
		protected internal int DataViewInsert( int index, ICollectionObject collectionObject )
		{
			if ( collectionObject == null )
				throw new ArgumentNullException( "ArgumentNullException" );

			// OnInsert sees the collection before the object is added.
			this.OnInsert( index, collectionObject );

			// New objects begin tracking view state only when the collection already tracks it.
			if ( ( ( IStateManager )this ).IsTrackingViewState )
				( ( IStateManager )collectionObject ).TrackViewState( );

			if ( index == -1 )
			{
				this.InnerList.Add( collectionObject );
				// For -1 the real position becomes the last index, which is then returned.
				index = this.InnerList.Count - 1;
			}
			else
				this.InnerList.Insert( index, collectionObject );


			collectionObject.OnAddedToCollection( this );

			this.OnInsertComplete( index, collectionObject );

			// Only inserts made while tracking are recorded in the view-state journal.
			if ( ( ( IStateManager )this ).IsTrackingViewState )
				ViewStateJournal.AddRecord( index, "t", collectionObject );

			return index;
		}

		#region Find

		/// <summary>
		/// Returns the DataView identified by the specified id in the collection
		/// <seealso cref="DataView.ID"/>
		/// </summary>
		public DataView FindByID( string id )
		{
			foreach ( DataView dv in this )
			{
				// Exact, case-sensitive match. Duplicate IDs are not rejected, and the first one
				// wins.
				if ( dv.ID == id )
					return dv;
			}

			return null;
		}

		#endregion Find

		#region Exists

		/// <summary>
		/// Returns whether the collection has a DataView with matching DataSourceId and DataMember values.
		/// </summary>
		/// <param name="dataSourceID">The DataSourceID to check for</param>
		/// <param name="dataMember">The DataMember to check for</param>
		/// <returns>Whether the collection has a DataView with matching DataSourceId and DataMember values</returns>
		public bool Exists( string dataSourceID, string dataMember )
		{
			foreach ( DataView dataView in this )
			{
				// Both values have to match exactly, so an empty DataMember matches only an empty
				// one.
				if ( dataView.DataSourceID == dataSourceID
					&& dataView.DataMember == dataMember )
					return true;
			}

			return false;
		}

		#endregion

		#endregion

		#endregion Methods
	}
}
