namespace Infragistics.Web.UI.GridControls
{
    #region Using Statements

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Infragistics.Web.UI.Framework;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Drawing.Design;
    using Infragistics.Web.UI.Framework.Design;
    using System.Web.UI.WebControls;
    using System.Web.Script.Serialization;
    using Infragistics.Web.UI.Framework.Persistence;
    using Infragistics.Web.UI.Framework.AppStyling;
    
    #endregion // Using Statements

    /// <summary>
    /// Exposes properties that allow you to control whether or not 
    /// colum moving is enabled and how the drag-and-drop operation behaves.
    /// </summary>
    [LocalizedDisplayName("BHVR_ColumnMoving")]
    [LocalizedDescription("BHVRD_ColumnMoving")]
    public class ColumnMoving : GridBehavior, IColumnSettings, IColumnMoving, IBehaviorInterface, IInheritableBehavior, IHierarchicalBehavior, Framework.Persistence.ISupportPersistence
    {
        #region Constants

        internal const string BehaviorName = "ColumnMoving";
        /// <summary>
        /// Short keys used to store these values in the behavior's property state; each must stay
        /// distinct from the others and from the numeric key used by DragStyle.
        /// </summary>
        private const string TOPDRAGINDICATORCSSCLASS = "P0";
        private const string MIDDLEDRAGINDICATORCSSCLASS = "P1";
        private const string BOTTOMDRAGINDICATORCSSCLASS = "P2";
        private const string ENABLE_INHERITANCE = "P4";
        
        #endregion // Constants

        #region Members

        private ColumnMoveSettings _ColumnMoveSettings;

        private string _dragMarkupCssClass;
        private GridBehaviorEvents.GridFieldsFilledHandler _gridFieldsFilledHandler;

        private ControlData _visIndexData;

        /// <summary>
        /// Order matters: the three drag indicators take role indexes 0, 1 and 2 used by
        /// ResolveCssClass in SaveClientProperties, and DragMarkup is index 3.
        /// </summary>
        private RoleInfo[] _roleInfos = new RoleInfo[]
        {
            new RoleInfo("TopDragIndicator", -1, null),
            new RoleInfo("MiddleDragIndicator", -1, null),
            new RoleInfo("BottomDragIndicator", -1, null),
            new RoleInfo("DragMarkup", -1, null)
        };

        #endregion // Members

        #region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnMoving"/> class.
        /// </summary>
        public ColumnMoving()
        {
            
        }

        #endregion // Constructor

        #region Public Properties

        #region ColumnSettings [ConvertToColumns|IDPersistability]

        /// <summary>
        /// Always true, so the column settings collection is always written by the designer.
        /// </summary>
        protected bool ShouldSerializeColumnSettings()
        {
            return true;
        }

        /// <summary>
        /// Allows you to set distinct column move settings for a specific column. 
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Infragistics.Web.UI.Design.ColumnSettingCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_P_ColumnMoveSettings")]
        public ColumnMoveSettings ColumnSettings
        {
            get
            {
                // Created lazily; when view state is already being tracked the new collection must
                // start tracking too, or its changes would not be saved.
                if ( this._ColumnMoveSettings == null )
                {
                    this._ColumnMoveSettings = new ColumnMoveSettings( this.Grid );
                    if ( ((IStateManager)this).IsTrackingViewState )
                        ((IStateManager)this._ColumnMoveSettings).TrackViewState();
                }
                return this._ColumnMoveSettings;
            }
        }
        #endregion //ColumnSettings

        #region Name

        /// <summary>
        /// Gets the name of the behavior.
        /// </summary>
        public override string Name
        {
            get { return BehaviorName; }
        }
        #endregion //Name

        #region TopDragIndicatorCssClass

		/// <summary>
		/// Specifies the css class to be applied on the element indicating that the dragged column will be placed before the hovered column.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_P_TopDragIndicatorCssClass")]
        public string TopDragIndicatorCssClass
		{
			get
			{
				return this.GetValue(TOPDRAGINDICATORCSSCLASS, "");
			}
			set
			{
                this.SetValue(TOPDRAGINDICATORCSSCLASS, value);
			}
		}

        #endregion // TopDragIndicatorCssClass
        #region MiddleDragIndicatorCssClass

		/// <summary>
		/// Specifies the css class to be applied on the element indicating that the dragged column will be placed as a child of the hovered column.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_P_MiddleDragIndicatorCssClass")]
        public string MiddleDragIndicatorCssClass
		{
			get
			{
                return GetValue(MIDDLEDRAGINDICATORCSSCLASS, "");
			}
			set
			{
				SetValue(MIDDLEDRAGINDICATORCSSCLASS, value);
			}
		}

        #endregion // MiddleDragIndicatorCssClass
        #region BottomDragIndicatorCssClass

		/// <summary>
		/// Specifies the css class to be applied on the element indicating that the dragged column will be placed below the hovered column.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_P_BottomDragIndicatorCssClass")]
        public string BottomDragIndicatorCssClass
		{
			get
			{
                return GetValue(BOTTOMDRAGINDICATORCSSCLASS, "");
			}
			set
			{
                SetValue(BOTTOMDRAGINDICATORCSSCLASS, value);
			}
		}

        #endregion // BottomDragIndicatorCssClass
        #region DragMarkupCssClass

		/// <summary>
		/// Specifies the css class to be applied on the element representing the dragged column.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_P_DragMarkupCssClass")]
        public string DragMarkupCssClass
		{
			get
			{
			    // A null value, whether never set or set to null, reads back as an empty string.
			    if (this._dragMarkupCssClass == null)
			    {
			        this._dragMarkupCssClass = "";
			    }
			    return this._dragMarkupCssClass;
			}
			set
			{
			    this._dragMarkupCssClass = value;
			}
		}

        #endregion // DragMarkupCssClass
        #region DragStyle

        /// <summary>
        /// Gets/sets the drag style for the column headers when being dragged. Ghost has the markup follow the mouse, while slide leaves the header  in place. The default value is Slide.
        /// </summary>   
        [NotifyParentProperty(true)]
        [DefaultValue(HeaderDragStyle.Slide)]
        [LocalizedDescription("LD_P_HeaderDragStyle")]
        public HeaderDragStyle DragStyle
        {
            get
            {
                // DragStyle is stored under the numeric key 1 rather than one of the string keys
                // above.
                return (HeaderDragStyle)GetValue(1, HeaderDragStyle.Slide);
            }
            set
            {
                SetValue(1, value);
            }
        }

        #endregion // DragStyle

        #endregion // Public Properties

        #region Overrides

        #region RegisterScripts

        /// <summary>
        /// Registers the scripts.
        /// </summary>
        /// <param name="scriptReferences">The script references.</param>
        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            base.RegisterScripts(scriptReferences);
            scriptReferences.Add(ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igDragDrop.js"));
            scriptReferences.Add(ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridColumnMoving.js"));
        }

        #endregion // RegisterScripts

        #region ClientEvents

        /// <summary>
        /// Gets an object that lets you specify the client-side event handlers that are to be executed for some of the column moving events.
        /// </summary>
        /// <value>
        /// A <see cref="ColumnMovingClientEvents"/> object.
        /// </value>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")]
            [NotifyParentProperty(true)]
        public ColumnMovingClientEvents ColumnMovingClientEvents
        {
            get
            {
                return base.ClientEvents as ColumnMovingClientEvents;
            }
        }

        /// <summary>
        /// Creates a column moving client events instance.
        /// </summary>
        /// <returns>A new <see cref="ColumnMovingClientEvents"/> instance.</returns>
        protected override ClientEventsBase CreateClientEvents()
        {
            return new ColumnMovingClientEvents(this.Grid, true);
        }

        #endregion // ClientEvents

        #region Server Events

        /// <summary>
        /// Invoked after the control finished repositioning the column.
        /// </summary>
        [Browsable(false)]
        [LocalizedDescription("LD_WDG_ColumnMoving_E_ColumnMoved")]
        public event ColumnMovedEventHandler ColumnMoved
        {
            add
            {
                // The event is stored on the grid, so handlers survive this behavior object being
                // replaced and are found through GridEvents.
                this.Grid.ColumnMoved += value;
            }
            remove
            {
                this.Grid.ColumnMoved -= value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <c>ColumnMoved</c> is handled.
        /// </summary>
        /// <value></value>
        /// <returns>true if the <c>ColumnMoved</c> is handled; otherwise, false.</returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasColumnMovedHandled
        {
            get
            {
                return this.Grid.GridEvents[WebDataGrid.EventColumnMovedID] != null;
            }
        }

        /// <summary>
        /// Invokes the <c>ColumnMoved</c> event.
        /// </summary>
        /// <param name="e">The event args for the event containing references to the column moved and initial visible index.</param>
        protected internal void OnColumnMoved(ColumnMovingEventArgs e)
        {
            if (this.HasColumnMovedHandled)
            {
                // The stored delegate is cast back and checked again, since the event list holds
                // it as a plain delegate.
                ColumnMovedEventHandler h = this.Grid.GridEvents[WebDataGrid.EventColumnMovedID] as ColumnMovedEventHandler;
                if (h != null)
                {
                    h(this, e);
                }
            }
        }

        #endregion // Server Events

        #region OnAction

        /// <summary>
        /// Invoked when a call back is being processed by the Ignite UI for jQuery control.
        /// </summary>
        /// <param name="actionType">The type of call back being processed by the Ignite UI for jQuery control.</param>
        /// <param name="id">The id of the Ignite UI for jQuery control.</param>
        /// <param name="value">An object representing any type of information that needs to be passed from the client-side to the server-side.</param>
        /// <param name="tag">An object representing  any type of tag information that needs to be passed from the server-side to the client-side.</param>
        protected override void OnAction(string actionType, object id, object value, object tag)
        {
            base.OnAction(actionType, id, value, tag);
            if (actionType == "HeaderDropped")
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // The HeaderDropped payload is a JSON string with SourceColumn, TargetIndex and
                // OriginalIndex; a missing key or a non-integer index throws here rather than
                // being skipped.
                var data = serializer.DeserializeObject((string)value) as Dictionary<string, object>;
                var key = (string)data["SourceColumn"];

                ControlDataField column = null;

                if (this.Grid.HasColumnsInternal)
                    //look in the internal collection first to avoid producing the external columns when they are not needed
                    //e.g. in cases when we have template columns for client side resolution.
                    column = this.Grid.FindInternalColumn(key);
                else
                    column = this.Grid.Fields.FromKey(key);
                // When neither the internal collection nor Fields holds the key, FindColumn is
                // tried as a last resort; if it also fails the drop is ignored and no ColumnMoved
                // event is raised.
                if (column == null)
                {
                    column = this.Grid.FindColumn(key);
                    if (column == null)
                    {
                        return;
                    }
                }
                
                var targetIndex = (int)data["TargetIndex"];
                var orgIndex = (int)data["OriginalIndex"];

                // The args are built before VisibleIndex changes, so handlers of ColumnMoved see
                // the index the column had before the drop as PreviousVisibleIndex.
                var args = new ColumnMovingEventArgs(column, orgIndex);

                // The client sends TargetIndex as the slot before which the column is dropped,
                // counted while the column is still in its old place. Moving right, removing the
                // column first shifts every later slot down by one, so OriginalIndex 1 dropped at
                // TargetIndex 4 ends at visible index 3; moving left needs no adjustment.
                if (targetIndex > orgIndex)
                    targetIndex--;

                column.VisibleIndex = targetIndex;
    
                OnColumnMoved(args);
                // After the index changes, the grid is flagged so its records are cleared, since
                // cell order follows the new column order.
                this.Grid.NeedsRecordsClear = true;
            }
        }

        /// <summary>
        /// Called when the callback instance is created.
        /// </summary>
        /// <param name="callbackObject">The callback object.</param>
        protected override void OnCallbackCreated(CallbackObject callbackObject)
        {
            base.OnCallbackCreated(callbackObject);
            // Any callback from this behavior asks for a full async render, because a column move
            // changes the header and every row.
            this.Grid.RequestFullAsyncRender();
        }

        #endregion // OnAction

        #region OnLoad/OnUnload
        /// <summary>
        /// On the Load event we attach to the GridFieldsFilled event on the grid
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();
            // The handler is kept in a field so OnUnload can detach the same delegate and a
            // repeated OnLoad does not attach it twice.
            if ( _gridFieldsFilledHandler == null )
            {
                _gridFieldsFilledHandler = this.BehaviorEvents_GridFieldsFilled;
                this.Grid.BehaviorEvents.GridFieldsFilled += _gridFieldsFilledHandler;
            }
        }

        /// <summary>
        /// Runs when the grid has filled its fields, before visible indexes are set on them, so the
        /// order loaded from persistence decides the final field order.
        /// </summary>
        private void BehaviorEvents_GridFieldsFilled( object sender )
        {
            // do the visible index loading early -- before the visible index gets set on the fields. This will ensure that the fields
            // ordering matches that of the visible index that we loaded from persistence.
            this.LoadVisibleIndexFromPersistance();
        }
        /// <summary>
        /// On the Unload event we detach from the GridFieldsFilled event on the grid
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();
            // Detaching on unload stops the grid holding a reference to this behavior beyond the
            // page lifecycle.
            if ( _gridFieldsFilledHandler != null )
            {
                this.Grid.BehaviorEvents.GridFieldsFilled -= _gridFieldsFilledHandler;
                _gridFieldsFilledHandler = null;
            }
        }
        #endregion // OnLoad/OnUnload

        #region SaveClientProperties

        /// <summary>
        /// Gets the count of properties to serialize.
        /// </summary>
        protected override int PropCount
        {
            get
            {
                // Two serialized properties are counted here, although SaveClientProperties writes
                // five client-only values; keep this in step with the base serialization if
                // properties are added.
                return 2;
            }
        }

        /// <summary>
        /// Saves the client properties.
        /// </summary>
        protected override void SaveClientProperties()
        {
            // Indexes 0 to 2 match the first three entries of _roleInfos, so each indicator class
            // is resolved against its own role.
            this.WriteClientOnlyProperty("tdic", this.ResolveCssClass(this.TopDragIndicatorCssClass, 0));
            this.WriteClientOnlyProperty("mdic", this.ResolveCssClass(this.MiddleDragIndicatorCssClass, 1));
            this.WriteClientOnlyProperty("bdic", this.ResolveCssClass(this.BottomDragIndicatorCssClass, 2));
            this.WriteClientOnlyProperty("dmc", this.DragMarkupCssClass);
            this.WriteClientOnlyProperty("hds", this.DragStyle);

            if (Grid is Infragistics.Web.UI.GridControls.ContainerGrid)
            {
                // For a ContainerGrid this tells the client whether columns are generated: true
                // with AutoGenerateColumns, with no Band, or when the grid's column count differs
                // from the band's.
                this.WriteClientOnlyProperty("agc", Grid.AutoGenerateColumns || ((Infragistics.Web.UI.GridControls.ContainerGrid)Grid).Band == null || Grid.Columns.Count != ((Infragistics.Web.UI.GridControls.ContainerGrid)Grid).Band.Columns.Count);
            }

            base.SaveClientProperties();
        }
        #endregion // SaveClientProperties

        #region SaveClientCollections

        protected override void SaveClientCollections( ArrayList collectionList )
        {
            base.SaveClientCollections( collectionList );
            collectionList.Add(this.ColumnSettings);
        }
        #endregion //SaveClientCollections

        #region LoadClientCollections
        protected override void LoadClientCollections( object[] collections )
        {
            // load the settings addressed by id
            foreach ( KeyValuePair< string, object > pair in collections[ 0 ] as Dictionary< string, object > )
            {
                ColumnMoveSetting setting = this.ColumnSettings[ pair.Key ] as ColumnMoveSetting;

                if ( setting == null )
                {
                    setting = new ColumnMoveSetting();
                    setting.ColumnKey = pair.Key;
                    _ColumnMoveSettings.Add( setting );
                }

                if ( setting != null )
                    ((IClientState)setting).LoadClientProperties( pair.Value as object[] );
            }
        }

        protected override void LoadClientCollectionsTransactionList( object[] collections )
        {
            base.LoadClientCollectionsTransactionList( collections );
            // Nothing to load when the client sent no transactions.
            if ( collections == null || collections.Length == 0 )
                return;


            // load the settings addressed by id - it seems those are the only transactions that we save
            Dictionary< string, object > settings = collections[ 0 ] as Dictionary< string, object >;
            if ( settings != null && settings.Count > 0 )
            {
                foreach ( KeyValuePair< string, object > pair in settings )
                {
                    // the dictionary key is "<prop: Setting.ID >"
                    object[] value = (object[])pair.Value;
                    // Each transaction entry is an array of the setting id, a property position
                    // and the value to load into that position.
                    ColumnMoveSetting setting = this.ColumnSettings[(string)value[0]] as ColumnMoveSetting;

                    if (setting == null)
                    {
                        setting = new ColumnMoveSetting();
                        setting.ColumnKey = (string)value[0]; // this is the id of the setting
                        _ColumnMoveSettings.Add(setting);
                    }

                    if (setting != null)
                        // pass along the boid and property name as well as the value to load it from
                        ((IClientState)setting).LoadPositionalProperty((int)value[1], value[2]);
                }
            }
        }
        #endregion // LoadClientCollections

        #region GetRoleCount

        /// <summary>
        /// Gets the number of roles that need to be created on the client.
        /// </summary>
        /// <returns>The number of roles that need to be created.
        /// </returns>
        protected override int GetRoleCount()
        {
            // Must equal the length of _roleInfos, since GetRoleInfo indexes that array within
            // this bound.
            return 4;
        }
        #endregion // GetRoleCount

        #region GetRoleInfo

        /// <summary>
        /// Gets the roleInfo at a index.
        /// </summary>
        /// <param name="index">The index into the list of predefined roles.</param> 
        /// <returns>The roleinfo for a predefined role or null if no role is defined.
        /// </returns>
        protected override RoleInfo GetRoleInfo(int index)
        {
            if (index < 0 || index >= GetRoleCount())
                return null;

            return this._roleInfos[index];
        }

        #endregion GetRoleInfo

        #region IColumnSettings Members

        ColumnSettingCollection IColumnSettings.ColumnSettings
        {
            get { return this.ColumnSettings; }
        }

        string IColumnSettings.ItemName
        {
            get { return SR.GetString("ColumnMovingSettingName"); }
        }

        #endregion //IColumnSettings Members        

        #region TrackViewState
        protected override void TrackViewState()
        {
            base.TrackViewState();
            // The settings collection only tracks once it exists; if it is created later, the
            // ColumnSettings getter starts tracking it.
            if (((IStateManager)this).IsTrackingViewState)
            {
                if (_ColumnMoveSettings != null)
                {
                    ((IStateManager)_ColumnMoveSettings).TrackViewState();
                }
            }
        }

        #endregion //TrackViewState

        #region SaveViewState

        /// <summary>
        /// Saves the view state.
        /// </summary>
        protected override object SaveViewState()
        {
            ArrayList list = new ArrayList();
            list.Add( base.SaveViewState() );
            // Position 1 is null when the settings collection was never created, which
            // LoadViewState relies on to skip loading it.
            list.Add( this._ColumnMoveSettings == null ? null : ((IStateManager)ColumnSettings).SaveViewState() );

            return list;
        }

        #endregion

        #region LoadViewState

        /// <summary>
        /// Loads the view state.
        /// </summary>
        /// <param name="savedState">State of the saved.</param>
        protected override void LoadViewState(object savedState)
        {
            ArrayList list = (ArrayList)savedState;
            // The saved state is the two-item list written by SaveViewState: base state first,
            // then the column settings.
            base.LoadViewState( list[0] );

            // load the view state for the composite props


            if ( list[ 1 ] != null )
            {
                ((IStateManager)this.ColumnSettings).LoadViewState( list[ 1 ] );
            }


        }

        #endregion // LoadViewState

        #region EnableInheritance

        /// <summary>
        /// Specifies whether to inherit bands behaviors
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WHDG_HB_P_EnableInheritance")]
        public bool EnableInheritance
        {
            get
            {
                return this.GetValue<bool>(ENABLE_INHERITANCE, false);
            }
            set
            {
                this.SetValue(ENABLE_INHERITANCE, value);
            }
        }

        void IInheritableBehavior.CopyBandEvents(IBand band)
        {
            if (this.Grid != null)
            {
                // Handlers attached on a Band, or on the grid view of a WebHierarchicalDataGrid,
                // are copied onto this grid so the inherited behavior still raises ColumnMoved.
                if (band is Band && ((Band)band).BehaviorEvents[Band.EventColumnMovedID] != null)
                {
                    this.Grid.GridEvents.AddHandler(WebDataGrid.EventColumnMovedID, ((Band)band).BehaviorEvents[Band.EventColumnMovedID]);
                }
                else if ((band is WebHierarchicalDataGrid) && ((WebHierarchicalDataGrid)band).GridView.GridEvents[WebDataGrid.EventColumnMovedID] != null)
                {
                    this.Grid.GridEvents.AddHandler(WebDataGrid.EventColumnMovedID, ((WebHierarchicalDataGrid)band).GridView.GridEvents[WebDataGrid.EventColumnMovedID]);
                }
            }
        }

        #endregion EnableInheritance

        #region Clone

        /// <summary>
        /// Returns a new instance of this object that is an exact copy of the original.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            ColumnMoving obj = (ColumnMoving)base.Clone();

            // Copy column settings
            if (this._ColumnMoveSettings != null && this._ColumnMoveSettings.Count > 0)
            {
                int count = this._ColumnMoveSettings.Count;
                for (int index = 0; index < count; index++)
                {
                    obj.ColumnSettings.Add((ColumnMoveSetting)this._ColumnMoveSettings[index].Clone());
                }
            }
            return obj;
        }

        #endregion

        #region CopyTo

        public override void CopyTo(ObjectBase obj, bool deep)
        {
            base.CopyTo(obj, deep);

            ColumnMoving dest = (ColumnMoving)obj;

            // Copy column settings
            if (deep && this._ColumnMoveSettings != null && this.ColumnSettings.Count > 0)
            {
                int count = this.ColumnSettings.Count;
                for (int index = 0; index < count; index++)
                {
                    dest.ColumnSettings.Add((ColumnMoveSetting)this.ColumnSettings[index].Clone());
                }
            }

            // The ColumnMoved handler is shared by adding the same delegate to the destination
            // grid's events, not copied.
            if (dest.Grid != null && this.Grid != null && this.HasColumnMovedHandled)
            {
                dest.Grid.GridEvents.AddHandler(WebDataGrid.EventColumnMovedID, this.Grid.GridEvents[WebDataGrid.EventColumnMovedID]);
            }
        }

        #endregion

        #region Persistence

        /// <SUMMARY>
        /// Serializes the current state of the Ignite UI for jQuery control into a serialized control data object.
        /// </SUMMARY>
        /// <returns>ControlData object that contains the serialized state of the Ignite UI for jQuery control.</returns>
        ControlData Framework.Persistence.ISupportPersistence.SaveSettings()
        {
            ControlData data = PersistenceManager.GetInstance().SaveControlByDefault(this, Name);

            // extract column indices, since they are not serialized by default. we use a child
            // control for this.
            // this is also here so that we don't change the format of the main persisted data structure
            // so that it maintain consistency in this way.
            if (this.Grid != null && this.Grid.Fields != null && this.Grid.Fields.Count > 0)
            {
                ControlData indexData = new ControlData();
                indexData.ControlId = "VisibleIndexData";
                foreach (ControlDataField field in this.Grid.Fields)
                {
                    ControlData fieldData = new ControlData();
                    fieldData.Properties.Add(new PropertyData()
                    {
                        Name = "Key", Value = field.Key
                    });
                    fieldData.Properties.Add(new PropertyData()
                    {
                        Name = "VisibleIndex",
                        Value = field.VisibleIndex
                    });
                    indexData.ChildControls.Add(fieldData);
                }
                
                data.ChildControls.Add(indexData);
            }
            

            return data;
        }

        /// <SUMMARY>
        /// Deserializes a ControlData object and loads it as the current state of the Ignite UI for jQuery control.
        /// </SUMMARY>
        /// <param name="data">ControlData object that contains the serialized state of the Ignite UI for jQuery control.</param>
        void Framework.Persistence.ISupportPersistence.LoadSettings(ControlData data)
        {
            PersistenceManager.GetInstance().LoadControl(this, data);

            // load the column indices
            this._visIndexData = data.HasChildControls ? data.ChildControls[ data.ChildControls.Count - 1 ] : null;

            
        }

        private void LoadVisibleIndexFromPersistance()
        {
            if (this._visIndexData != null)
            {
                // apply the column indices
                // visibleIndexData is a collection with elements of the following type:
                //    {
                //        key : field.Key,
                //        visIndex : field.VisibleIndex
                //    };
                foreach (ControlData fieldData in this._visIndexData.ChildControls)
                {
                    // Each child holds Key at position 0 and VisibleIndex at position 1, the order
                    // SaveSettings writes them in.
                    string key = fieldData.Properties[0].Value as string;
                    int visibleIndex = (int)fieldData.Properties[1].Value;
                    ControlDataField field = null;
                    
                        if (this.Grid.HasColumnsInternal)
                            //look in the internal collection first to avoid producing the external columns when they are not needed
                            //e.g. in cases when we have template columns for client side resolution.
                            field = this.Grid.FindInternalColumn(key);
                        else
                            field = this.Grid.Fields.FromKey(key);

                    // A persisted key that no longer matches a column is skipped, so columns
                    // removed since saving do not stop the rest from loading.
                    if (field != null)
                    {
                        field.VisibleIndex = visibleIndex;
                    }
                }
               
                // Cleared after use so the persisted order is applied once and does not override
                // later moves by the user.
                this._visIndexData = null;
            }
        }

        #endregion

        #endregion // Overrides
    }

    #region ColumnMovingClientEvents Class

    /// <summary>
    /// Contains the client event handlers available in the <see cref="WebDataGrid"/> column moving related operations.
    /// </summary>
    public class ColumnMovingClientEvents : BehaviorClientEventsBase
    {
        private static string[] _namesLocal = new string[] {
			"HeaderDragStart"
			, "HeaderMove"
			, "HeaderDropped"
			, "HeaderDragEnd"
		};

		// Property indexes
		private const int HeaderDragStartID = 3;
		private const int HeaderMoveID = 4;
		private const int HeaderDroppedID = 5;
		private const int HeaderDragEndID = 6;

		// Number of properties (for serialization)
		private const int NumberOfPropertiesLocal = 4;
		/// <summary>
		/// Total count is the base properties plus the four local ones, 3 + 4 = 7.
		/// </summary>
		protected new const int NumberOfProperties = 7;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnMovingClientEvents"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="trackViewState">true if the client events should track view state</param>
        public ColumnMovingClientEvents(WebDataGrid owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            this.AddNames(_namesLocal);
        }

        #region Properties
        #region HeaderDragStart

		/// <summary>
		/// Gets or sets the client-side event handler that is called when a column header drag operation begins.
		/// The HeaderDragStart client-side event occurs when a column header drag operation begins.
		/// 
		/// HeaderDragStart client-side events accept two arguments:
		/// The first, named sender, is the WebDataGrid that raised the event.
		/// The second, named eventArgs, is an igtbl_headerEventArgs object.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_HeaderDragStart")]
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.HeaderDragStartEventArgs")]
		public string HeaderDragStart
		{
			get
			{
				return this.GetProperty(HeaderDragStartID);
			}
			set
			{
				this.SetProperty(HeaderDragStartID, value);
			}
		}

        #endregion  // HeaderDragStart
        #region HeaderMove

		/// <summary>
		/// Gets or sets the client-side event handler that is called when a column header is dragged over a new position. 
		/// The HeaderMove client-side event occurs when the column header is dragged over a new position. 
		/// A column header is considered to move only when the session is active, which means a mousedown event has existed on a column header but mouseup event hasn't   happened.
		/// HeaderMove client-side events accept two arguments:
		/// The first, named sender, is the igWebDataGrid that raised the event.
		/// The second, named eventArgs, is an HeaderMoveEventArgs object.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_HeaderMove")]
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.HeaderMoveEventArgs")]
		public string HeaderMove
		{
			get
			{
				return this.GetProperty(HeaderMoveID);
			}
			set
			{
				this.SetProperty(HeaderMoveID, value);
			}
		}

        #endregion  // HeaderMove
        #region HeaderDropped

		/// <summary>
		/// Gets or sets the client-side event handler that is called when a column is dropped over a new position.
		/// The HeaderDropped client-side event occurs when a column is dropped over a new position.
		/// HeaderMove client-side events accept two arguments:
		/// The first, named sender, is the igWebDataGrid that raised the event.
		/// The second, named eventArgs, is an igtbl_headerEventArgs object.	
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_HeaderDropped")]
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.HeaderDroppedEventArgs")]
		public string HeaderDropped
		{
			get
			{
				return this.GetProperty(HeaderDroppedID);
			}
			set
			{
				this.SetProperty(HeaderDroppedID, value);
			}
		}

        #endregion  // HeaderDropped
        #region HeaderDragEnd

		/// <summary>
		/// Gets or sets the client-side event handler that is called when a column is dropped and move is made.
		/// The HeaderDragEnd client-side event occurs when a column is dropped and move is made.  
		/// HeaderMove client-side events accept two arguments:
		/// The first, named sender, is the igWebDataGrid that raised the event.
		/// The second, named eventArgs, is an igtbl_headerEventArgs object.	
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_HeaderDragEnd")]
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.HeaderDragEndEventArgs")]
		public string HeaderDragEnd
		{
			get
			{
				return this.GetProperty(HeaderDragEndID);
			}
			set
			{
				this.SetProperty(HeaderDragEndID, value);
			}
        }
        #endregion  // HeaderDragEnd
        #endregion //Properties
    }
    #endregion // ColumnMovingClientEvents Class

    #region ColumnMovingEventArgs Class

    /// <summary>
    /// EventArgs for the <see cref="ColumnMoving.ColumnMoved"/> event of the <see cref="WebDataGrid"/>.
    /// </summary>
    public class ColumnMovingEventArgs : EventArgs
    {
        private ControlDataField _column;
        private int _previousVisibleIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnMovingEventArgs"/> class.
        /// </summary>
        /// <param name="column">A <see cref="ControlDataField"/> object that represents the column that was moved.</param>
        /// <param name="previousVisibleIndex">The visible index of the column.</param>
        public ColumnMovingEventArgs(ControlDataField column, int previousVisibleIndex)
        {
            this._column = column;
            this._previousVisibleIndex = previousVisibleIndex;
        }

        #region Properties

        #region Column

        /// <summary>
        /// Gets the column.
        /// </summary>
        /// <value>The column.</value>
        public ControlDataField Column
        {
            get
            {
                return this._column;
            }
        }
        #endregion //Column

        #region PreviousVisibleIndex

        /// <summary>
        /// Gets the visible index of the column.
        /// </summary>
        /// <value>The visible index of the column.</value>
        public int PreviousVisibleIndex
        {
            get
            {
                return this._previousVisibleIndex;
            }
        }
        #endregion //PreviousVisibleIndex

        #endregion //Properties
    }
    #endregion //ColumnMovingEventArgs Class
}
