using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.Web.UI.Design;
using Infragistics.Web.UI.Framework.Persistence;
using System.Runtime.CompilerServices;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// The settings for the Activation behavior. 
	/// </summary> 
	[LocalizedDescription("BHVRD_Activation")]
	[LocalizedDisplayName("BHVR_Activation")]
	[BandLevelSupport(false)]
	public class Activation : GridBehavior, IActivationBehavior, IBehaviorInterface, IHierarchicalBehavior, ISupportPersistence
	{
		#region RoleInfos
		/// <summary>
		/// Entry order must match the ActivationRole values (0..4) and the count returned by
		/// GetRoleCount. The ActiveCell selector is replaced in OnLoad.
		/// </summary>
		private RoleInfo[] _roleInfos = new RoleInfo[] { 
			//ActiveCell = 0,
			new RoleInfo("ActiveCell",
						 -1, 
						 "TBODY>TR>TD." + "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder + "ActiveCell", 
						 400),

			//ActiveRow = 1,
			new RoleInfo("ActiveRow",
						 -1, 
						 null, 
						 400),

			//ActiveColumn = 2,
			new RoleInfo("ActiveColumn",
						 -1, 
						 null, 
						 400),

			//ActiveRowSelectorImage = 3,
			new RoleInfo("ActiveRowSelectorImage",
						 -1, 
						 null, 
						 400),

			//ActiveRowSelector = 4,
			new RoleInfo("ActiveRowSelector",
						 -1, 
						 null, 
						 400)
		};

		#endregion //RoleInfos

		#region Class Variables

		internal const string BehaviorName = "Activation";
		/// <summary>
		/// Keys for the stored CSS class values. Each property reads and writes only its own key,
		/// so the keys must stay distinct.
		/// </summary>
		const string ACTIVECELLCSSCLASS = "P0";
        const string ACTIVECOLUMNCSSCLASS = "P1";
		const string ACTIVEROWCSSCLASS = "P2";
		const string ACTIVEROWSELECTORIMAGECSSCLASS = "P3";
		const string ACTIVEROWSELECTORCSSCLASS = "P4";
 
		ItemIDPair _activeCellIDPair;
		GridBehaviorEvents.RenderingContentHandler _gridPreRender = null;
		GridHierarchicalBehaviorEvents.RowCollapsingHandler _rowCollapsing = null;
		GridHierarchicalBehaviorEvents.GroupedColumnsChangingHandler _groupedColumnsChanging = null;
		GridBehaviorEvents.ColumnHiddenHandler _columnHidden = null;
		GridBehaviorEvents.ResetToDefaultHandler _resetToDefault = null;
		/// <summary>
		/// Path of the active grouped row as boxed ints, innermost level first. It is null when no
		/// grouped row is active.
		/// </summary>
		object[] _activeGroupedRowIndecies;
		//Active cell ID pair restored from view state; used to detect a change when the client state is loaded.
		ItemIDPair _prevActiveCellIDPair;
	    //Defines which actions trigger a postback
	    ActivationAutoPostBackFlags _activationAutoPostBackFlags;


		#endregion //Class Variables

		#region Base Class Overrides

		#region OnLoad

		/// <summary>
		/// Called by Grid after designated 'Initialize' method called. You may override this method to provide custom processing during Load event of the grid.
		/// </summary>
		protected override void OnLoad()
		{
			// For IE6 the role name gets an "IE6" suffix and the selector uses descendant spaces
			// instead of child ">". Without IE6 this gives "TBODY>TR>TD.igg_<set>ActiveCell"; with
			// IE6 it gives "TBODY TR TD.igg_<set>ActiveCellIE6".
			string ie6 = Grid.RunBot.UserAgent.IsIE6 ? "IE6" : string.Empty;
			string async = Grid.RunBot.UserAgent.IsIE6 ? " " : ">";
			string selectorTemplate = "TBODY{2}TR{2}TD.{0}ActiveCell{1}";

			this._roleInfos[(int)ActivationRole.ActiveCell].RoleName = this._roleInfos[(int)ActivationRole.ActiveCell].RoleName + ie6;
			string selector = string.Format(selectorTemplate, "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, ie6, async);
			this._roleInfos[(int)ActivationRole.ActiveCell].Selector = selector;

			// Detach the previous handler before attaching a new one, so that a repeated OnLoad
			// does not run the render and column handlers twice.
			if (this._gridPreRender != null)
			{
				this.Grid.BehaviorEvents.RenderingContent -= this._gridPreRender;
			}
			this.Grid.BehaviorEvents.RenderingContent += (this._gridPreRender = new GridBehaviorEvents.RenderingContentHandler(this.BehaviorEvents_PreRender));

			if (this._columnHidden != null)
			{
				this.Grid.BehaviorEvents.ColumnHidden -= this._columnHidden;
			}
			this.Grid.BehaviorEvents.ColumnHidden += (this._columnHidden = new GridBehaviorEvents.ColumnHiddenHandler(BehaviorEvents_ColumnHidden));

			// ResetToDefault is attached only once and detached only in OnUnload.
			if (this._resetToDefault == null)
			{
				this._resetToDefault = new GridBehaviorEvents.ResetToDefaultHandler(BehaviorEvents_ResetToDefault);
				this.Grid.BehaviorEvents.ResetToDefault += this._resetToDefault;
			}
			
			// This is an exact type check, so hierarchical events are wired only for ContainerGrid
			// itself. They are attached to MainGrid so that every band hears collapses and
			// grouping changes anywhere in the hierarchy.
			if( this.Grid.GetType() == typeof( ContainerGrid ) )
			{
				if ( this._rowCollapsing == null )
				{
					this._rowCollapsing = new GridHierarchicalBehaviorEvents.RowCollapsingHandler( this.BehaviorEvents_RowCollapsing );
					( (ContainerGrid)this.Grid ).MainGrid.BehaviorEvents.RowCollapsing += this._rowCollapsing;
				}
				if (this._groupedColumnsChanging == null)
				{
					this._groupedColumnsChanging = new GridHierarchicalBehaviorEvents.GroupedColumnsChangingHandler(this.BehaviorEvents_GroupedColumnsChanging);
					((ContainerGrid)this.Grid).MainGrid.BehaviorEvents.GroupedColumnsChanging += this._groupedColumnsChanging;
				}
			}
		}

		void BehaviorEvents_ColumnHidden(object sender, ColumnEventArgs e)
		{

			if( this.ActiveCell != null && this.ActiveCell.Column == e.Column)
			{
				//Find col, which can be ActiveCell - first visible, before this column
				int index = e.Column.Index;
				// Search left for the nearest visible field. The loop ends with index -1 when
				// every earlier field is hidden.
				while( index >= 0 )
				{
					index--;
					if(index >= 0 && !this.Grid.Fields[index].Hidden)
					{
						break;
					}
				}

				//If we can not find col, which can be ActiveCell - first visible, after this column
				if( index == -1 )
				{
					index = e.Column.Index;
					while( index < this.Grid.Fields.Count )
					{
						index++;
						if (index < this.Grid.Fields.Count && !this.Grid.Fields[index].Hidden)
						{
							break;
						}
					}
				}
				
				//If found then set current cell (if cell is not exiting, activation will be reseted)
				if( index >= 0 && index < this.Grid.Fields.Count )
				{
					this.ActiveCell = this.ActiveCell.Row.Items[index];
				}
			}
		}

		void BehaviorEvents_GroupedColumnsChanging(object sender, GridHierarchicalBehaviorEvents.GroupedColumnsChangingInternalEventArgs e)
		{
			// Only a grouping change in this band clears the stored index path, because that path
			// would otherwise point at different groups.
			if (((ContainerGrid)this.Grid).Band == e.Band && this._activeGroupedRowIndecies != null)
			{
				this.ActiveGroupedRow = null;
			}
		}

		void BehaviorEvents_RowCollapsing(object sender, GridHierarchicalBehaviorEvents.RowCollapsingEventArgs e)
		{

			//In case of Main (container) grid - because some row will be collapse, 
			//and we need set active cell of top parent
            if( e.Row != null )
            {
				if( this.ActiveCell != null )
				{
					ContainerGridRecord cgr = this.ActiveCell.Record as ContainerGridRecord;
					WebHierarchicalDataGrid band = sender as WebHierarchicalDataGrid;
					// Walk up through parent rows until reaching the band of the grid raising the
					// event. If the collapsing row is passed on the way, the active cell is inside
					// it.
					while( cgr != null && cgr.OwnerControl.Band != band )
					{
						cgr = cgr.OwnerControl.ParentRow;

						if (cgr == e.Row)
                        {
							//The active cell lies beneath the collapsing row: activate the collapsing row instead
							this.ActiveCell = null;
							// Activation moves to the collapsing row's first visible cell, set on
							// the behavior of that row's own grid.
							var firstField = e.Row.OwnerControl.Fields.GetFirstVisibleColumn().Index;
							e.Row.OwnerControl.Behaviors.Activation.ActiveCell = e.Row.Items[firstField];
                            break;
                        }
					}
				}
				else if( this.ActiveGroupedRow != null )
				{   
				    // The grouped row's position is judged by its first record. Reset comes first
				    // so that MoveNext always returns that first record.
				    GroupRecordEnumerator en = this.ActiveGroupedRow.Rows;
				    if (en != null)
				        en.Reset();

				    if (en != null && en.MoveNext())
                    {
                        ContainerGridRecord cgr = (ContainerGridRecord) en.Current;
                        WebHierarchicalDataGrid band = sender as WebHierarchicalDataGrid;
                        while (cgr != null && cgr.OwnerControl.Band != band)
						{
							cgr = cgr.OwnerControl.ParentRow;

							if (cgr == e.Row)
							{
								//The active grouped row lies beneath the collapsing row: activate the collapsing row instead
								this.ActiveGroupedRow = null;
								var firstField = e.Row.OwnerControl.Fields.GetFirstVisibleColumn().Index;
								e.Row.OwnerControl.Behaviors.Activation.ActiveCell = e.Row.Items[firstField];
								break;
							}
						}
					}
                }
            }
            else//Grouped row will collapse
            {
				if( this.ActiveCell != null )
				{
					ContainerGridRecord cgr = this.ActiveCell.Record as ContainerGridRecord;

					while( cgr != null )
					{
						// Only a record in the grid that owns the collapsing group is
						// range-checked, against an inclusive range. For a group spanning rows
						// 3..7, a cell in row 5 moves activation to the group.
						if(cgr.OwnerControl == e.GroupedRow.OwnerCollection.Owner)
						{
							int _index = cgr.Index;
							if(e.GroupedRow.StartRowIndex <= _index && _index <= e.GroupedRow.EndRowIndex)
							{
								//The active cell lies inside the collapsing group: activate the group row instead
								this.ActiveCell = null;
								e.GroupedRow.OwnerCollection.Owner.Behaviors.Activation.ActiveGroupedRow = e.GroupedRow;
								return;
							}
						}
						cgr = cgr.OwnerControl.ParentRow;
					}
				}
				else if( this.ActiveGroupedRow != null )
				{
					// First check whether the collapsing group is an ancestor group of the active
					// one. If so, the collapsing group becomes active.
					GroupedRecord gr = this.ActiveGroupedRow;
					GroupedRecord upperGr = gr.OwnerCollection.ParentRow;
					GroupedRecord topGr = gr;
					bool isCellChanged = false;
					while (upperGr != null)
					{
						if (upperGr == e.GroupedRow)
						{
							this.ActiveGroupedRow = null;
							e.GroupedRow.OwnerCollection.Owner.Behaviors.Activation.ActiveGroupedRow = e.GroupedRow;
							isCellChanged = true;
							break;
						}
						topGr = upperGr;
						upperGr = upperGr.OwnerCollection.ParentRow;
					}
					// If no ancestor group is collapsing, use the first record of the outermost
					// group (topGr) to test whether that group sits inside a collapsing group of
					// an enclosing grid.
					if (upperGr == null && !isCellChanged && topGr != null)
					{
					    GroupRecordEnumerator en = topGr.Rows;
					    if (en != null)
					        en.Reset();

					    if (en != null && en.MoveNext())
                        {
                            ContainerGridRecord cgr = (ContainerGridRecord) en.Current;
                            while (cgr != null)
							{
								if (cgr.OwnerControl == e.GroupedRow.OwnerCollection.Owner)
								{
									int _index = cgr.Index;
									if (e.GroupedRow.StartRowIndex <= _index && _index <= e.GroupedRow.EndRowIndex)
									{
										//The active grouped row lies inside the collapsing group: activate the collapsing group instead
										this.ActiveGroupedRow = null;
										e.GroupedRow.OwnerCollection.Owner.Behaviors.Activation.ActiveGroupedRow = e.GroupedRow;
										return;
									}
								}
								cgr = cgr.OwnerControl.ParentRow;
							}
						}
					}
				}
			}
		}

		#endregion //OnLoad

		#region OnUnload
		
		/// <summary>
		/// Called by Grid after designated 'Uninitialize' method called. You may override this method to provide custom processing during Unload event of the grid. 
		/// </summary>
		protected override void OnUnload()
		{
			if (this._gridPreRender != null)
			{
				this.Grid.BehaviorEvents.RenderingContent -= this._gridPreRender;
				this._gridPreRender = null;
			}
			if (this._columnHidden != null)
			{
				this.Grid.BehaviorEvents.ColumnHidden -= this._columnHidden;
				this._columnHidden = null;
			}
			if (this._resetToDefault != null)
			{
				this.Grid.BehaviorEvents.ResetToDefault -= this._resetToDefault;
				this._resetToDefault = null;
			}
			if ( this.Grid != null && this.Grid.GetType() == typeof( ContainerGrid ) )
			{
				if ( this._rowCollapsing != null )
				{
					( (ContainerGrid)this.Grid ).MainGrid.BehaviorEvents.RowCollapsing -= this._rowCollapsing;
					this._rowCollapsing = null;
				}
				if (this._groupedColumnsChanging != null)
				{
					((ContainerGrid)this.Grid).MainGrid.BehaviorEvents.GroupedColumnsChanging -= this._groupedColumnsChanging;
					this._groupedColumnsChanging = null;
				}
			}
		}

		#endregion // OnUnload

		#region Name
	
		/// <summary>
		/// Gets the Name of this Behavior. 
		/// </summary>
		public override string Name
		{
			get { return BehaviorName; }
		}
		#endregion //Name
		
		#endregion //Base Class Overrides

		#region RoleInfo

		/// <summary>
		/// Gets the number of theme roles supported by this behavior.
		/// </summary>
		protected override int GetRoleCount()
		{
			return 5;
		}

		/// <summary>
		/// Gets the metadata for the theme role at the specified index.
		/// </summary>
		/// <param name="index">The index of the role for which metadata is desired.</param>
		protected override RoleInfo GetRoleInfo(int index)
		{
			// An out-of-range role index returns null instead of throwing.
			if (index < 0 || index >= GetRoleCount())
				return null;
			return this._roleInfos[index];
		}
		#endregion //RoleInfo

		#region Properties

			#region Public

				#region Browsable(false) Public

		protected override Infragistics.Web.UI.Framework.ClientEventsBase CreateClientEvents()
		{
			return new ActivationClientEvents(this.Grid, this, true);
		}

		#region ClientEvents

		/// <summary>
		/// Returns a reference to the grid's <see cref="ActivationClientEvents"/>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")]
		public ActivationClientEvents ActivationClientEvents
		{
			get
			{
				return base.ClientEvents as ActivationClientEvents;
			}
		}
		#endregion //ClientEvents


		#region ActiveCell
		
		/// <summary>
		/// Gets the ActiveCell displayed in this control instance. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceIgnore]
		public GridRecordItem ActiveCell
		{
			get
			{
                // Resolved from the stored ID pair on every read, so the cell comes from the
                // current rows.
                if (this._activeCellIDPair == null)
                    return null;


                return this.Grid.Rows.GetCellFromIDPair(this._activeCellIDPair);
			}
			set
			{
                // A hidden column or a cell under a collapsed row or group makes the set a silent
                // no-op, so the previous activation stays in place.
                if (value != null && value.Column != null && value.Column.Hidden)
                {
                    return; //do not set if the cell is part of a hidden column
                }
                else if (value != null)
                {
                    //do not set if the cell is hidden by a collapsed row or a collapsed group
                    if (this.Grid != null && this.Grid is ContainerGrid && this.IsCellHidden(value))
                    {
                        return;
                    }

                    this._activeCellIDPair = value.IDPair;

                    // Activating a cell clears any active grouped row, which keeps the two
                    // mutually exclusive.
                    if (this.ActiveGroupedRow != null)
                    {
                        this.ActiveGroupedRow = null;
                    }

                }
                else
                {
                    this._activeCellIDPair = null;
                }
            }
		}

		/// <summary>
		/// Gets and sets the styles applied to the active cell 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Act_ActiveCellCssClass")]
		public string ActiveCellCssClass
		{
			get
			{
				return this.GetValue(ACTIVECELLCSSCLASS, "");
			}
			set
			{
                this.SetValue(ACTIVECELLCSSCLASS, value);
			}
		}
		#endregion //ActiveCell

		#region ActiveGroupedRow
		
		/// <summary>
		/// Gets the ActiveGroupedRow displayed in this control instance. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceIgnore]
		public GroupedRecord ActiveGroupedRow
		{
			get
			{
				// Indices are stored innermost first: element 0 is the group itself and the last
				// element is its top-level ancestor, so the walk runs backwards from the top level
				// down. For example, [2, 0] resolves to top-level group 0 and then its child group
				// 2. An index past the current count, as after regrouping or a data change, yields
				// null instead of throwing.
				if (_activeGroupedRowIndecies == null || !(Grid is ContainerGrid)) { return null; }
				GroupedRecord groupedRecord = null, parentGroupedRecord = null;
				for (int i = this._activeGroupedRowIndecies.Length - 1; i >= 0; i--)
				{
					int index = (int)this._activeGroupedRowIndecies[i];
					if (parentGroupedRecord == null)
					{
						if (index < ((ContainerGrid)Grid).GroupedRows.Count)
						{
							groupedRecord = ((ContainerGrid)Grid).GroupedRows[index];
						}
						else
						{
							return null;
						}
					}
					else
					{
						if (index < parentGroupedRecord.ChildGroupRows.Count)
						{
							groupedRecord = parentGroupedRecord.ChildGroupRows[index];
						}
						else
						{
							return null;
						}
					}
					parentGroupedRecord = groupedRecord;
				}
				return groupedRecord;
			}
			set
			{
				if (value != null && value.OwnerCollection != null)
				{
					if (IsGroupedRowHidden(value))
					{
						return; //do not set if the groupedRow is hidden by a collapsed row or collapsed group
					}

					// One index per grouping level, from Indent + 1. A group at Indent 1 stores
					// [own index, parent index]; the getter reverses this order to resolve it.
					int levels = value.OwnerCollection.Indent + 1;
					object[] records = new object[levels];
					GroupedRecord record = value;
					for (int i = 0; i < levels; i++, record = record.OwnerCollection.ParentRow)
					{
						records[i] = record.Index;
					}
					this._activeGroupedRowIndecies = records;

				    // A grouped row and a cell are never both active; activating a group clears
				    // the cell.
				    if (this.ActiveCell != null)
				    {
				        this.ActiveCell = null;
				    }
				}
				else
				{
					this._activeGroupedRowIndecies = null;
				}
			}
		}

		/// <summary>
		/// Gets and sets the styles applied to the active row 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Act_ActiveRowCssClass")]
		public string ActiveRowCssClass
		{
			get
			{
				return this.GetValue(ACTIVEROWCSSCLASS, "");
			}
			set
			{
                this.SetValue(ACTIVEROWCSSCLASS, value);
			}
		}
		#endregion //ActiveGroupedRow
				#region ActiveColumnCssClass
		/// <summary>
		/// Gets and sets the styles applied to the active column 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]        
        [LocalizedDescription("LD_Act_ActiveColumnCssClass")]
		public string ActiveColumnCssClass
		{
			get
			{
				return this.GetValue(ACTIVECOLUMNCSSCLASS, "");
			}
			set
			{
				this.SetValue(ACTIVECOLUMNCSSCLASS, value);
			}
		}
		#endregion //ActiveColumnCssclass
                #region ActiveRowSelectorImageCssClass
		/// <summary>
		/// Gets and sets the styles applied to the active row selector image 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
        [LocalizedDescription("LD_Act_ActiveRowSelectorImageCssClass")]
		public string ActiveRowSelectorImageCssClass
		{
			get
			{
				return this.GetValue(ACTIVEROWSELECTORIMAGECSSCLASS, "");
			}
			set
			{
                this.SetValue(ACTIVEROWSELECTORIMAGECSSCLASS, value);
			}

		}
		#endregion //ActiveRowSelectorImageCssClass
                #region ActiveRowSelectorCssClass
		/// <summary>
		/// Gets and sets the styles applied to the active row selector 
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
        [LocalizedDescription("LD_Act_ActiveRowSelectorCssClass")]
		public string ActiveRowSelectorCssClass
		{
			get
			{
                return this.GetValue(ACTIVEROWSELECTORCSSCLASS, "");
			}
			set
			{
				this.SetValue(ACTIVEROWSELECTORCSSCLASS, value);
			}
		}
		#endregion ///ActiveRowSelectorCssClass

        #region AutoPostBackFlags

        /// <summary>
        /// Determines what actions should trigger a post back to the server
        /// </summary>
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_P_ActivationAutoPostBackFlags")]
        public ActivationAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                // Created on first access, taking the behavior's current view-state tracking mode.
                if (_activationAutoPostBackFlags == null)
                {
                    _activationAutoPostBackFlags = new ActivationAutoPostBackFlags(this.IsTrackingViewState);
                }
                return _activationAutoPostBackFlags;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBackFlags()
        {
            // Serialized only when at least one flag differs from its default.
            return _activationAutoPostBackFlags != null && !_activationAutoPostBackFlags.IsEmpty;
        }

        #endregion

				#endregion //Browsable(false) Public

			#endregion //Public

		#endregion //Properties

		#region Methods

			#region Public

                #region Browsable(false) Public

				/// <summary>
				/// Returns the number of client properties.
				/// </summary>
				protected override int PropCount
				{
					get 
					{ 
						return (int)ActivationProp.PropCount;  
					}
				}

				/// <summary>
				/// Called by the grid to allow the behavior to persist client-only properties.  
				/// </summary>
				protected override void SaveClientProperties()
				{
					//Client only
					this.WriteClientOnlyProperty("acc", this.ResolveCssClass(this.ActiveCellCssClass, (int)ActivationRole.ActiveCell));
                    this.WriteClientOnlyProperty("arc", this.ResolveCssClass(this.ActiveRowCssClass, (int)ActivationRole.ActiveRow));
                    this.WriteClientOnlyProperty("arsi", this.ResolveCssClass(this.ActiveRowSelectorImageCssClass, (int)ActivationRole.ActiveRowSelectorImage));
                    this.WriteClientOnlyProperty("arsc", this.ResolveCssClass(this.ActiveRowSelectorCssClass, (int)ActivationRole.ActiveRowSelector));
                    this.WriteClientOnlyProperty("ahc", this.ResolveCssClass(this.ActiveColumnCssClass, (int)ActivationRole.ActiveColumn));
					
					//Client properties
                    if (this.Grid.HasDateDataKey)
                        this._activeCellIDPair = this.Grid.FixIdPairForClient(this._activeCellIDPair) as ItemIDPair;

                    this.SetValue((int)ActivationProp.ActiveCell, this._activeCellIDPair);
					this.SetValue((int)ActivationProp.ActiveGroupedRow, this._activeGroupedRowIndecies);

					base.SaveClientProperties();
				}
				#endregion //Browsable(false) Public

			#endregion //Public

			#region Protected
				
				/// <summary>
				/// Called to load any saved view state for the behavior instance. 
				/// </summary>
				/// <param name="savedState">An object containing the saved view state. You may cast this value to the appropriate type.</param>
				protected override void LoadViewState(object savedState)
				{
					// Layout matches SaveViewState: [0] is the base state and [1] is the active
					// cell pair or null.
					ArrayList val = (ArrayList)savedState;
					base.LoadViewState(val[0]);

					if (val[1] != null)
					{
						// The restored pair goes into _prevActiveCellIDPair, not the active pair,
						// so that LoadPositionalProperty can compare it with the client value and
						// queue a change event.
						this._prevActiveCellIDPair = new ItemIDPair();
						((IStateManager)this._prevActiveCellIDPair).LoadViewState(val[1]);
					}
				}

				/// <summary>
				/// Called to save view state for the behavior instance. 
				/// </summary>
				/// <returns>An object containing the instance's state information.</returns>
				protected override object SaveViewState()
				{
					object baseState = base.SaveViewState();
					ArrayList val = new ArrayList();
					val.Add(baseState);
					// Position 1 must stay in step with LoadViewState.
					val.Add(_activeCellIDPair == null ? null : ((IStateManager)_activeCellIDPair).SaveViewState());
					return val;
				}

				/// <summary>
				/// Called when a property identified as a positional property is loaded.
				/// </summary>
				protected override void LoadPositionalProperty(int index, object value)
				{
					ItemIDPair oldIDPair;
					switch (index)
					{
						case (int)ActivationProp.ActiveCell:
							oldIDPair = this._prevActiveCellIDPair;

							if (value is Dictionary<string, object>)
							{
								this._activeCellIDPair = new ItemIDPair(value as Dictionary<string, object>);
								if (this.Grid.HasDateDataKey)
									this._activeCellIDPair = this.Grid.FixIdPairFromClient(this._activeCellIDPair) as ItemIDPair;
								var recordKey = this._activeCellIDPair.RecordIDPair.Key;

                                // A record key whose first element is a string starting with
                                // "keyEmptyIG_" clears activation here. This runs before the
                                // change check below, so only one change event is queued.
                                if (recordKey != null && recordKey.Length > 0 && recordKey[0] != null && recordKey[0] is string && ((string)recordKey[0]).StartsWith("keyEmptyIG_") )
                                {
                                    // Doing it here to avoid firing EventActiveCellChangedID twice
                                    this.ActiveCell = null;
                                }
							}
							else if (value == null)
							{
								this.ActiveCell = null;
							}

                            //Queue the change only when the old or the new ID pair refers to a cell
                            if (oldIDPair != this._activeCellIDPair && ( !this.IdPairWillBeNullCell(oldIDPair) || !this.IdPairWillBeNullCell(this._activeCellIDPair)))
                            {
                                this.EventList.Add(new Pair(GridActivationProps.ActiveCell, new Pair(oldIDPair, this._activeCellIDPair)));
                            }
							break;
						case (int)ActivationProp.ActiveGroupedRow:
							{
								GroupedRecord oldGroupedRecord = this.ActiveGroupedRow;
								if (value is Dictionary<string, object>)
								{
									Dictionary<string, object> groupedIndexIds = value as Dictionary<string, object>;
									// The client sends the same innermost-first index array under
									// "key" that SaveClientProperties wrote.
									this._activeGroupedRowIndecies = groupedIndexIds["key"] as object[];
								}
								else if (value == null)
								{
									this.ActiveGroupedRow = null;
								}

								// Compares the records resolved before and after, so an index
								// array that resolves to the same group queues no event.
								if (oldGroupedRecord != this.ActiveGroupedRow)
								{
									this.EventList.Add(new Pair(GridActivationProps.ActiveGroupedRow, new Pair(oldGroupedRecord, this.ActiveGroupedRow)));
								}
							}
							break;
						default:
							base.LoadPositionalProperty(index, value);
							break;
					}
				}

                private bool IdPairWillBeNullCell(ItemIDPair idPair)
                {
                    // A null pair or a record index of -1 both mean "no cell". The cast assumes
                    // "index" holds an int.
                    return idPair == null || (int)idPair.RecordIDPair["index"] == -1;
                    
                }

				/// <summary>
				/// This is called to retrieve the client state either from the publisher when it no longer needs to maintain the client state because the client is known to be up to date
				/// or by the behavior to get the client only state when updating the client only state transaction.
				/// </summary>
				protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
				{
					// Only values present in the transaction overwrite state; a missing value
					// leaves the current activation untouched.
					var activeCell = GetValue((int)ActivationProp.ActiveCell, null) as Dictionary<string, object>;
					if (activeCell != null)
					{
						this._activeCellIDPair = new ItemIDPair(activeCell);
						if (this.Grid.HasDateDataKey)
							this._activeCellIDPair = this.Grid.FixIdPairFromClient( this._activeCellIDPair) as ItemIDPair;
						var recordKey = this._activeCellIDPair.RecordIDPair.Key;
                        if (recordKey != null && recordKey.Length > 0 && recordKey[0] != null && recordKey[0] is string && ((string)recordKey[0]).StartsWith("keyEmptyIG_") )
						{
							// Doing it here to avoid firing EventActiveCellChangedID twice
							this.ActiveCell = null;
						}
					}
					var activeGroupedRow = GetValue((int)ActivationProp.ActiveGroupedRow, null) as object[];
					if (activeGroupedRow != null)
					{
						this._activeGroupedRowIndecies = activeGroupedRow;
					}
					base.LoadClientPropsTransactionList(list);
				}

				#endregion //Protected 

		#endregion //Methods
		#region EventHandlersEtc

		private void BehaviorEvents_PreRender(object sender)
		{
			if (this.ActiveCell != null)
			{
				var styleInfo = this.Grid.RunBot.StyleBot.StyleInfo;

                string styleClass = this.ResolveCssClass(this.ActiveCellCssClass, (int)ActivationRole.ActiveCell);
                // Classes are appended with a single space separator. For example, existing "a"
                // plus resolved "b" gives "a b"; an empty existing value gives just "b".
                string itemClass = this.ActiveCell.XmlAttributes["class"] as string;

				if (itemClass != null && itemClass.Length > 0)
					itemClass += " ";

				itemClass += styleClass;

				this.ActiveCell.XmlAttributes["class"] = itemClass;
				
				//target the activeCell rowselector directly
				IRowSelectorsBehavior rs = this.OwnerCollection.GetBehaviorByInterface<IRowSelectorsBehavior>() as IRowSelectorsBehavior;
				if (rs != null)
				{
					rs.AddSelectorClass(this.ActiveCell.Record as GridRecord, this.ResolveCssClass(this.ActiveRowCssClass, (int)ActivationRole.ActiveRow));
					rs.AddSelectorClass(this.ActiveCell.Record as GridRecord, this.ResolveCssClass(this.ActiveRowSelectorCssClass, (int)ActivationRole.ActiveRowSelector));
					rs.AddSelectorImage(this.ActiveCell.Record as GridRecord, this.ResolveCssClass(this.ActiveRowSelectorImageCssClass, (int)ActivationRole.ActiveRowSelectorImage));
				}

				//target activeRow directly
                string styleTemplate = this.ResolveCssClass(this.ActiveRowCssClass, (int)ActivationRole.ActiveRow);

				itemClass = this.ActiveCell.Row.XmlAttributes["class"] as string;
				if (itemClass != null && itemClass.Length > 0)
					itemClass += " ";

				itemClass += styleTemplate;

				this.ActiveCell.Row.XmlAttributes["class"] = itemClass;
				// The header caption may be null, in which case no active column class is added.
				var fc = this.ActiveCell.Column.HeaderCaption;
				if (fc != null)
				{
					itemClass = fc.XmlAttributes["class"] as string;
					if (itemClass != null && itemClass.Length > 0)
						itemClass += " ";

					itemClass += this.ResolveCssClass(this.ActiveColumnCssClass, (int)ActivationRole.ActiveColumn);

					fc.XmlAttributes["class"] = itemClass;
				}
			} 
			else if( this.ActiveGroupedRow != null )
			{
				// A grouped row only receives the resolved class names. No row, column or selector
				// styling is applied to it.
				GroupedRecord gr = this.ActiveGroupedRow;
                gr.ActiveRowCss = this.ResolveCssClass(this.ActiveRowCssClass, (int)ActivationRole.ActiveRow);
                gr.ActiveCellCss = this.ResolveCssClass(this.ActiveCellCssClass, (int)ActivationRole.ActiveCell);
			}
		}

		private void BehaviorEvents_ResetToDefault(object sender, EventArgs e)
		{
			// Only the active cell is cleared; an active grouped row stays as it is.
			this.ActiveCell = null;
		}

		/// <summary>
		/// Occurs when  ActiveCell state changes.
		/// </summary>
		public event ActiveCellChangedEventHandler ActiveCellChanged
		{
			add
			{
				// Handlers are stored on the grid, not on the behavior.
				this.Grid.ActiveCellChanged += value;
			}
			remove
			{
				this.Grid.ActiveCellChanged -= value;
			}
		}
		/// <summary>
		/// Called when the <see cref="ActiveCellChanged"/> event is raised. 
		/// </summary>
		/// <param name="e">An <see cref="ActiveCellEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnActiveCellChanged(ActiveCellEventArgs e)
		{
			ActiveCellChangedEventHandler handler = this.Grid.GridEvents[WebDataGrid.EventActiveCellChangedID] as ActiveCellChangedEventHandler;
			if (handler != null)
				handler(this.Grid, e);
		}
		/// <summary>
		/// Occurs when  ActiveGroupedRow state changes.
		/// </summary>
		public event ActiveGroupedRowChangedEventHandler ActiveGroupedRowChanged
		{
			add
			{
				((ContainerGrid)Grid).ActiveGroupedRowChanged += value;
			}
			remove
			{
				((ContainerGrid)Grid).ActiveGroupedRowChanged -= value;
			}
		}
		/// <summary>
		/// Called when the <see cref="ActiveGroupedRowChanged"/> event is raised. 
		/// </summary>
		/// <param name="e">An <see cref="ActiveGroupedRowEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnActiveGroupedRowChanged(ActiveGroupedRowEventArgs e)
		{
			ActiveGroupedRowChangedEventHandler handler = this.Grid.GridEvents[ContainerGrid.EventActiveGroupedRowChangedID] as ActiveGroupedRowChangedEventHandler;
			if (handler != null)
				handler(this.Grid, e);
		}
		/// <summary>
		/// Called when the grid is raising server events.
		/// </summary>
		protected internal override void RaiseServerEvents()
		{
			base.RaiseServerEvents();

			// Events are raised in the order they were queued while loading client state.
			foreach (Pair eventInfo in this.EventList)
			{
				GridActivationProps prop = (GridActivationProps)eventInfo.First;
				switch (prop)
				{
					case GridActivationProps.ActiveCell:
						Pair activePair = (Pair)eventInfo.Second;
						// Both cells are resolved from their ID pairs at raise time, so a pair
						// that no longer matches a row gives whatever GetCellFromIDPair returns
						// for it.
						this.OnActiveCellChanged(new ActiveCellEventArgs(this.Grid.Rows.GetCellFromIDPair(activePair.First as ItemIDPair), this.Grid.Rows.GetCellFromIDPair(activePair.Second as ItemIDPair)));
                        // The data adapter's record enumerator is reset after the handler runs.
                        if (this.Grid.GetDataView().DataAdapter.Records != null)
                        this.Grid.GetDataView().DataAdapter.Records.GetEnumerator().Reset();
						break;
					case GridActivationProps.ActiveGroupedRow:
						Pair groupedPair = (Pair)eventInfo.Second;
						this.OnActiveGroupedRowChanged(new ActiveGroupedRowEventArgs(groupedPair.First as GroupedRecord, groupedPair.Second as GroupedRecord));
						break;
				}
			}
		}

		/// <summary>
		/// Copies the properties of this instance to the specified instance.
		/// </summary>
		/// <param name="obj">The target instance to copy to</param>
		public override void CopyTo(ObjectBase obj)
		{
			base.CopyTo(obj);
			Activation objActivation = (Activation)obj;
			// The active cell is not copied. The target's active cell is cleared when this
			// instance has one.
			if (ActiveCell != null)
				objActivation.ActiveCell = null;

			// Only ActiveCellChanged handlers are carried over to the target grid.
			if (objActivation.Grid != null && this.Grid != null && this.Grid.GridEvents[WebDataGrid.EventActiveCellChangedID] != null)
			{
				objActivation.Grid.GridEvents.AddHandler(WebDataGrid.EventActiveCellChangedID, this.Grid.GridEvents[WebDataGrid.EventActiveCellChangedID]);
			}

            if (_activationAutoPostBackFlags != null)
            {
                _activationAutoPostBackFlags.CopyTo(objActivation.AutoPostBackFlags);
            }
		}

		bool IsGroupedRowHidden(GroupedRecord groupedRow)
		{
			GroupedRecordCollection grc = groupedRow.OwnerCollection;
			// Any collapsed ancestor group hides the row.
			while(grc != null && grc.ParentRow != null)
			{
				if(!grc.ParentRow.Expanded)
					return true;

				grc = grc.ParentRow.OwnerCollection;
			}

			// Then walk up from the band's parent row to the main grid view; a collapsed row at
			// any level hides the group.
			var grid = Grid as ContainerGrid;
			var row = grid.ParentRow;
			if (row != null)
			{
				if (row.Expanded)
				{
					grid = row.OwnerControl;
					bool hiddenNow = IsRowHiddenByCollapsedRow(grid, row);
					while (!hiddenNow && grid != grid.MainGrid.GridView)
					{
						row = grid.ParentRow;
						grid = grid.ParentRow.OwnerControl;
						hiddenNow = IsRowHiddenByCollapsedRow(grid, row);
					}
					return hiddenNow;
				}
				else
					return true;
			}
				
			return false;
		}

		/// <summary>
		/// Checks is cell hidden according to his position (position depends on collapsed groups, collapsed child bands grid rows and so on)
		/// </summary>
		bool IsCellHidden(GridRecordItem cell)
		{
			bool isHidden = false;
			var grid = Grid as ContainerGrid;
			var row = (ContainerGridRecord)cell.Row;
			// Check each band from the cell's own grid up to the main grid view, stopping at the
			// first collapse found.
			isHidden = IsRowHiddenByCollapsedRow(grid, row);
			while (!isHidden && grid != grid.MainGrid.GridView)
			{
				row = grid.ParentRow;
				grid = grid.ParentRow.OwnerControl;
				isHidden = IsRowHiddenByCollapsedRow(grid, row);
			}
			return isHidden;
		}

		/// <summary>
		/// checks if row is hidden by collapsed row or collapsed group level
		/// </summary>
		bool IsRowHiddenByCollapsedRow(ContainerGrid grid, ContainerGridRecord row)
		{
			// Testing if the band's parent row is collapsed
			if (grid.ParentRow != null && !grid.ParentRow.Expanded)
				return true;

			// Testing if there is added grouping in parent row of the cell and the needed group is collapsed
			if (grid.GroupedRows.Count > 0)
			{
				// Finds the group holding the row and descends through nested groups. The first
				// collapsed group found hides the row.
				GroupedRecord groupedRecord = grid.GroupedRows.GetGroupedRow(row);
				return IsRowHiddenByGroupedRecord(groupedRecord, row);
			}			

			return false;
		}

		bool IsRowHiddenByGroupedRecord(GroupedRecord groupedRow, ContainerGridRecord row)
		{
			if (groupedRow != null && !groupedRow.Expanded)
				return true;
            return groupedRow != null && groupedRow.HasChildGroupRows && IsRowHiddenByGroupedRecord(groupedRow.ChildGroupRows.GetGroupedRow(row), row);
		}		

		#region Save\Load Settings

		/// <summary>
		/// Get the Behavior settings.
		/// </summary>
		/// <returns>The populated Infragistics.Web.UI.Framework.Persistence.ControlData, or null.</returns>
		public ControlData SaveSettings()
		{
			// Returns null when the default persistence produced nothing.
			ControlData gridData = PersistenceManager.GetInstance().SaveControlByDefault(this, BehaviorName);
			if (gridData != null)
			{
				if (this._activeGroupedRowIndecies != null)
				{
					PropertyData prop = new PropertyData();
					prop.Name = "ActiveGroupedRow";
					// The grouped row index path is stored as the raw array, while the cell pair
					// is stored as a JSON string.
					prop.Value = this._activeGroupedRowIndecies;
					gridData.Properties.Add(prop);
				}
				if (this._activeCellIDPair != null)
				{
					PropertyData prop = new PropertyData();
					prop.Name = "ActiveCell";
					prop.Value = new JavaScriptSerializer().Serialize(this._activeCellIDPair);
					gridData.Properties.Add(prop);
				}

				return gridData;
			}
			return null;
		}
		/// <summary>
		/// Loads the Behavior settings.
		/// </summary>
		/// <param name="data">The Behavior data.</param>
		public void LoadSettings(ControlData data)
		{
			if (data != null)
			{
				// Default properties load first, then both activation values are overwritten; a
				// missing entry clears that value.
				PersistenceManager.GetInstance().LoadControl(this, data);
				PropertyData prop = data.Properties.Find(delegate(PropertyData propData)
				{
					return propData.Name == "ActiveGroupedRow";
				});
				if (prop != null)
				{
					this._activeGroupedRowIndecies = (object[])prop.Value;
				}
				else
				{
					this._activeGroupedRowIndecies = null;
				}
				prop = data.Properties.Find(delegate(PropertyData propData)
				{
					return propData.Name == "ActiveCell";
				});
				if (prop != null)
				{
					this._activeCellIDPair = new JavaScriptSerializer().Deserialize<ItemIDPair>((string)prop.Value);
				}
				else
				{
					this._activeCellIDPair = null;
				}
			}
		}

		#endregion // Save\Load Settings

		#region RegisterScripts

		/// <summary>
		/// Defines scripts for register purpose.
		/// </summary>
		/// <param name="scriptReferences">A <see cref="T:System.Collections.Generic.List{T}"/> of <see cref="T:System.Web.UI.ScriptReference"/>.</param>
		protected override void RegisterScripts(List<ScriptReference> scriptReferences)
		{
			base.RegisterScripts(scriptReferences);

            scriptReferences.Add(this.ControlRunBot.ResolveScriptReference(
                "Infragistics.Web.UI.GridControls.WebDataGrid.js",
                "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf",
                "igWebDataGridActivation.js"));
		}

		#endregion //RegisterScripts

		#endregion //EventHandlersEtc
	}
}
