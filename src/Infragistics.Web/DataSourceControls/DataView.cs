using System;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DataSourceControls
{
	/// <summary>
	/// Names one underlying data source, by DataSourceID or by a DataSource object, plus an
	/// optional DataMember, as a view that relations refer to by ID.
	/// </summary>
	[
	ToolboxItem( false ),
	]
	public class DataView : ObjectBase, ICollectionObject
	{
		/// <summary>
		/// Kept in a field, not in view state, so it is lost across postbacks and must be set again
		/// on each request.
		/// </summary>
		private object _dataSource;
		private DataViewCollection _ownerCollection;
		private const string DATASOURCEID_KEY = "DV0";
		private const string DATAMEMBER_KEY = "DV1";
		private const string ID_KEY = "DV2";

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DataView"/> class
		/// </summary>
		public DataView( ) : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Infragistics.Web.UI.DataSourceControls.DataView"/> class
		/// </summary>
		///	<param name="id">The <see cref="DataView.ID"/> to set.</param>
		///	<param name="dataSourceID">The <see cref="DataSourceID"/> to set.</param>
		public DataView( string id, string dataSourceID ) : this( )
		{
			this.ID = id;
			this.DataSourceID = dataSourceID;
		}
		#endregion Constructors

		#region Properties

		#region Public Properties

		#region OwnerCollection

		/// <summary>
		/// Returns the collection that owns this DataView object.
		/// </summary>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public Infragistics.Web.UI.DataSourceControls.DataViewCollection OwnerCollection
		{
			get
			{
				return _ownerCollection;
			}
		}

		#endregion OwnerCollection

		#region DataMember

		/// <summary>
		/// Gets/sets the name of the DataMember to use in the list specified by <see cref="DataView.DataSourceID"/> property.
		/// </summary>
		///	<remarks>
		/// <p class="body">
		/// When the DataSource is set to an object that supports the IListSource interface--for example the DataSet object--
		/// the DataMember property is used to further select the data to bind to.
		/// For example when the DataSource is set to a DataSet object and the DataMember to "Orders" an IEnumerable object  
		/// containing the Orders data will be returned. 
		/// </p>
		/// </remarks>
		///	<seealso cref="DataSource"/>
		///	<seealso cref="DataSourceID"/>
		[
		
		Themeable( false ),
		DefaultValue( "" ),
		Category( "Data" ),
		Description( "DataMember" )
		]
		public virtual string DataMember
		{
			get
			{
				// Defaults to an empty string, the same as the DefaultValue attribute, so an unset
				// member is never serialized.
				return GetValue( DATAMEMBER_KEY, "" );
			}
			set
			{
                SetValue(DATAMEMBER_KEY, value);
			}
		}

		#endregion DataMember


		#region ID

		/// <summary>
		/// Identifies the WebHierarchicalDataSourceDataView object in the collection.
		/// </summary>
		[
		Themeable( false ),
		DefaultValue( "" ),
		Category( "Data" ),
		Description( "ID" )
		]
		public virtual string ID
		{
			get
			{
				// Relations and FindByID match this value exactly and with case, so renaming a
				// view breaks the relations that name it.
				return GetValue( ID_KEY, "" );
			}
			set
			{
                SetValue(ID_KEY, value);
			}
		}

		#endregion ID

		#region DataSource

		/// <summary>
		/// Gets/sets the object from which the data-bound control retrieves its list of data items.
		/// </summary>
		///	<remarks>
		/// <p class="body">
		///	Typically, the data source is a collection of items, such as an array, a <see cref="DataReader"/> object, 
		/// or a <see cref="DataSet"/> object. Use the <b>DataSource</b> property when the data comes from a collection
		/// of data objects created in code. When you create data-bound controls in code, <b>DataSource</b> is the 
		/// preferred data source type.
		/// </p>
		///	<p class="note">
		///	<b>Note: </b>If the <see cref="DataSourceID"/> property is set to a valid control ID, the data-bound control binds to
		/// that control's data source instead of the <b>DataSource </b> property. When <see cref="WebHierarchicalDataSource"/>
		/// control is used as a data source control for a data-bound control, the <see cref="ICollection"/> interface of the data source
		/// control's data view object is used to get the data that populates the data-bound control's <see cref="DataView.DataSource"/> property.
		/// </p>
		///	<p class="note">
		///	<b>Note: </b>If the <see cref="DataSourceID"/> property is set to a valid control ID, the data-bound control binds to
		/// that control's data source instead of the <see cref="DataView.DataSource"/> property.
		/// </p>
		/// </remarks>
		[
		Themeable( false ),
		Bindable( true ),
		DefaultValue( null ),
		Category( "Data" ),
		Description( "DataSource" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public virtual object DataSource
		{
			get
			{
				return _dataSource;
			}
			set
			{
				// Null skips validation, so clearing the source is always allowed.
				if ( value != null )
				{
					// Validation runs before the field is assigned, so a throwing check leaves the
					// old source in place.
					this.ValidateDataSource( value );
				}

				_dataSource = value;
			}
		}

		#endregion DataSource

		#region DataSourceID

		/// <summary>
		/// Gets/sets the ID property of a control from which the data-bound control retrieves its list of data items.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note: </b>If the <b>DataSourceID</b> property is set to a valid control ID, the data-bound control binds to that 
		/// control's data source instead of the <see cref="DataView.DataSource"/> property.</p>
		///	<p class="note">
		///	<b>Note: </b>If DataSource is set, but the <see cref="DataViewID"/> is not set or an empty string the
		/// <see cref="WebHierarchicalDataSource"/> control is used to instantiate the first WebHierarchicalDataSourceDataView
		/// in the WebHierarchicalDataSource.DataViews collection.
		/// </p>
		/// </remarks>
		[
		Description( "DataSourceID" ),
		DefaultValue( "" ),
		Themeable( false ),
		Category( "Data" )
		]
		public virtual string DataSourceID
		{
			get
			{
                return GetValue(DATASOURCEID_KEY, string.Empty);
			}
			set
			{
                SetValue(DATASOURCEID_KEY, value);
			}
		}

		#endregion DataSourceID

		#endregion Public Properties

		#endregion Properties

		#region Methods
		/// <summary>
		/// This body is empty, so every non-null source is accepted.
		/// </summary>
		protected void ValidateDataSource( object dataSource )
		{
		}
		#endregion Methods

		#region ICollectionObject Members

		string ICollectionObject.GetObjectType( )
		{
			return "DataView";
		}

		void ICollectionObject.OnRemovedFromCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			_ownerCollection = null;
		}

		void ICollectionObject.OnAddedToCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			_ownerCollection = owner as Infragistics.Web.UI.DataSourceControls.DataViewCollection;
		}

		void ICollectionObject.SetDirty()
		{
			// Marks every stored key dirty so that the whole view is saved again.
			foreach ( string key in ViewState.Keys )
				ViewState.SetItemDirty( key, true );
		}


		#endregion ICollectionObject Members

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
				// Gives -1 while the view is not in a collection.
				if ( OwnerCollection == null )
					return -1;

				return OwnerCollection.IndexOf( this );
			}
		}
		#endregion Index

		#endregion Not Publically Visible Properties
	}
}
