using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Filtering;
using System.Web.UI;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.Framework.Util;
using System.ComponentModel;
using System.Collections;
using Infragistics.Web.UI.GridControls.Filters;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents a column filter that belongs to a collection of column filters.
	/// </summary>
	public class ColumnFilter : ObjectBase, ICollectionObject
	{
		#region Private Data Members

		private WebDataGrid						_grid;
        private ColumnFilters                   _ownerCollection;

        /// <summary>
        /// Capacity 1 because only index 0 is used, as Condition. The list form exists for designer
        /// serialization.
        /// </summary>
        private List<FilteringNode>             _nodes = new List<FilteringNode>(1);

		/// <summary>
		/// Slots for ColumnType and ColumnKey. PropCount is 2 to match.
		/// </summary>
		private const string TYPE_ID                            = "P0";
		private const string COLUMN_KEY_ID                      = "P1";

		#endregion // Private Data Members

		#region Constructors
		/// <summary>
		/// Default constructor for ColumnFilter.
		/// </summary>
		public ColumnFilter()
		{
		}

        /// <summary>
        /// Creates a column filer for the specified grid.
        /// </summary>
        /// <param name="grid">Grid to which to tie the column filter.</param>
        public ColumnFilter(WebDataGrid grid)
        {
            this._grid = grid;
        }

        /// <summary>
        /// Creates a column filter for the column for the specified grid and with the specified key.
        /// </summary>
        /// <param name="grid">Grid to which to tie the column filter.</param>
        /// <param name="columnKey">Key of the column to filter.</param>
		public ColumnFilter(WebDataGrid grid, string columnKey)
        {
            this._grid = grid;
            this.ColumnKey = columnKey;
        }
        #endregion // Constructors

        #region ICollectionObject Members

        string ICollectionObject.GetObjectType()
        {
            // Type id with dots replaced by tildes, e.g.
            // "Infragistics~Web~UI~GridControls~ColumnFilter".
            return this.GetType().FullName.Replace('.', '~');
        }

        void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
        {
            // The owner is cleared only when the collection removing this filter is the one
            // recorded as owner.
            if ((object)_ownerCollection == owner)
            {
                _ownerCollection = null;
            }
        }

		void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
		{
			// The first owning collection is kept. A later Add to another collection does not take
			// over ownership.
			if ( null == _ownerCollection )
				_ownerCollection = owner as ColumnFilters;

		
            // When the owner is already tracking, every view-state entry is marked dirty, so the
            // whole filter is saved rather than only later changes.
            if (((IStateManager)owner).IsTrackingViewState)
            {
                this.TrackViewState();
                ((ICollectionObject)this).SetDirty();
            }
        }

        void ICollectionObject.SetDirty()
        {
            foreach (string item in this.ViewState.Keys)
            {
                this.ViewState.SetItemDirty(item, true);
            }
        }

        /// <summary>
        /// Returns the index of this object in its owner collection. If this object
        /// doesn't belong to any owner collection then -1 will
        /// be returned.
        /// </summary>
        int ICollectionObject.Index
        {
            get
            {
                if (_ownerCollection!= null)
                {
                    return _ownerCollection.IndexOf(this);
                }
                return -1;
            }
        }

        #endregion // ICollectionObject Members

        #region Properties

        #region Public Properties

        #region Grid
        /// <summary>
        /// Returns the owner grid instance of the column filter.
        /// </summary>
		protected WebDataGrid Grid
        {
            get 
            {
                // The owner collection's grid wins over the grid passed to the constructor.
                if (OwnerCollection != null)
                    return OwnerCollection.Grid;
                else
                    return this._grid;
            }
        }
        #endregion // Grid

        #region OwnerCollection
        /// <summary>
        /// Returns the owner collection of the column filter.
        /// </summary>
		protected internal ColumnFilters OwnerCollection
        {
            get
            {
                return this._ownerCollection;
            }
        }
        #endregion // OwnerCollection

        #region PropCount
        /// <summary>
        /// Returns the number of properties
        /// </summary>
        protected override int PropCount
        {
            get { return 2; }
        }
        #endregion // PropCount

        #region ColumnKey
        /// <summary>
        /// Returns or sets a key for the column this filter applies to.
        /// </summary>
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.ColumnFilterColumnKeyEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_P_ColumnKey")]
        public string ColumnKey
        {
            get
            {
				return this.GetValue<string>(COLUMN_KEY_ID, "");
            }
            set
            {
				// If the ColumnKeys are being changes, then the column filter will cause filter to be applied
				// to a different key resulting in items getting filtered out that are not supposed to be.
				// 
				if ( !this.GetValue<string>( COLUMN_KEY_ID, "" ).Equals( value ) 
					&& null != this._ownerCollection && this._ownerCollection.Contains( value ) )
					throw new Exception( string.Format( SR.GetString( "WDG_F_CF_SetKey" ), this.GetValue<string>(COLUMN_KEY_ID, value) ) );

                // The key is stored even when no grid or field is available. In that case
                // ColumnType and Condition are left untouched.
                this.SetValue(COLUMN_KEY_ID, value);

				// The type id and default condition are filled in only when the key resolves to a
				// grid field. For example, a numeric field gives "number" and a RuleNumberNode. An
				// existing Condition is kept even if its type no longer fits the new column.
				if (this.Grid != null && this.Grid.Fields.FromKey(value) != null)
				{
					JsTypeResolver converter = new JsTypeResolver();
					
					this.SetValue(TYPE_ID, converter.ResolveTypeId(this.Grid.Fields.FromKey(value).Type));
					this.initializeRuleFilterCondition();
				}
            }
        }
        #endregion // ColumnKey

		
			#region ColumnType


        /// <summary>
		/// Returns the column type of the column that this filter applies to.
		/// </summary>
        [Browsable(false)]
        [LocalizedDescription("LD_P_CF_ColumnType")]
        public String ColumnType
        {
            get
            {
                return this.GetValue<string>(TYPE_ID, "");
            }
            internal set
            {
                this.SetValue(TYPE_ID, value);
            }
        }
        #endregion ColumnType
        #region Condition
        /// <summary>
        /// Condition used to filter the records.
        /// </summary>
        [Editor("Infragistics.Web.UI.Design.FilteringConditionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_CF_Condition")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public FilteringNode Condition
        {
            get
            {
                // Returns the first wrapped node, or null when the list is empty.
                if (this.ConditionWrapper != null && this.ConditionWrapper.Count > 0)
                    return this.ConditionWrapper[0];
                return null;
            }
            set
            {
                // The setter replaces any existing node. Assigning null leaves a single null
                // entry, which the getter returns as null.
                this.ConditionWrapper.Clear();
                this.ConditionWrapper.Add(value);
            }
        }

        /// <summary>
        /// Used for serialization purposes.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<FilteringNode> ConditionWrapper
        {
            get
            {
                if (null == this._nodes)
                {
                    this._nodes = new List<FilteringNode>(1);
                }
                return this._nodes;
            }
        }

		#endregion //Condition

		#endregion

		#endregion

		#region Methods
		/// <summary>
		/// Returns the data source condition taking into account the DataSourceQuote properties.
		/// </summary>
        public string GetDatabaseCondition()
        {
            if (this.Condition != null)
            {
                // Binding fills in Fields, so the key can be resolved to a data field name.
                if (this.Grid != null && this.Grid.Fields.Count == 0)
                {
                    this.Grid.EnsureDataBoundInternal();
                }

                string columnKey = this.ColumnKey;

                // When there are still no fields after binding, the key is looked up as a column
                // instead.
                ControlDataField field = this.Grid == null ? null : (this.Grid.Fields.Count > 0 ? this.Grid.Fields.FromKey(this.ColumnKey) : this.Grid.FindColumn(this.ColumnKey));

                // Defaults to the column key. Exact type checks are used, so a subclass of these
                // field types keeps the column key as the name.
                string dfName = columnKey;
                if ( null != field )
                {
                    if ( typeof( BoundDataField ) == field.GetType( ) )
                        dfName = ((BoundDataField)field).DataFieldName;
                    else if ( typeof( AutoGeneratedDataField ) == field.GetType( ) )
                        dfName = ( (AutoGeneratedDataField)field ).DataFieldName;
                    else if ( typeof( BoundCheckBoxField ) == field.GetType( ) )
                        dfName = ( (BoundCheckBoxField)field ).DataFieldName;
                }

                // Queryable adapters get a LINQ-style rule that honours CaseSensitive. Dynamic
                // adapters get the entity form, but only when filtering is case-insensitive. All
                // other cases use the plain rule string, flagged for Excel-style filtering.
                if ( null != this.Grid && !this.Grid.GetDataView().DataAdapter.RequireFilterableCollection
                    && this.Grid.GetDataView( ).DataAdapter is Infragistics.Web.UI.Framework.Data.IQueryableDataSourceAdapter )
                {
                    return this.Condition.GetFilterRuleStringLQ(dfName, this.Grid.Behaviors.Filtering.CaseSensitive);
                }
                else if (this.Grid != null && !this.Grid.GetDataView().DataAdapter.RequireFilterableCollection
                    && this.Grid.GetDataView().DataAdapter is Infragistics.Web.UI.Framework.Data.DynamicDataSourceAdapter
                    && !this.Grid.Behaviors.Filtering.CaseSensitive)
                {
                    return this.Condition.GetFilterRuleStringEntity(dfName);
                }
                else
                {
                    return this.Condition.GetFilterRuleString(dfName, this.Grid != null && this.Grid.Behaviors.Filtering.FilterType == FilteringType.ExcelStyleFilter);
                }
            }
            // With no condition, an empty string is returned; callers get no filter, not null.
            return "";
        }

		private void initializeRuleFilterCondition()
		{
			if (this.Condition == null)
			{
				// Switches on the type id written by the ColumnKey setter. An empty or
				// unrecognised id falls back to a text rule.
				switch (this.ColumnType)
				{
					case "number":
						this.Condition = new RuleNumberNode();
						break;
					case "date":
						this.Condition = new RuleDateNode();
						break;
					case "boolean":
						this.Condition = new RuleBoolNode();
						break;
					default:
						this.Condition = new RuleTextNode();
						break;
				}
			}
		}
		#endregion // Methods

        #region Base class overloads

        #region SaveClientObject

		protected override void SaveClientObjects(ArrayList propertyObjectList)
		{
			// The condition must be first; LoadClientObjects reads it from index 0.
			propertyObjectList.Add(this.Condition);
			this.SaveClientCollections(propertyObjectList);
		}
		#endregion SaveClientObject

		#region LoadClientObjects

		//  Return the number of objects loaded into the objects array
		//  This allows properties of base classes to know what objects
		//  have been handled and that a member derived class can handle
		//  the rest of the array contents.
		protected override int LoadClientObjects(object[] objects)
		{
			if (this.Condition != null)
				((IClientState)this.Condition).LoadClientState(objects[0] as object[]);

			// Reports one consumed entry, so derived classes start reading at index 1.
			return 1;
		}
		#endregion LoadClientObjects

		#region LoadClientObjectsTransactionList

		protected override void LoadClientObjectsTransactionList( )
		{
			( (IClientState)this.Condition ).LoadTransationList( false );

		}
		#endregion // LoadClientObjectsTransactionList

		#region SaveViewState
        /// <summary>
        /// Called to save the view state.
        /// </summary>
        /// <returns></returns>
        protected override object SaveViewState()
        {
            // Makes sure a condition exists before saving. After this, Condition is never null, so
            // the saved state always carries a node.
            this.initializeRuleFilterCondition();

            ArrayList state = new ArrayList();
            state.Add(base.SaveViewState());

            if (this.Condition != null)
            {
                // The node's type name is saved ahead of its state. LoadViewState uses it to
                // recreate the same node type from the FilteringNode assembly.
                state.Add(this.Condition.GetType().FullName);
                state.Add(((IStateManager)this.Condition).SaveViewState());
            }

            return state;
        }
		#endregion // SaveViewState
		
		#region LoadViewState
        /// <summary>
        /// Called to load the view state.
        /// </summary>
        /// <param name="savedState"></param>
        protected override void LoadViewState(object savedState)
        {
            ArrayList state = (ArrayList)savedState;
            base.LoadViewState(state[0]);
            // Only one entry means no condition was saved. Otherwise index 1 holds the type name
            // and index 2 holds the node state.
            if (state.Count > 1)
            {
                string typeName = (string)state[1];
                this.Condition = Activator.CreateInstance(typeof(FilteringNode).Assembly.GetType(typeName)) as FilteringNode;
                ((IStateManager)this.Condition).LoadViewState(state[2]);
            }
        } 
		#endregion // LoadViewState

		#region SaveClientProperties
		/// <summary>
		/// Called to save client properties.
		/// </summary>
		protected override void SaveClientProperties()
		{
            // "cfk" and "cft" are written before the base properties and are sent only to the
            // client.
            this.WriteClientOnlyProperty("cfk", this.ColumnKey);

			this.WriteClientOnlyProperty( "cft", this.ColumnType );

			base.SaveClientProperties ();
		}
		#endregion // SaveClientProperties

		#region Clone
		/// <summary>
		/// Enables cloning of existing ColumnFilter. 
		/// </summary>
		public override object Clone( )
		{
            // The condition is cloned as well. Without that, the copy and the original would share
            // one node, and editing either would change both.
            ColumnFilter result = (ColumnFilter)base.Clone();

            if (this.Condition != null)
            {
                result.Condition = (FilteringNode)this.Condition.Clone();
            }

			return result;
		}
		#endregion // Clone

		#endregion // Base class overloads
	}
}
