/*
 * Turns the owning data source's cached data records into hierarchical and flat data-source
 * shapes. WebHierarchyData wraps one record, or only a path string, and finds its children by
 * comparing parent-column values with the cached records of each related child view. Each child
 * found becomes a new node. Its type-descriptor members expose the wrapped item's properties
 * through WebHierarchyDataPropertyDescriptor, which replaces the node with its Item before calling
 * the item's own descriptor. WebHierarchicalFlatDataSourceView selects through a
 * WebHierarchicalDataSourceView. It sends insert, update and delete to the default view of the
 * data source named by its data view, and raises a before event and an after event around each
 * call.
 */
#region Using Statements
using System;
using System.Reflection;
using System.Security.Permissions;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.UI.Design;
using System.Web.Script.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.Framework.Json;
using Infragistics.Web.UI.GridControls;
using System.Linq;
#endregion //Using Statements

namespace Infragistics.Web.UI.DataSourceControls
{
	#region WebHierarchyDataPropertyDescriptor
	/// <summary>
	/// Presents a property of the wrapped item as a property of WebHierarchyData. Every value
	/// operation swaps a WebHierarchyData argument for its Item and then calls the original
	/// descriptor; any other object, null included, is passed on as it is.
	/// </summary>
	public class WebHierarchyDataPropertyDescriptor : PropertyDescriptor
	{
		#region Constructor & private fields

		private PropertyDescriptor _originalDescriptor;

		/// <summary>
		/// The MemberDescriptor base constructor copies the original's name and attributes, so the
		/// wrapper is found under the same property name.
		/// </summary>
		public WebHierarchyDataPropertyDescriptor(PropertyDescriptor originalDescriptor)
			: base((MemberDescriptor)originalDescriptor)
		{
			_originalDescriptor = originalDescriptor;
		}

		#endregion //Constructor & private fields
		
		#region Overrides
		/// <summary>
		/// Reports the wrapper type rather than the item's type, because the objects handed to
		/// these members are WebHierarchyData nodes.
		/// </summary>
		public override Type ComponentType
		{
			get { return typeof(WebHierarchyData); }
		}

		public override bool IsReadOnly
		{
			get { return _originalDescriptor.IsReadOnly; }
		}

		public override Type PropertyType
		{
			get { return _originalDescriptor.PropertyType; }
		}

		public override bool CanResetValue(object o)
		{
			if(o is WebHierarchyData)
			{
				o = ((WebHierarchyData)o).Item;
			}
			return _originalDescriptor.CanResetValue(o);
		}

		public override object GetValue(object o)
		{
			WebHierarchyData wo = o as WebHierarchyData;
			return _originalDescriptor.GetValue(wo != null ? wo.Item : o);
		}

		public override void ResetValue(object o)
		{
			if (o is WebHierarchyData)
			{
				o = ((WebHierarchyData)o).Item;
			}
			_originalDescriptor.ResetValue(o);
		}

		public override void SetValue(object o, object value)
		{
			if (o is WebHierarchyData)
			{
				o = ((WebHierarchyData)o).Item;
			}
			_originalDescriptor.SetValue( o, value);
		}

		public override bool ShouldSerializeValue(object o)
		{
			if (o is WebHierarchyData)
			{
				o = ((WebHierarchyData)o).Item;
			}
			return _originalDescriptor.ShouldSerializeValue(o);
		}
		#endregion //Overrides
	}
	#endregion //WebHierarchyDataPropertyDescriptor

	#region WebHierarchicalFlatDataSourceView
	/// <summary>
	/// Flat view over a data view of the owning WebHierarchicalDataSource
	/// </summary>
	public class WebHierarchicalFlatDataSourceView : DataSourceView
	{
		/// <summary>
		/// Keys into the inherited Events handler list; each event's delegates are stored and found
		/// under its own object, matched by reference.
		/// </summary>
		private static readonly object EventDeleted = new object();
		private static readonly object EventDeleting = new object();
		private static readonly object EventInserted = new object();
		private static readonly object EventInserting = new object();
		private static readonly object EventUpdated = new object();
		private static readonly object EventUpdating = new object();
		
		/// <summary>
		/// The four fields below are filled lazily by the matching private properties and then
		/// reused.
		/// </summary>
		private WebHierarchicalDataSource _ownerDataSource;
		private DataView _dataView;
		private IDataSource _originalDataSource;
		private DataSourceView _originalDataSourceView;

		public WebHierarchicalFlatDataSourceView(WebHierarchicalDataSource owner, string name) : base(owner, name)
		{
			_ownerDataSource = owner;
		}

		/// <summary>
		/// Resolved on first use: an empty Name takes the first root data view, and any other Name
		/// is looked up by ID. A lookup that yields null is tried again on the next access, since
		/// the null check runs every time.
		/// </summary>
		private DataView DataView
		{
			get
			{
				if ( null == _dataView )
				{
					if ( String.IsNullOrEmpty( this.Name ) )
						_dataView = _ownerDataSource.GetRootDataViews()[0];
					else
						_dataView = _ownerDataSource.DataViews.FindByID(this.Name );
				}

				return _dataView;
			}
		}

		/// <summary>
		/// The data source control whose ID the data view holds. It stays null, and is not looked
		/// up, while the data view is unresolved.
		/// </summary>
		private IDataSource OriginalDataSource
		{
			get
			{
				if ( null == _originalDataSource && this.DataView != null )
				{
					_originalDataSource = _ownerDataSource.GetOriginalDataSource(this.DataView.DataSourceID);
				}

				return _originalDataSource;
			}
		}

		/// <summary>
		/// Always asks the data source for its view named "DefaultView"; the command methods call
		/// that view.
		/// </summary>
		private DataSourceView OriginalDataSourceView
		{
			get
			{
				if ( null == _originalDataSourceView && OriginalDataSource != null )
				{
					_originalDataSourceView = OriginalDataSource.GetView( "DefaultView" );
				}

				return _originalDataSourceView;
				}
		}

		/// <summary>
		/// The Can* properties return false when any link in the chain (data view, data source,
		/// view) is missing; otherwise they report the original view's answer.
		/// </summary>
		public override bool CanUpdate
		{
			get 
			{
				DataSourceView originalView = this.OriginalDataSourceView;

				if ( null == originalView )
					return false;

				return originalView.CanUpdate;
			}
		}

		public override bool CanInsert
		{
			get
			{
				DataSourceView originalView = this.OriginalDataSourceView;

				if ( null == originalView )
					return false;

				return originalView.CanInsert;
			}
		}

		public override bool CanDelete
		{
			get
			{
				DataSourceView originalView = this.OriginalDataSourceView;

				if ( null == originalView )
					return false;

				return originalView.CanDelete;
			}
		}

		/// <summary>
		/// True in every case, because ExecuteSelect can always fill TotalRowCount from the
		/// result's Count.
		/// </summary>
		public override bool CanRetrieveTotalRowCount
		{
			get
			{
				return true;
			}
		}

		public IEnumerable Select( DataSourceSelectArguments arguments )
		{
			return this.ExecuteSelect( arguments );
		}

		/// <summary>
		/// Builds a new hierarchical view for this Name on every call. Of the arguments, only
		/// RetrieveTotalRowCount is read.
		/// </summary>
		protected override IEnumerable ExecuteSelect( DataSourceSelectArguments arguments )
		{
			var hierarchicalView = new WebHierarchicalDataSourceView( this._ownerDataSource, null, this.Name );
			// The cast needs Select to return a WebHierarchicalEnumerable; any other type throws
			// InvalidCastException.
			WebHierarchicalEnumerable result = (WebHierarchicalEnumerable)hierarchicalView.Select();

			if ( arguments.RetrieveTotalRowCount )
				arguments.TotalRowCount = result.Count;

			return result;
		}

		/// <summary>
		/// Performs an insert of the data to the source
		/// </summary>
		/// <param name="values">The field values to be inserted</param>
		/// <param name="callback">An async callback</param>
		public override void Insert( IDictionary values, DataSourceViewOperationCallback callback )
		{
			// ValidateCommand throws unless the data view, data source and view all resolve, so
			// the three properties below are non-null. The order is Inserting, then the original
			// Insert, then Inserted.
			this.ValidateCommand( "Insert" );

			var view = this.DataView;
			var originalDataSource = this.OriginalDataSource;
			var originalDataSourceView = this.OriginalDataSourceView;
			
			var args = new WebHierarchicalDataSourceInsertEventArgs( view, originalDataSource );
			// A handler may set Cancel, which ends the call before the original view is touched;
			// no Inserted event is raised then.
			this.OnInserting( args );

			if ( args.Cancel )
				return;

			WebHierarchicalDataSourceStatusEventArgs statusArgs = null;

			try
			{
				originalDataSourceView.Insert( values, callback );
			}
			catch ( Exception ex )
			{
				// On failure, Inserted receives the exception. If no handler sets
				// ExceptionHandled, the bare throw rethrows it with its original stack; if one
				// does, the exception is swallowed.
				statusArgs = new WebHierarchicalDataSourceStatusEventArgs( ex );
				this.OnInserted( statusArgs );

				if ( ! statusArgs.ExceptionHandled )
					throw;

				return;
			}

			// On success, Inserted gets status arguments that carry no exception.
			statusArgs = new WebHierarchicalDataSourceStatusEventArgs();
			this.OnInserted( statusArgs );
		}

		/// <summary>
		/// Only an ObjectDataSource exposes its UpdateParameters here; any other data source, or an
		/// unresolved one, yields null.
		/// </summary>
		public ParameterCollection UpdateParameters
		{
			get
			{
				IDataSource ds = this.OriginalDataSource;

				if ( null != ds && ds is ObjectDataSource )
					return ((ObjectDataSource)ds).UpdateParameters;

				return null;
			}
		}

		/// <summary>
		/// Performs an update of the data in the source
		/// </summary>
		/// <param name="keys">The keys used to find the original value</param>
		/// <param name="values">The new values to set</param>
		/// <param name="oldValues">The list of original values</param>
		/// <param name="callback">An async callback</param>
		public override void Update( IDictionary keys, IDictionary values, IDictionary oldValues, DataSourceViewOperationCallback callback )
		{
			// Same sequence as Insert: validate, Updating (can cancel), original Update with the
			// caller's keys and values, then Updated with the outcome.
			this.ValidateCommand( "Update" );

			var view = this.DataView;
			var originalDataSource = this.OriginalDataSource;
			var originalDataSourceView = this.OriginalDataSourceView;

			var args = new WebHierarchicalDataSourceUpdateEventArgs( view, originalDataSource );
			this.OnUpdating( args );

			if ( args.Cancel )
				return;

			WebHierarchicalDataSourceStatusEventArgs statusArgs = null;

			try
			{
				originalDataSourceView.Update( keys, values, oldValues, callback );
			}
			catch ( Exception ex )
			{
				statusArgs = new WebHierarchicalDataSourceStatusEventArgs( ex );
				this.OnUpdated( statusArgs );

				if ( ! statusArgs.ExceptionHandled )
					throw;

				return;
			}

			statusArgs = new WebHierarchicalDataSourceStatusEventArgs( );
			this.OnUpdated( statusArgs );
		}

		/// <summary>
		/// Performs a delete of the data with the source
		/// </summary>
		/// <param name="keys">The keys used to find the original value</param>
		/// <param name="oldValues">The old values</param>
		/// <param name="callback">An async callback</param>
		public override void Delete( IDictionary keys, IDictionary oldValues, DataSourceViewOperationCallback callback )
		{
			// Same sequence as Insert: validate, Deleting (can cancel), original Delete, then
			// Deleted with the outcome.
			this.ValidateCommand( "Delete" );

			var view = this.DataView;
			var originalDataSource = this.OriginalDataSource;
			var originalDataSourceView = this.OriginalDataSourceView;

			var args = new WebHierarchicalDataSourceDeleteEventArgs( view, originalDataSource );
			this.OnDeleting( args );

			if ( args.Cancel )
				return;

			WebHierarchicalDataSourceStatusEventArgs statusArgs = null;

			try
			{
				originalDataSourceView.Delete( keys, oldValues, callback );
			}
			catch ( Exception ex )
			{
				statusArgs = new WebHierarchicalDataSourceStatusEventArgs( ex );
				this.OnDeleted( statusArgs );

				if ( ! statusArgs.ExceptionHandled )
					throw;

				return;
			}

			statusArgs = new WebHierarchicalDataSourceStatusEventArgs( );
			this.OnDeleted( statusArgs );
		}

		/// <summary>
		/// Checks the links in the order they depend on one another, so the message names the first
		/// missing one. For example, a data view that is found but whose DataSourceID matches no
		/// control gives "can not find DataSource" with that ID.
		/// </summary>
		private void ValidateCommand( string commandName )
		{
			if ( this.DataView == null )
				throw new Exception( string.Format( "Error executing {0}, can not find DataView {1}", commandName, this.Name ) );

			if ( this.OriginalDataSource == null )
				throw new Exception( string.Format( "Error executing {0}, can not find DataSource {1}", commandName, this.DataView.DataSourceID ) );

			if ( this.OriginalDataSourceView == null )
				throw new Exception( string.Format( "Error executing {0}, can not retrieve DataSourceView of DataSource {1}", commandName, this.DataView.DataSourceID ) );
		}

		#region Events
		/// <summary>
		/// The events keep their handlers in the inherited Events list under the static keys rather
		/// than in delegate fields.
		/// </summary>
		public event EventHandler<WebHierarchicalDataSourceStatusEventArgs> Deleted
		{
			add
			{
				this.Events.AddHandler( EventDeleted, value );
			}

			remove
			{
				this.Events.RemoveHandler( EventDeleted, value );
			}
		}

		public event EventHandler<WebHierarchicalDataSourceDeleteEventArgs> Deleting
		{
			add
			{
				this.Events.AddHandler( EventDeleting, value );
			}

			remove
			{
				this.Events.RemoveHandler( EventDeleting, value );
			}
		}

		public event EventHandler<WebHierarchicalDataSourceStatusEventArgs> Inserted
		{
			add
			{
				this.Events.AddHandler( EventInserted, value );
			}

			remove
			{
				this.Events.RemoveHandler( EventInserted, value );
			}
		}

		public event EventHandler<WebHierarchicalDataSourceInsertEventArgs> Inserting
		{
			add
			{
				this.Events.AddHandler( EventInserting, value );
			}

			remove
			{
				this.Events.RemoveHandler( EventInserting, value );
			}
		}

		public event EventHandler<WebHierarchicalDataSourceStatusEventArgs> Updated
		{
			add
			{
				this.Events.AddHandler( EventUpdated, value );
			}

			remove
			{
				this.Events.RemoveHandler( EventUpdated, value );
			}
		}

		public event EventHandler<WebHierarchicalDataSourceUpdateEventArgs> Updating
		{
			add
			{
				this.Events.AddHandler( EventUpdating, value );
			}

			remove
			{
				this.Events.RemoveHandler( EventUpdating, value );
			}
		}
		#endregion

		/// <summary>
		/// Each On* method reads the combined delegate for its key and casts it to the handler type
		/// its add accessor stores. Nothing is invoked when no handler is attached.
		/// </summary>
		protected virtual void OnDeleted( WebHierarchicalDataSourceStatusEventArgs e )
		{
			var eventHandler = (EventHandler<WebHierarchicalDataSourceStatusEventArgs>)this.Events[WebHierarchicalFlatDataSourceView.EventDeleted];
			if ( null != eventHandler )
				eventHandler( this, e );
		}
		protected virtual void OnDeleting( WebHierarchicalDataSourceDeleteEventArgs e )
		{
			var eventHandler = (EventHandler<WebHierarchicalDataSourceDeleteEventArgs>)this.Events[WebHierarchicalFlatDataSourceView.EventDeleting];
			if ( null != eventHandler )
				eventHandler( this, e );
		}
		protected virtual void OnInserted( WebHierarchicalDataSourceStatusEventArgs e )
		{
			var eventHandler = (EventHandler<WebHierarchicalDataSourceStatusEventArgs>)this.Events[WebHierarchicalFlatDataSourceView.EventInserted];
			if ( null != eventHandler )
				eventHandler( this, e );
		}
		protected virtual void OnInserting( WebHierarchicalDataSourceInsertEventArgs e )
		{
			var eventHandler = (EventHandler<WebHierarchicalDataSourceInsertEventArgs>)this.Events[WebHierarchicalFlatDataSourceView.EventInserting];
			if ( null != eventHandler )
				eventHandler( this, e );
		}
		protected virtual void OnUpdated( WebHierarchicalDataSourceStatusEventArgs e )
		{
			var eventHandler = (EventHandler<WebHierarchicalDataSourceStatusEventArgs>)this.Events[WebHierarchicalFlatDataSourceView.EventUpdated];
			if ( null != eventHandler )
				eventHandler( this, e );
		}
		protected virtual void OnUpdating( WebHierarchicalDataSourceUpdateEventArgs e )
		{
			var eventHandler = (EventHandler<WebHierarchicalDataSourceUpdateEventArgs>)this.Events[WebHierarchicalFlatDataSourceView.EventUpdating];
			if ( null != eventHandler )
				eventHandler( this, e );
		}

	}
	#endregion //WebHierarchicalFlatDataSourceView

	/// <summary>
	/// One node of the hierarchy, in one of two modes. The record constructor sets the record,
	/// item, view ID and child relations. The path constructor stores only a path; GetChildren
	/// parses it to set the view ID and relations, while record and item stay null.
	/// </summary>
	public class WebHierarchyData : IHierarchyData, ICustomTypeDescriptor
	{
		#region Constructors & Private fields
		
		private DataRecord _dataRecord;
		private object _dataItem;
		private string _path;
		private string _viewId;
		private List<DataRelation> _relations;
		private WebHierarchicalDataSource _ownerDataSource;

		/// <summary>
		/// Path format: the view ID and parent values are joined by '/', any '/' inside a value
		/// becomes SLASH_PLACE_HOLDER, and the value groups of successive relations are joined by
		/// RELATION_PATH_SEPARATOR.
		/// </summary>
		const char PATH_SEPARATOR = '/';
		const string SLASH_PLACE_HOLDER = "~!~";
		const string RELATION_PATH_SEPARATOR = "~/~";

		public WebHierarchyData(DataRecord dataRecord, string viewId, WebHierarchicalDataSource ownerDataSource)
		{
			this._dataRecord = dataRecord;
			this._dataItem = dataRecord.DataItem;
			this._viewId = viewId;
			this._ownerDataSource = ownerDataSource;
			// Relations in which this record's view is the parent; HasChildren, Path and
			// GetChildren all iterate them in this order.
			this._relations = ownerDataSource.DataRelations.FindByParentDataViewID(viewId);
		}

		public WebHierarchyData(string viewPath, WebHierarchicalDataSource ownerDataSource)
		{
			this._path = viewPath;
			this._ownerDataSource = ownerDataSource;
		}

		#endregion //Constructors & Private fields


		#region Properties
		protected List<DataRelation> Relations
		{
			get{ return this._relations; }
		}

		protected WebHierarchicalDataSource OwnerDataSource
		{
			get{ return this._ownerDataSource; }
		}


		#endregion //Properties

		#region Overrides
		/// <summary>
		/// Returns true at the first cached child record, in any relation, whose child-column
		/// values match this record's parent-column values. Relations whose child view has no
		/// cached records are skipped.
		/// </summary>
		public virtual bool HasChildren
		{
			get 
			{
				foreach (DataRelation dataRelation in this._relations)
				{
					DataRecordCollection childRecords = _ownerDataSource.GetCached(dataRelation.ChildDataViewID);

					if (null != childRecords)
					{
						string[] columns = dataRelation.ChildColumns;
						object[] currentParentValues = this._dataRecord.GetValues(dataRelation.ParentColumns);

						foreach (DataRecord childRecord in childRecords)
						{
							object[] childColumnValues = childRecord.GetValues(columns);
							if (AreEqual(currentParentValues, childColumnValues))
								return true;
						}
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Compares element by element with DataBot.Compare. Different lengths, or a comparison
		/// that throws, count as not equal. For example, {1,"a"} and {1,"a"} are equal, while {1}
		/// and {1,2} are not.
		/// </summary>
		private bool AreEqual(object[] arr1, object[] arr2)
		{
			if (arr1.Length != arr2.Length)
				return false;

			for (int i = 0; i < arr1.Length; i++)
			{
				try
				{
					if (DataBot.Compare(arr2[i], arr1[i]) != 0)
						return false;
				}
				catch
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns a stored path unchanged. Otherwise it returns null for a record with no child
		/// relations, or builds a path from the record's parent-column values, with a null value
		/// giving an empty string.
		/// </summary>
		public string Path
		{
			get 
			{
				if (_path != null)
					return _path;

				if (this._relations.Count == 0)
					return null;

				string retPath = "";
				
				foreach (DataRelation dataRelation in this._relations)
				{

					string[] currentPathColumnValues = new String[dataRelation.ParentColumns.Length];
					for ( int i = 0; i < currentPathColumnValues.Length; i++ )
					{
						object columnValue = this._dataRecord.GetValue( dataRelation.ParentColumns[i] );
						currentPathColumnValues[i] = (null == columnValue) ? String.Empty : columnValue.ToString().Replace( PATH_SEPARATOR.ToString(), SLASH_PLACE_HOLDER);
					}

					if ( retPath.Length > 0 )
						retPath = retPath + RELATION_PATH_SEPARATOR;

					// Example: view "Orders", with a first relation whose values are 5 and "a/b"
					// and a second whose value is 7, gives "Orders/5/a~!~b~/~7".
					retPath = retPath + string.Join( PATH_SEPARATOR.ToString(), currentPathColumnValues );
				}

				return String.Format("{0}{1}{2}", _viewId, PATH_SEPARATOR, retPath);
			}
		}

		public object Item
		{
			get{ return this._dataItem; }
		}

		public string Type
		{
			get{ return this._viewId; }
		}

		/// <summary>
		/// For a path-backed node, the path is parsed into the view ID, the relations and the
		/// parent values for each relation; a record-backed node reads the values from its record
		/// instead. Matching child records are wrapped as new nodes.
		/// </summary>
		public virtual IHierarchicalEnumerable GetChildren()
		{
			WebHierarchicalEnumerable retObj = new WebHierarchicalEnumerable();
			object[] parentColumnsValuesArr = null; ;

			string wrkPath = _path;
			List<string> relationsArr = new List<string>();

			if ( !String.IsNullOrEmpty(_path) )
			{
				//parse path
				int relationPathSeparatorPos;
				// Splits on the relation separator: "Orders/5/a~!~b~/~7" yields the segments
				// "Orders/5/a~!~b" and "7".
				while ( (relationPathSeparatorPos = wrkPath.IndexOf(RELATION_PATH_SEPARATOR)) > -1 )
				{
					relationsArr.Add(wrkPath.Substring(0, relationPathSeparatorPos));
					wrkPath = wrkPath.Substring(relationPathSeparatorPos + RELATION_PATH_SEPARATOR.Length);
				}
				relationsArr.Add(wrkPath);
				
				// In the first segment, part 0 is the view ID and the remaining parts are the
				// first relation's values, with placeholders restored: "Orders", then "5" and
				// "a/b". A segment with no '/' has no values and is rejected.
				string[] pathParts = relationsArr[0].Split('/');
				if ( pathParts.Length < 2 )
					throw new Exception( String.Format("Error resolving path: {0}", _path) );

				this._viewId = pathParts[0];
				parentColumnsValuesArr = new object[pathParts.Length - 1];	
				
				for (int i = 1; i < pathParts.Length; i++)
				{
					parentColumnsValuesArr[i-1] = pathParts[i].Replace(SLASH_PLACE_HOLDER, PATH_SEPARATOR.ToString());
				}
				
				// Replaces the relations with those of the view ID just parsed, because a
				// path-backed node has none of its own.
				this._relations = this._ownerDataSource.DataRelations.FindByParentDataViewID(_viewId);
			}

			// k is the index of the relation, and so of the path segment that supplies its parent
			// values; segment 0 is already parsed above.
			int k = 0;
			foreach (DataRelation dataRelation in this._relations)
			{
				DataRecordCollection childRecords = _ownerDataSource.GetCached(dataRelation.ChildDataViewID);
				if (null != childRecords)
				{
					string[] columns = dataRelation.ChildColumns;

					// A record takes priority over the path. Without a record, relation 0 uses the
					// values parsed above, and relation k uses segment k, such as "7" for k = 1.
					if (null != this._dataRecord)
						parentColumnsValuesArr = this._dataRecord.GetValues(dataRelation.ParentColumns);
					else if ( k > 0 && relationsArr[k] != null )
					{
						string[] currentPathParts = relationsArr[k].Split(PATH_SEPARATOR);
						parentColumnsValuesArr = new object[currentPathParts.Length];
						for ( int i = 0; i < currentPathParts.Length; i++ )
						{
							parentColumnsValuesArr[i] = currentPathParts[i].Replace( SLASH_PLACE_HOLDER, PATH_SEPARATOR.ToString() );
						}
					}

					// The adapter kind selects the node type. Nodes from a data-reader adapter are
					// also given the adapter's schema.
					if ( childRecords.OwnerAdapter is DataReaderDataSourceAdapter )
					{
						foreach (DataRecord childRecord in childRecords)
						{
							object[] childColumnValues = childRecord.GetValues(columns);
							if (AreEqual(parentColumnsValuesArr, childColumnValues))
								retObj.Add(new DataReaderWebHierarchyData(childRecord, dataRelation.ChildDataViewID, _ownerDataSource, childRecords.OwnerAdapter.Schema ));
						}
					}
					else
					{	
						foreach (DataRecord childRecord in childRecords)
						{
							object[] childColumnValues = childRecord.GetValues(columns);
							if (AreEqual(parentColumnsValuesArr, childColumnValues))
								retObj.Add(new WebHierarchyData(childRecord, dataRelation.ChildDataViewID, _ownerDataSource));
						}
					}
				}
				// k advances for every relation, including ones without cached records, so that
				// segment k still belongs to relation k.
				k++;
			}

			return retObj;
		}

		/// <summary>
		/// Always returns null, so a node does not expose its parent.
		/// </summary>
		public IHierarchyData GetParent()
		{
			WebHierarchicalEnumerable retObj = new WebHierarchicalEnumerable();
			return null;
		}

		/// <summary>
		/// The descriptor members return empty values or null, except the property members, which
		/// describe the wrapped item.
		/// </summary>
		System.ComponentModel.AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return System.ComponentModel.AttributeCollection.Empty;
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return this.GetType().Name;
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return null;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return null;
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			// Wraps the default property that TypeDescriptor reports for the item, so reading it
			// goes through the node to the item.
			return new WebHierarchyDataPropertyDescriptor(TypeDescriptor.GetDefaultProperty(_dataItem));
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return null;
		}

		/// <summary>
		/// Wraps each property TypeDescriptor reports for the item, so a binding by field name
		/// resolves through the node. The attributes argument is not passed on.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> list = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(_dataItem))
			{
				list.Add(new WebHierarchyDataPropertyDescriptor(prop));
			}
			return new PropertyDescriptorCollection(list.ToArray());
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(null);
		}

		/// <summary>
		/// Returns the node for wrapped descriptors, since those descriptors unwrap to Item
		/// themselves; any other descriptor gets null.
		/// </summary>
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			if (pd is WebHierarchyDataPropertyDescriptor )
				return this;

			return null;
		}

		public override string ToString()
		{
			return this.Item.ToString( );
		}
		#endregion //Overrides

	}
}
