using System;
using System.ComponentModel;
using System.Web.UI;
using System.Text;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DataSourceControls
{
	/// <summary>
	/// Links a parent view to a child view by matching parent column values to child column values,
	/// in the same position.
	/// </summary>
	[
	ToolboxItem( false ),
	]
	public class DataRelation : ObjectBase, ICollectionObject
	{
		private Infragistics.Web.UI.DataSourceControls.DataRelationCollection _ownerCollection;
		/// <summary>
		/// These keys name the view-state entries, so changing them breaks state saved under the
		/// old keys.
		/// </summary>
		private const string CHILDDATAVIEWID_KEY = "DR0";
		private const string CHILDCOLUMNS_KEY = "DR1";
		private const string PARENTDATAVIEWID_KEY = "DR2";
		private const string PARENTCOLUMNS_KEY = "DR3";

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DataRelation"/> class
		/// </summary>
		public DataRelation( ) : base()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataRelation"/> class
		/// </summary>
		/// <param name="parentDataViewID">The view id of the parent</param>
		/// <param name="parentColumns">An array of strings holding the column names in the parent</param>
		/// <param name="childDataViewID">The view id of the child</param>
		/// <param name="childColumns">An array of strings holding the column names in the child</param>
		/// <example>
		/// The DataRelation( "DataViewA", "column1", "DataViewB", "column2") object constructed here creates a relationship between DataViewA and DataViewB.
		/// For rows in DataViewA where "column1" column has value <strong>5</strong> the rows in DataViewB where "column2" has the same value will be matched:
		/// <code lang="cs">
		/// "DataViewA.column1 = 5" will be matched with rows (if any) in "DataViewB.column2 = 5"
		/// </code>
		/// </example>
		public DataRelation( string parentDataViewID, string[] parentColumns, string childDataViewID, string[] childColumns ) : this()
		{
			// Columns are stored as one comma-joined string, so names that contain a comma come
			// back split.
			this.ParentDataViewID = parentDataViewID;
			this.ParentColumns = parentColumns;
			this.ChildDataViewID = childDataViewID;
			this.ChildColumns = childColumns;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataRelation"/> class
		/// </summary>
		/// <param name="parentDataViewID">The view id of the parent</param>
		/// <param name="parentColumn">The column name in the parent</param>
		/// <param name="childDataViewID">The view id of the child</param>
		/// <param name="childColumn">The column name in the child</param>
		/// <example>
		/// The DataRelation( "DataViewA", "column1", "DataViewB", "column2") object constructed here creates a relationship between DataViewA and DataViewB.
		/// For rows in DataViewA where "column1" column has the value <strong>5</strong> the rows in DataViewB where "column2" has the sme value will be matched:
		/// <code lang="cs">
		/// "DataViewA.column1 = 5" will be matched with rows (if any) in "DataViewB.column2 = 5"
		/// </code>
		/// </example>
		public DataRelation( string parentDataViewID, string parentColumn, string childDataViewID, string childColumn ) : this( parentDataViewID, new string[] { parentColumn }, childDataViewID, new string[] { childColumn } )
		{
		}
		#endregion Constructors

		#region Methods

		#region Public
		/// <summary>
		/// Validates the DataRelationship object
		/// </summary>
		public void Validate( )
		{
			string[] parentColumns = this.ParentColumns;
			string[] childColumns = this.ChildColumns;

			// Both lists unset passes. With the getters shown, neither list is ever null, so the
			// length check always runs.
			if ( parentColumns == null && childColumns == null )
				return;

			// Columns are paired by position, so both lists need the same count; for example two
			// parent columns against one child column throws.
			if ( parentColumns.Length != childColumns.Length )
				throw new ArgumentException( SR.GetString( "EX_DifferentNumberParentChildColumns" ) );
		}
		#endregion Public

		#region ICollectionObject Members

		string ICollectionObject.GetObjectType( )
		{
			return "DataRelation";
		}

		void ICollectionObject.OnRemovedFromCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			_ownerCollection = null;
		}

		void ICollectionObject.OnAddedToCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			_ownerCollection = owner as Infragistics.Web.UI.DataSourceControls.DataRelationCollection;
		}

		void ICollectionObject.SetDirty()
		{
			// Every stored key is marked dirty so that all values are saved again in view state,
			// not only the changed ones.
			foreach ( string key in ViewState.Keys )
				ViewState.SetItemDirty( key, true );
		}


		#endregion ICollectionObject Members

		#region Not Publically Visible Methods

		#region Convert Methods
		/// <summary>
		/// Convert a string (comma-separated) to an array of strings. 
		/// </summary>
		/// <param name="stringValue"></param>
		/// <returns></returns>
		private string[] ConvertFromStringToArray( string stringValue )
		{
			// An empty stored string gives an empty array, so an unset column list reads back as
			// zero columns.
			if ( stringValue != null && stringValue.Length == 0 )
				return new string[] { };

			// Splits on a comma whatever the culture, unlike ColumnNamesConverter, and trims each
			// name.
			string[] values = stringValue.Split( ',' );
			for ( int i = 0; i < values.Length; i++ )
			{
				values[ i ] = values[ i ].Trim( );
			}

			return values;
		}
		/// <summary>
		/// Convert an array of string to a string (comma-separated).
		/// </summary>
		/// <param name="arrayValue"></param>
		/// <returns></returns>
		private string ConvertFromArrayToString( string[] arrayValue )
		{
			if ( arrayValue == null )
				return string.Empty;

			// Joined with a comma and no space; the getter trims, so spaces do not survive a round
			// trip.
			return string.Join( ",", arrayValue );
		}
		#endregion Convert Methods
		#endregion Not Publically Visible Methods

		#endregion Methods

		#region Properties

		#region Public Properties

		#region OwnerCollection

		/// <summary>
		/// Returns the collection that owns this DataRelation object.
		/// </summary>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public Infragistics.Web.UI.DataSourceControls.DataRelationCollection OwnerCollection
		{
			get
			{
				return _ownerCollection;
			}
		}

		#endregion OwnerCollection


		#region ChildDataViewID

		/// <summary>
		/// Gets/sets the ID of the DataView that depends on the DataView specified for the <see cref="ParentDataViewID"/>.
		/// </summary>
		///	<remarks>
		/// <p class="body">
		///	<b>ChildDataViewID</b> is matched with the DataViewID of the <see cref="WebHierarchicalDataSourceDataView"/>.
		/// <br/>
		///	<br/>
		/// If the ChildDataViewID is not set (empty string) the designer will set the first <see cref="WebHierarchicalDataSourceDataView"/> from the DataViews collection.
		/// </p>
		/// </remarks>
		public string ChildDataViewID
		{
			get
			{
                return GetValue(CHILDDATAVIEWID_KEY, string.Empty);
			}
			set
			{
                SetValue(CHILDDATAVIEWID_KEY, value);
			}
		}
		#endregion ChildDataViewID

		#region ChildColumns

		[
		TypeConverter( typeof( ColumnNamesConverter ) )
		]
		public string[] ChildColumns
		{
			get
			{
				// A new array is built on every read, so changing the returned array does not
				// change the relation; assign the property again instead.
				string tempValue = GetValue( CHILDCOLUMNS_KEY, string.Empty );
				return ConvertFromStringToArray( tempValue );
			}
			set
			{
				string tempValue = ConvertFromArrayToString( value );
				SetValue( CHILDCOLUMNS_KEY, tempValue );
			}
		}
		#endregion ChildColumns

		#region ParentDataViewID

		/// <summary>
		/// Gets/sets the ID of the DataView from which the data is coming.
		/// </summary>
		///	<remarks>
		/// <p class="body">
		///	<b>ParentDataViewID</b> is matched with the DataViewID of the <see cref="WebHierarchicalDataSourceDataView"/>.
		/// <br/>
		/// <br/>
		/// If the ParentDataViewID is not set (empty string) the designer will set the first <see cref="WebHierarchicalDataSourceDataView"/> from the DataViews collection.
		/// </p>
		/// </remarks>
		public string ParentDataViewID
		{
			get
			{
                return GetValue(PARENTDATAVIEWID_KEY, string.Empty);
			}
			set
			{
                SetValue(PARENTDATAVIEWID_KEY, value);
			}
		}
		#endregion ParentDataViewID

		#region ParentColumns

		[
		TypeConverter( typeof( ColumnNamesConverter ) )
		]
		public string[] ParentColumns
		{
			get
			{
				string tempValue = GetValue( PARENTCOLUMNS_KEY, string.Empty );
				return ConvertFromStringToArray( tempValue );
			}
			set
			{
				string tempValue = ConvertFromArrayToString( value );
				SetValue( PARENTCOLUMNS_KEY, tempValue );
			}
		}
		#endregion ParentColumns

		#region IsSelfReferencing
		/// <summary>
		/// Returns the value specifying whether the ParentDataViewID and ChildDataViewID are the same.
		/// </summary>
		public bool IsSelfReferencing
		{
			get
			{
				// Also true when both IDs are unset, since both default to an empty string.
				return ChildDataViewID == ParentDataViewID;
			}
		}
		#endregion IsSelfReferencing

		#endregion Public Properties

		#region Not Publically Visible Properties

		#region Index
		/// <summary>
		/// Returns the position of this object in the collection
		/// </summary>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public int Index
		{
			get
			{
				// Gives -1 while the relation is not in a collection.
				if ( OwnerCollection == null )
					return -1;

				return OwnerCollection.IndexOf( this );
			}
		}
		#endregion Index

		#endregion Not Publically Visible Properties

		#endregion Properties
	}
}
