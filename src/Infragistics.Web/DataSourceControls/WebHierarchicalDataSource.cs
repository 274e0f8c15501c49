using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;

using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Drawing;

using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Security.Permissions;
using Infragistics.Web.UI.Framework;
using Infragistics.Web;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Data;

namespace Infragistics.Web.UI.DataSourceControls
{
    /// <summary>
    /// Builds one parent-child tree out of the DataViews collection by following DataRelations.
    /// Flat access goes through IDataSource, which keeps one cached view object per view ID.
    /// Hierarchical access goes through IHierarchicalDataSource. Records loaded during a
    /// hierarchical select are cached per view ID until the next select clears them.
    /// </summary>
    [ParseChildren(true)]
    [LicenseProvider(typeof(Infragistics.Web.UI.Framework.UltraLicenseProvider))]
    [DesignerAttribute("Infragistics.Web.UI.Design.HierarchicalDataSourceDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [ToolboxBitmap(typeof(WebHierarchicalDataSource), "WebHierarchicalDataSource.png")]
    [ToolboxData("<{0}:WebHierarchicalDataSource runat=server></{0}:WebHierarchicalDataSource>")]
    [UltraLicense("WebHierarchicalDataSource")]
    [AspNetHostingPermission(SecurityAction.Demand,
        Level = AspNetHostingPermissionLevel.Minimal)]
    public class WebHierarchicalDataSource : FlatDataBoundControl, IHierarchicalSchemaProvider, IHierarchicalDataSource, IDataSource, IUltraLicensedComponent
    {
        #region Fields

        private DataRelationCollection _dataRelations;
        private DataViewCollection _dataViews;

        /// <summary>
        /// Keyed by DataView ID, with DataRecordCollection values. Filled on demand by GetCached
        /// and emptied at the start of each hierarchical Select.
        /// </summary>
        private Hashtable _cachedDataRecords;
        /// <summary>
        /// Created lazily, and holds one flat view per ID so that its event hooks are attached
        /// once.
        /// </summary>
        private Dictionary<string, WebHierarchicalFlatDataSourceView> _flatViews;

        private UltraLicense license;

        #region Event Keys

        // Do not change this field-level documentation comment; it exists to tell
        // tool developers that this is a developer-only event.  Refer to the event
        // declaration for the synchronization comment.
        /// <summary>
        /// Identifies the <see cref="DataSourceChanged"/> event.
        /// </summary>
        private static readonly object EventDataSourceChanged = new object();

        /// <summary>
        /// Identifies the <see cref="Deleted"/> event.
        /// </summary>
        private static readonly object EventDeleted = new object();

        /// <summary>
        /// Identifies the <see cref="Deleting"/> event.
        /// </summary>
        private static readonly object EventDeleting = new object();

        /// <summary>
        /// Identifies the <see cref="Inserted"/> event.
        /// </summary>
        private static readonly object EventInserted = new object();

        /// <summary>
        /// Identifies the <see cref="Inserting"/> event.
        /// </summary>
        private static readonly object EventInserting = new object();

        /// <summary>
        /// Identifies the <see cref="Updated"/> event.
        /// </summary>
        private static readonly object EventUpdated = new object();

        /// <summary>
        /// Identifies the <see cref="Updating"/> event.
        /// </summary>
        private static readonly object EventUpdating = new object();

        /// <summary>
        /// Identifies the <see cref="ViewStateLoaded"/> event.
        /// </summary>
        private static readonly object EventViewStateLoaded = new object();

        #endregion // Event Keys

        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Instantiates a new instance of <b>WebHierarchicalDataSource</b>.
        /// </summary>
        public WebHierarchicalDataSource()
        {
            // Created eagerly because the cache helpers use it without a null check.
            _cachedDataRecords = new Hashtable();

            // Only a NullReferenceException is swallowed here, which leaves license null. Any
            // other exception from the lookup escapes the constructor.
            try
            {
                this.license = UltraLicenseProvider.GetLicense(this);
            }
            catch (NullReferenceException)
            {
                // if we are in VWD, we will certainly hit a NRE caught here - do nothing and leave 
                // the license null
            }
        }

        #endregion //Constructor

        #region Methods

        #region Public Methods

        #region GetViewNames

        /// <summary>
        /// Gets a <see cref="ICollection"/> of view names for the <see cref="WebHierarchicalDataSource"/> object.
        /// </summary>
        /// <returns>
        /// A <b>ICollection</b> of view names.
        /// </returns>
        ICollection IDataSource.GetViewNames()
        {
            // Names are returned in DataViews order.
            ArrayList viewIds = new ArrayList();

            foreach (DataView dataView in DataViews)
            {
                viewIds.Add(dataView.ID);
            }

            return viewIds;
        }

        #endregion //GetViewNames

        #region GetView

        /// <summary>
        /// Gets the <see cref="System.Web.UI.DataSourceView"/> object for the specifice dataView name.
        /// </summary>
        /// <param name="viewName">The name of the view to retrieve.</param>
        /// <returns>
        /// The named <b>DataSourceView</b> object.
        /// </returns>
        DataSourceView IDataSource.GetView(string viewName)
        {
            // At least one view is required, even when an empty name falls back to RootDataViewID.
            if (DataViews.Count == 0)
            {
                throw new Exception(SR.GetString("EX_NoDataViewAdded"));
            }

            // An empty name selects RootDataViewID, which is itself empty when it has never been
            // set.
            if (viewName.Length > 0)
            {
                return GetFlatView(viewName);
            }
            else
            {
                return GetFlatView(RootDataViewID);
            }
        }

        #endregion // GetView

        #region GetHierarchicalView

        /// <summary>
        /// Gets the <see cref="HierarchicalDataSourceView"/> based on the specified view path.
        /// </summary>
        /// <param name="viewPath">
        /// A relative or absolute <see cref="IHierarchyData"/> for the <see cref="RootDataViewID"/>.
        /// </param>
        /// <returns>
        /// The <see cref="HierarchicalDataSourceView"/> results object based on the <i>viewPath</i> value.
        /// </returns>
        HierarchicalDataSourceView IHierarchicalDataSource.GetHierarchicalView(string viewPath)
        {
            if (DataViews.Count == 0)
            {
                throw new Exception(SR.GetString("EX_NoDataViewAdded"));
            }

            return GetHierarchicalView(viewPath);
        }

        #endregion GetHierarchicalView

        #endregion // GetView

        #region Protected Methods

        #region GetDataSourceView

        /// <summary>
        /// Gets the specific data view using the <i>viewID</i>.
        /// </summary>
        /// <param name="dataViewID">
        /// The view name to get.
        /// </param>
        /// <returns></returns>
        private WebHierarchicalFlatDataSourceView GetFlatView(string dataViewID)
        {
            if (_flatViews == null)
            {
                _flatViews = new Dictionary<string, WebHierarchicalFlatDataSourceView>();
            }

            // Reusing the view means its handlers are attached only once, so each operation
            // reaches the page events a single time.
            if (!_flatViews.ContainsKey(dataViewID))
            {
                WebHierarchicalFlatDataSourceView view = new WebHierarchicalFlatDataSourceView(this, dataViewID);
                // The view's events are rerouted through this control, so page code subscribes
                // here rather than on each view.
                view.Deleted += new EventHandler<WebHierarchicalDataSourceStatusEventArgs>(flatView_Deleted);
                view.Deleting += new EventHandler<WebHierarchicalDataSourceDeleteEventArgs>(flatView_Deleting);
                view.Inserted += new EventHandler<WebHierarchicalDataSourceStatusEventArgs>(flatView_Inserted);
                view.Inserting += new EventHandler<WebHierarchicalDataSourceInsertEventArgs>(flatView_Inserting);
                view.Updated += new EventHandler<WebHierarchicalDataSourceStatusEventArgs>(flatView_Updated);
                view.Updating += new EventHandler<WebHierarchicalDataSourceUpdateEventArgs>(flatView_Updating);

                _flatViews.Add(dataViewID, view);
            }

            return _flatViews[dataViewID];
        }

        /// <summary>
        /// Gets the view using the view path and specified rootDataViewID.
        /// </summary>
        /// <param name="viewPath">The relative or absolute <see cref="IHierarchyData"/> for the <paramref name="rootViewId"/>.</param>
        /// <param name="rootViewId">The rootViewId to use if the <paramref name="rootViewId"/> is not specified.</param>
        /// <returns></returns>
        internal protected WebHierarchicalDataSourceView GetHierarchicalView(string viewPath, string rootViewId)
        {
            // A new view is created on every call, and rootViewId is fixed when it is created.
            return new WebHierarchicalDataSourceView(this, viewPath, rootViewId);
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <param name="viewPath"></param>
        /// <returns></returns>
        private WebHierarchicalDataSourceView GetHierarchicalView(string viewPath)
        {
            // We have to pass the root view ID ourselves here. If we pass in null, it ends up
            // using the current value of RootDataViewID which in effect defeats the caching of the view.
            return GetHierarchicalView(viewPath, this.RootDataViewID);
        }

        #endregion // GetDataSourceView

        #endregion // Protected Methods

        #region Protected Methods

        /// <summary>
        /// Saves the view state.
        /// </summary>
        /// <returns></returns>
        protected override object SaveViewState()
        {
            // The order of the three entries is the contract with LoadViewState, which reads them
            // back by index 0, 1 and 2.
            return new ArrayList {
                base.SaveViewState(),
                ((IStateManager)DataViews).SaveViewState(),
                ((IStateManager)DataRelations).SaveViewState()};
        }

        /// <summary>
        /// Loads the view state.
        /// </summary>
        /// <param name="savedState"></param>
        protected override void LoadViewState(Object savedState)
        {
            ArrayList state = savedState as ArrayList;

            // State of any other shape is ignored entirely, and the collections keep what markup
            // declared. The run bot and ViewStateLoaded still run either way.
            if (state != null && state.Count == 3)
            {
                base.LoadViewState(state[0]);
                ((IStateManager)DataViews).LoadViewState(state[1]);
                ((IStateManager)DataRelations).LoadViewState(state[2]);
            }

            // Runs after the collections are restored and before the ViewStateLoaded handlers, so
            // those handlers see the loaded DataViews and DataRelations.
            this.RunBot.HandleLoadViewState();

            EventHandler<EventArgs> handler = (EventHandler<EventArgs>)Events[EventViewStateLoaded];
            if (handler != null)
                handler(this, new EventArgs());
        }

        /// <summary>
        /// Tracks the view state changes.
        /// </summary>
        protected override void TrackViewState()
        {
            // Base tracking starts first, then the two collections. Changes made after this point
            // are what SaveViewState persists.
            base.TrackViewState();

            ((IStateManager)DataViews).TrackViewState();
            ((IStateManager)DataRelations).TrackViewState();
        }

        #endregion // Protected Methods

        #region Public Methods

        #region GetViewSchema

        /// <summary>
        /// Gets the data schema for the specified <paramref name="dataMember"/> view.
        /// </summary>
        /// <param name="dataMember">The identifier of the view of which to retrieve the schema.</param>
        /// <returns>A collection of specified field information.</returns>
        public DataFieldCollection GetViewSchema(string dataMember)
        {
            DataFieldCollection schema = new DataFieldCollection();

            // Throws when the ID is unknown or the view has neither DataSourceID nor DataSource.
            DataSourceObjectView objView = GetDataSourceObjectView(dataMember);

            // The schema must be initialised before it is read. Empty select arguments are used.
            objView.DataAdapter.InitSchema(DataSourceSelectArguments.Empty);

            foreach (DataField field in objView.DataAdapter.Schema)
            {
                // The returned collection is new, but the field objects are the same instances the
                // adapter holds.
                schema.Add(field);
            }

            return schema;
        }


        /// <summary>
        /// Gets a hierarchical schema representing the schema of all DataViews in a view.
        /// <param name="maxDepth">The maximum number of child DataViews to include in the hierarchical schema. The rootDataViewID is considered depth 0.</param>
        /// </summary>
        /// <returns></returns>
        public List<IHierarchicalSchemaView> GetHierarchicalSchema(int maxDepth)
        {
            // A null handler makes each view's fields come from its data source adapter, which
            // must therefore be resolvable.
            return GetHierarchicalSchema(maxDepth, null);
        }

        #endregion // GetViewSchema

        #region GetHierarchicalSchema

        internal List<IHierarchicalSchemaView> GetHierarchicalSchema(int maxDepth, GetDataViewFieldsHandler getDataViewFieldsHandler)
        {
            // The capacity is only a hint. Only the root views go into this list, and their
            // descendants nest inside ChildViews.
            List<IHierarchicalSchemaView> hierarchicalViews = new List<IHierarchicalSchemaView>(DataViews.Count);

            foreach (DataView dataView in GetRootDataViews())
            {
                // Discover the child views
                AddHierarchicalSchemaView(hierarchicalViews, dataView, 0, maxDepth, getDataViewFieldsHandler);
            }

            return hierarchicalViews;
        }

        /// <summary>
        /// A negative maxDepth means no limit. With maxDepth 1, the roots (depth 0) and their
        /// direct children (depth 1) are kept, and grandchildren (depth 2) are dropped together
        /// with their subtrees.
        /// </summary>
        internal void AddHierarchicalSchemaView(List<IHierarchicalSchemaView> views, DataView dataView, int depth, int maxDepth,
            GetDataViewFieldsHandler getDataViewFieldsHandler)
        {
            // To conserve memory, drop child views in excess of max depth.
            if (maxDepth > -1 && depth > maxDepth)
                return;

            // Create the DataView schema
            HierarchicalSchemaView view = new HierarchicalSchemaView();
            view.DataMember = dataView.ID;
            // Copy the list of data fields
            DataFieldCollection fields;
            // A handler supplied by the caller replaces the adapter lookup, so no data source has
            // to be resolved to build the schema.
            if (getDataViewFieldsHandler != null)
            {
                fields = getDataViewFieldsHandler(dataView);
            }
            else
            {
                DataSourceObjectView objView = GetDataSourceObjectView(dataView.ID);
                objView.DataAdapter.InitSchema(DataSourceSelectArguments.Empty);
                fields = objView.DataAdapter.Schema;
            }
            foreach (DataField field in fields)
                view.Fields.Add(field);

            // Add the primary keys from the parent relation
            List<DataRelation> parentRelations = DataRelations.FindByParentDataViewID(dataView.ID);
            // Only the first relation in which this view is the parent supplies the key. Its
            // ParentColumns are looked up by name among this view's own fields.
            if (parentRelations.Count > 0)
            {
                // Assume it's the same the child relation has N parents one level up

                DataRelation parentDataRelation = parentRelations[0];
                DataField[] primaryKeys = new DataField[parentDataRelation.ParentColumns.Length];
                for (int i = 0; i < primaryKeys.Length; i++)
                    primaryKeys[i] = view.Fields[parentDataRelation.ParentColumns[i]];
                view.PrimaryKey = primaryKeys;
            }

            // Only this view goes into the caller's list. Its children are added to this view's
            // own ChildViews.
            views.Add(view);


            // Loop through all the child relations to find the child views
            foreach (string childViewID in GetChildDataViewIDs(dataView.ID))
            {
                // GetChildDataViewIDs has already thrown for unknown child IDs, so childView is
                // found here.
                DataView childView = DataViews.FindByID(childViewID);

                // Specifying a self-referential relation would produce a nasty
                // recursive situation. In that case we just flag the SelfReference
                // property on the parent view. 
                if (dataView.Equals(childView))
                {
                    view.IsSelfReference = true;
                }
                else
                {
                    AddHierarchicalSchemaView(view.ChildViews, childView, depth + 1, maxDepth, getDataViewFieldsHandler);
                }
            }
        }

        /// <summary>
        /// Returns the fields for a view, used in place of reading that view's adapter schema.
        /// </summary>
        internal delegate DataFieldCollection GetDataViewFieldsHandler(DataView dataView);

        #endregion // GetHierarchicalSchema

        /// <summary>
        /// Finds the root data viewIDs.
        /// </summary>
        /// <returns></returns>
        public List<string> GetRootDataViewIDs()
        {
            // Assume all views are root data views, then take the child
            // data views out of the list using the relations.
            List<string> rootDataViewIDs = new List<string>(DataViews.Count);

            // Example: with views A, B and C and relations A→B, B→C and C→C, only A is a root. The
            // self-relation keeps nothing out, but B→C removes C. A view related only to itself
            // stays a root. Circular relations A→B and B→A leave no roots at all.
            foreach (DataView dataView in DataViews)
            {
                rootDataViewIDs.Add(dataView.ID);
            }

            foreach (DataRelation dataRelation in DataRelations)
            {
                if (!dataRelation.IsSelfReferencing)
                {
                    // Remove drops the first matching ID. A view that is the child in several
                    // relations is removed once, and later removals of it do nothing.
                    rootDataViewIDs.Remove(dataRelation.ChildDataViewID);
                }
            }

            return rootDataViewIDs;
        }

        /// <summary>
        /// Finds the root data views.
        /// </summary>
        /// <returns></returns>
        public List<DataView> GetRootDataViews()
        {
            List<string> rootDataViewIDs = GetRootDataViewIDs();
            List<DataView> rootDataViews = new List<DataView>(rootDataViewIDs.Count);

            // Iterating DataViews instead of the ID list keeps the collection's order and yields
            // the DataView objects themselves.
            foreach (DataView dataView in DataViews)
            {
                if (rootDataViewIDs.Contains(dataView.ID))
                {
                    rootDataViews.Add(dataView);
                }
            }

            return rootDataViews;
        }

        /// <summary>
        /// Gets the list of child data viewIDs for the specified parent data viewID
        /// </summary>
        /// <param name="parentDataViewID"></param>
        /// <returns></returns>
        public List<string> GetChildDataViewIDs(string parentDataViewID)
        {
            List<string> childDataViewIDs = new List<string>(DataViews.Count);
            foreach (DataRelation dataRelation in DataRelations)
            {
                // Self-referencing relations are included, so callers must handle a child that
                // equals the parent.
                if (dataRelation.ParentDataViewID == parentDataViewID)
                {
                    if (DataViews.FindByID(dataRelation.ChildDataViewID) != null)
                    {
                        childDataViewIDs.Add(dataRelation.ChildDataViewID);
                    }
                    else
                    {
                        // A relation whose child view does not exist is a configuration error. It
                        // is reported with this control's ID and the missing child ID.
                        throw new Exception(string.Format(SR.GetString("EX_InvalidDataRelation"), this.ID, dataRelation.ChildDataViewID));
                    }
                }
            }
            return childDataViewIDs;
        }

        /// <summary>
        /// Removes the target view and every view below it, plus the relation from parentDataViewID
        /// to the target. If target and parent are the same view, only that self-relation is
        /// removed. The view itself stays and its children are not revisited. Example: a child
        /// self-relation on "Emp" leads to RemoveDataViewSubTree("Emp", "Emp"), which drops only
        /// the relation. This is what keeps self-relations from recursing forever.
        /// </summary>
        public void RemoveDataViewSubTree(string targetDataViewID, string parentDataViewID)
        {
            // If the target ID is unknown, nothing is removed, not even a relation that names it.
            DataView targetDataView = _dataViews.FindByID(targetDataViewID);
            if (targetDataView == null)
            {
                return;
            }

            // Children are removed before the target, so deeper views go first. The child
            // relations are collected first because the recursive calls remove relations from
            // this same collection.
            List<DataRelation> childRelations = new List<DataRelation>();
            for (int i = 0; i < _dataRelations.Count; i++)
            {
                DataRelation dr = _dataRelations[i];
                if (dr.ParentDataViewID == targetDataViewID
                    && dr.ParentDataViewID != parentDataViewID)
                {
                    childRelations.Add(dr);
                }
            }
            foreach (DataRelation dr in childRelations)
            {
                RemoveDataViewSubTree(dr.ChildDataViewID, dr.ParentDataViewID);
            }

            // Null when parentDataViewID has no relation to the target, for example on a top-level
            // call with an unrelated parent.
            DataRelation foundDataRelation = _dataRelations.Find(parentDataViewID, targetDataViewID);

            if (foundDataRelation != null)
            {
                _dataRelations.Remove(foundDataRelation);
            }
            if (targetDataViewID != parentDataViewID)
            {
                _dataViews.Remove(targetDataView);
            }
        }

        #endregion // Public Methods

        #endregion // Methods

        #region Properties

        #region Hidden Properties

        #region FlatDataBoundControl

        #region AccessKey

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value>String</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string AccessKey
        {
            get
            {
                return base.AccessKey;
            }
        }

        #endregion // AccessKey

        #region BackColor

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
        }

        #endregion // BackColor

        #region BorderColor

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BorderColor
        {
            get
            {
                return base.BorderColor;
            }
        }

        #endregion // BackColor

        #region BorderStyle

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value>Style</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
        }

        #endregion // BorderStyle

        #region BorderWidth

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Unit BorderWidth
        {
            get
            {
                return base.BorderWidth;
            }
        }

        #endregion // BorderWidth

        #region CssClass

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string CssClass
        {
            get
            {
                return base.CssClass;
            }
        }

        #endregion // CssClass

        #region Enabled

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
        }

        #endregion // Enabled

        #region EnableViewState

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableViewState
        {
            get
            {
                return base.EnableViewState;
            }
        }

        #endregion // EnableViewState

        #region Font

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override FontInfo Font
        {
            get
            {
                return base.Font;
            }
        }

        #endregion // Font

        #region ForeColor

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
        }

        #endregion // ForeColor

        #region Height

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Unit Height
        {
            get
            {
                return base.Height;
            }
        }

        #endregion // Height

        #region TabIndex

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value>Byte</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Int16 TabIndex
        {
            get
            {
                return base.TabIndex;
            }
        }

        #endregion // TabIndex

        #region ToolTip

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToolTip
        {
            get
            {
                return base.ToolTip;
            }
        }

        #endregion // ToolTip

        #region Visible

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
        }

        #endregion // Visible

        #region Width

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Unit Width
        {
            get
            {
                return base.Width;
            }
        }

        #endregion // Width

        #region EnableTheming

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableTheming
        {
            get
            {
                return base.EnableTheming;
            }
        }

        #endregion // EnableTheming

        #region SkinID

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string SkinID
        {
            get
            {
                return base.SkinID;
            }
        }

        #endregion // SkinID

        #region DataSourceID

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string DataSourceID
        {
            get
            {
                return base.DataSourceID;
            }
            set
            {
                base.DataSourceID = value;
            }
        }

        #endregion // DataSourceID

        #region DataMember

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string DataMember
        {
            get
            {
                return base.DataMember;
            }
            set
            {
                base.DataMember = value;
            }
        }

        #endregion // DataMember

        #region DataKeyFields

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string DataKeyFields
        {
            get
            {
                return base.DataKeyFields;
            }
            set
            {
                base.DataKeyFields = value;
            }
        }

        #endregion // DataKeyFields

        #region StyleSetName

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string StyleSetName
        {
            get
            {
                return base.StyleSetName;
            }
            set
            {
                base.StyleSetName = value;
            }
        }

        #endregion // StyleSetName

        #region StyleSetPath

        /// <summary>
        /// Overridden. Not supported. This property is Hidden.
        /// </summary>
        /// <value></value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string StyleSetPath
        {
            get
            {
                return base.StyleSetPath;
            }
            set
            {
                base.StyleSetPath = value;
            }
        }

        #endregion // StyleSetPath

        #endregion // FlatDataBoundControl

        #endregion // Hidden Properties

        #region Public Properties

        #region DataSourceChanged

        /// <summary>
        /// Event that signals that the data source of the data source view has changed.
        /// </summary>
        [Description("WebHierarchicalDataSource_DataSourceChanged")]
        [Category("Data")]
        public event EventHandler DataSourceChanged
        {
            add
            {
                Events.AddHandler(EventDataSourceChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventDataSourceChanged, value);
            }
        }

        #endregion // DataSourceChanged

        #region Deleted

        /// <summary>
        /// Event that signals that a delete operation of the data source has completed.
        /// </summary>
        [Description("WebHierarchicalDataSource_Deleted")]
        [Category("Data")]
        public event EventHandler<WebHierarchicalDataSourceStatusEventArgs> Deleted
        {
            add
            {
                Events.AddHandler(EventDeleted, value);
            }
            remove
            {
                Events.RemoveHandler(EventDeleted, value);
            }
        }

        #endregion // Deleted

        #region Deleting

        /// <summary>
        /// Event that signals that a delete operation of the data source is about to be executed.
        /// </summary>
        [Description("WebHierarchicalDataSource_Deleting")]
        [Category("Data")]
        public event EventHandler<WebHierarchicalDataSourceDeleteEventArgs> Deleting
        {
            add
            {
                Events.AddHandler(EventDeleting, value);
            }
            remove
            {
                Events.RemoveHandler(EventDeleting, value);
            }
        }

        #endregion // Deleting

        #region Inserted

        /// <summary>
        /// Event that signals that an insert operation of the <see cref="WebHierarchicalDataSource" /> has completed.
        /// </summary>
        [Description("WebHierarchicalDataSource_Inserted")]
        [Category("Data")]
        public event EventHandler<WebHierarchicalDataSourceStatusEventArgs> Inserted
        {
            add
            {
                Events.AddHandler(EventInserted, value);
            }
            remove
            {
                Events.RemoveHandler(EventInserted, value);
            }
        }

        #endregion // Inserted

        #region Inserting

        /// <summary>
        /// Event that signals that an insert operation of the <see cref="WebHierarchicalDataSource" /> is about to be executed.
        /// </summary>
        [Description("WebHierarchicalDataSource_Inserting")]
        [Category("Data")]
        public event EventHandler<WebHierarchicalDataSourceInsertEventArgs> Inserting
        {
            add
            {
                Events.AddHandler(EventInserting, value);
            }
            remove
            {
                Events.RemoveHandler(EventInserting, value);
            }
        }

        #endregion // Inserting

        #region RootDataViewID

        /// <summary>
        /// Gets or sets the root data viewID to use for initial bind in or when the View path is empty.
        /// </summary>
        /// <value>
        /// A <b>String</b> that contains the root data viewID.
        /// </value>
        [Category("Data")]
        [LocalizedDescription("LD_WHDS_P_RootDataViewID")]
        [DefaultValue("")]
        public string RootDataViewID
        {
            get
            {
                // A value that was never set reads as an empty string, never null.
                string rootDataViewID = (string)ViewState[ROOTDATAVIEWID_KEY];
                if (rootDataViewID != null)
                {
                    return rootDataViewID;
                }
                return string.Empty;
            }
            set
            {
                ViewState[ROOTDATAVIEWID_KEY] = value;
            }
        }

        /// <summary>
        /// Values saved under this key come back from view state on postback, so the key must stay
        /// unchanged.
        /// </summary>
        private const string ROOTDATAVIEWID_KEY = "WHDS0";

        #endregion // RootDataViewID

        #region DataViews

        /// <summary>
        /// Gets the collection of <see cref="DataView"/> objects that build the view.
        /// </summary>
        [Category("Data")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public DataViewCollection DataViews
        {
            get
            {
                if (_dataViews == null)
                {
                    // Created on first access and then kept for the control's lifetime, so view
                    // state tracking and markup parsing act on the same instance.
                    _dataViews = new DataViewCollection(this);
                }
                return _dataViews;
            }
        }

        #endregion // DataViews

        #region DataRelations

        /// <summary>
        /// Gets the collection of <see cref="DataRelation"/> objects that represent the associated data relationships for the view.
        /// </summary>
        [Category("Data")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public DataRelationCollection DataRelations
        {
            get
            {
                if (_dataRelations == null)
                {
                    _dataRelations = new DataRelationCollection(this);
                }
                return _dataRelations;
            }
        }

        #endregion // DataRelations

        #region Updated

        /// <summary>
        /// Event that signals that an update operation of the <see cref="WebHierarchicalDataSource" /> has completed.
        /// </summary>
        [Description("WebHierarchicalDataSource_Updated")]
        [Category("Data")]
        public event EventHandler<WebHierarchicalDataSourceStatusEventArgs> Updated
        {
            add
            {
                Events.AddHandler(EventUpdated, value);
            }
            remove
            {
                Events.RemoveHandler(EventUpdated, value);
            }
        }

        #endregion // Updated

        #region Updating

        /// <summary>
        /// Event that signals that an update operation of the <see cref="WebHierarchicalDataSource" /> is about to be executed.
        /// </summary>
        [Description("WebHierarchicalDataSource_Updating")]
        [Category("Data")]
        public event EventHandler<WebHierarchicalDataSourceUpdateEventArgs> Updating
        {
            add
            {
                Events.AddHandler(EventUpdating, value);
            }
            remove
            {
                Events.RemoveHandler(EventUpdating, value);
            }
        }

        #endregion // Updating

        #region ViewStateLoaded

        /// <summary>
        /// Signals that the <see cref="WebHierarchicalDataSource"/> has loaded the view state for the control.
        /// </summary>
        [Description("WebHierarchicalDataSource_ViewStateLoaded")]
        [Category("Data")]
        public event EventHandler<EventArgs> ViewStateLoaded
        {
            add
            {
                Events.AddHandler(EventViewStateLoaded, value);
            }
            remove
            {
                Events.RemoveHandler(EventViewStateLoaded, value);
            }
        }

        #endregion // ViewStateLoaded

        #endregion // Public Properties

        #endregion //Properties

        #region Helpers / Misc

        #region Events

        // event rerouting from the WebHierarchicalFlatDataSourceView
        private void flatView_Updating(object sender, WebHierarchicalDataSourceUpdateEventArgs e)
        {
            // The handler is looked up when the event is raised, so handlers added after the view
            // was created still fire. The sender becomes this control, while the same args
            // instance is passed, so values page handlers set on it are visible to the flat view.
            EventHandler<WebHierarchicalDataSourceUpdateEventArgs> handler = (EventHandler<WebHierarchicalDataSourceUpdateEventArgs>)Events[EventUpdating];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void flatView_Updated(object sender, WebHierarchicalDataSourceStatusEventArgs e)
        {
            EventHandler<WebHierarchicalDataSourceStatusEventArgs> handler = (EventHandler<WebHierarchicalDataSourceStatusEventArgs>)Events[EventUpdated];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void flatView_Inserting(object sender, WebHierarchicalDataSourceInsertEventArgs e)
        {
            EventHandler<WebHierarchicalDataSourceInsertEventArgs> handler = (EventHandler<WebHierarchicalDataSourceInsertEventArgs>)Events[EventInserting];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        private void flatView_Inserted(object sender, WebHierarchicalDataSourceStatusEventArgs e)
        {
            EventHandler<WebHierarchicalDataSourceStatusEventArgs> handler = (EventHandler<WebHierarchicalDataSourceStatusEventArgs>)Events[EventInserted];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        private void flatView_Deleting(object sender, WebHierarchicalDataSourceDeleteEventArgs e)
        {
            EventHandler<WebHierarchicalDataSourceDeleteEventArgs> handler = (EventHandler<WebHierarchicalDataSourceDeleteEventArgs>)Events[EventDeleting];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        private void flatView_Deleted(object sender, WebHierarchicalDataSourceStatusEventArgs e)
        {
            EventHandler<WebHierarchicalDataSourceStatusEventArgs> handler = (EventHandler<WebHierarchicalDataSourceStatusEventArgs>)Events[EventDeleted];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // Events

        #region IRenderer/IRunBot

        /// <summary>
        /// Ignore the Rendering architechture.
        /// </summary>
        /// <returns></returns>
        protected override RunBot CreateRunBot()
        {
            return new WebHierarchicalDataSourceRunBot(this);
        }

        /// <summary>
        /// Ignore the Rendering Architechture.
        /// </summary>
        /// <returns></returns>
        protected override RendererBase CreateRenderer()
        {
            return new WebHierarchicalDataSourceRenderer();
        }

        #endregion // IRenderer/IRunBot

        #region Licensing

        /// <summary>
        /// Releases the license held by the control and disposes of the control.
        /// </summary>
        public override void Dispose()
        {
            if (license != null)
            {
                license.Dispose();
                // Cleared so a second Dispose does not dispose the license again.
                license = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Gets the license of the component.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get
            {
                // Null when the license lookup in the constructor failed.
                return license;
            }
        }

        #endregion // Licensing

        #region DataBind

        /// <summary>
        /// Overridden. The data source control does not bind itself.
        /// </summary>
        public override void DataBind()
        {
        }

        /// <summary>
        /// Overridden. The data source control does not bind itself.
        /// </summary>
        /// <param name="raiseOnDataBinding"></param>
        protected override void DataBind(bool raiseOnDataBinding)
        {
        }

        #endregion // DataBind

        internal IDataSource GetOriginalDataSource(string id)
        {
            // Searches from the Page by plain ID, depth-first, and the first match wins even
            // across naming containers. A match that is not an IDataSource yields null.
            return FindControlRecursive(this.Page, id) as IDataSource;
        }

        internal Control FindControlRecursive(Control root, string id)
        {
            // The root itself is checked before its children.
            if (root.ID == id)
            {
                return root;
            }

            foreach (Control c in root.Controls)
            {
                Control t = FindControlRecursive(c, id);
                if (t != null)
                {
                    return t;
                }
            }

            return null;
        }
        #region Cache Helpers
        internal void ClearCache()
        {
            // Forces every view to be reloaded on the next GetCached.
            _cachedDataRecords.Clear();
        }

        internal bool IsCached(string id)
        {
            return _cachedDataRecords.ContainsKey(id);
        }

        private DataSourceObjectView GetDataSourceObjectView(string viewId)
        {
            DataView dataView = this.DataViews.FindByID(viewId);

            if (dataView == null)
            {
                throw new Exception(string.Format(SR.GetString("EX_DataViewNotFound"), viewId));
            }

            // Get the parent datasource
            object dataSource;

            // DataSourceID takes precedence over DataSource when both are set.
            if (!string.IsNullOrEmpty(dataView.DataSourceID))
            {
                dataSource = GetOriginalDataSource(dataView.DataSourceID);
            }
            else if (dataView.DataSource != null)
            {
                dataSource = dataView.DataSource;
            }
            else
            {
                throw new Exception(SR.GetString("EX_DataViewSourceNotSpecified"));
            }

            return new DataSourceObject(dataSource, dataView.DataMember, string.Empty).GetView() as DataSourceObjectView;
        }

        internal void AddToCache(string id)
        {
            DataSourceObjectView objView = GetDataSourceObjectView(id);

            // A full select with empty arguments, so no paging or sorting is applied to cached
            // records.
            DataRecordCollection result = objView.DataAdapter.Select(DataSourceSelectArguments.Empty);

            // The indexer replaces any existing entry for the same ID.
            _cachedDataRecords[id] = result;
        }

        internal DataRecordCollection GetCached(string id)
        {
            // Each view is loaded at most once between ClearCache calls.
            if (!IsCached(id))
            {
                AddToCache(id);
            }

            return _cachedDataRecords[id] as DataRecordCollection;
        }
        #endregion
        #endregion
    }
}
