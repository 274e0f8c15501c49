/*
 * Implements the grid's column resizing behavior on the server. It carries the behavior-level
 * options, a collection of per-column resize settings and the autopostback flag, writes them to
 * the client, and reads back per-column changes and resize actions. When the client reports a
 * resize, OnAction decodes the JSON payload, resolves the affected fields and raises ColumnResized
 * through handlers held in the grid's event list, or on the main grid for hierarchical child
 * grids. The settings collection and the flags object are created lazily, and view state tracking
 * is passed to them by the getters and by TrackViewState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Drawing.Design;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.GridControls
{
    #region ColumnResizing Class

    [LocalizedDisplayName("BHVR_ColumnResizing")]
    [LocalizedDescription("BHVRD_ColumnResizing")]
    public class ColumnResizing : GridBehavior, IColumnSettings, IColumnResizing, IBehaviorInterface, IInheritableBehavior, IHierarchicalBehavior
    {
        internal const string BehaviorName = "ColumnResizing";
        private const string RESIZEINDICATORCSSCLASS = "P0";
        /// <summary>
        /// Created on first access through ColumnSettings and null until then; SaveViewState, Clone
        /// and CopyTo use the null to skip the collection.
        /// </summary>
        private ColumnResizeSettings _columnResizeSettings;
        private ColumnResizingAutoPostBackFlags _columnResizingAutoPostBackFlags;
        /// <summary>
        /// The single styling role; its index 0 is what SaveClientProperties passes to
        /// ResolveCssClass for the indicator class.
        /// </summary>
        private RoleInfo[] _roleInfos = new RoleInfo[]
        {
            new RoleInfo("ResizeIndicator", -1, null, (int)AppStyleSupport.None)
        };

        #region Constructor
        public ColumnResizing()
            : base()
        {
        }
        #endregion // Constructor

        #region Public Properties
        #region Enabled
     
        /// <summary>
        /// Determines if the column resizing behavior is enabled.
        /// </summary>
        /// <remarks>Use this to enable or disable the column resizing feature of the grid.</remarks>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_B_P_Enabled")]
        public override bool Enabled
        {
            get
            {
                return GetValue(ENABLED, true);
            }
            set
            {
                // The old value is read before storing so the load or unload step runs only on an
                // actual change, and only once the grid is initialized.
                bool oldValue = this.Enabled;
                SetValue(ENABLED, value);
                if (oldValue != value && this.Grid != null &&  Grid.IsInitialized)
                {
                    if (value)
                    {
                        OnLoad();
                    }
                    else
                    {
                        OnUnload();
                    }
                }
              
                // For a child grid inside a hierarchical grid, the new value must match the band's
                // resizing behavior when the band defines one. Otherwise it must match the parent
                // row owner control's behavior, and a missing or different owner behavior throws
                // InvalidOperationException.
                if (Grid != null && Grid is ContainerGrid)
                {
                    if (((ContainerGrid)Grid).BandHasBehaviors && ((ContainerGrid)Grid).Band.Behaviors.ColumnResizing != null)
                    {
                        if (((ContainerGrid)Grid).Band.Behaviors.ColumnResizing.Enabled != value)
                            throw new InvalidOperationException(SR.GetString("WHDG_CR_ResizingEnabledException"));
                    }
                    else if((((ContainerGrid)Grid).ParentRow.OwnerControl.Behaviors.ColumnResizing == null) || 
                             ((((ContainerGrid)Grid).ParentRow.OwnerControl.Behaviors.ColumnResizing.Enabled != value)))
                        throw new InvalidOperationException(SR.GetString("WHDG_CR_ResizingEnabledException"));
                }
            }
        }
        #endregion //Enabled
        #region ColumnSettings
        protected bool ShouldSerializeColumnSettings()
        {
            // Always true, so the settings collection is persisted even when it is empty.
            return true;
        }

        /// <summary>
        /// This collection is used to specify column-related resizing options.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Infragistics.Web.UI.Design.ColumnSettingCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_P_ColumnResizeSettings")]
        public ColumnResizeSettings ColumnSettings
        {
            get
            {
                // Built lazily. When the behavior already tracks view state, the new collection
                // starts tracking too, so edits made after this point are saved.
                if (_columnResizeSettings == null)
                {
                    _columnResizeSettings = new ColumnResizeSettings(Grid);
                    if (((IStateManager)this).IsTrackingViewState)
                    {
                        ((IStateManager)_columnResizeSettings).TrackViewState();
                    }
                }
                return _columnResizeSettings;
            }
        }
        #endregion // ColumnSettings
        #region Name
        /// <summary>
        /// Returns the behavior name. This value is also used as the key for saving the client state.
        /// </summary>
        public override string Name
        {
            get
            {
                // Constant name, also used as the key for client state.
                return BehaviorName;
            }
        }
        #endregion //Name
        #region ResizeIndicatorCssClass
        /// <summary>
        /// Specifies a cascading stylesheet (CSS) class logic name to the resize indicator display inside the area between grid column headers which allows 
        /// the user to resize grid columns using drag and drop. 
        /// </summary>
        /// <remarks>
        /// The name should be the same as the class selector in the CSS file without the preceding dot.
        /// E.g. if the style sheet class is ".myResizeIndicator" the value of this property should 
        /// be "myResizeIndicator".
        /// </remarks>
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedDescription("LD_P_ResizeIndicatorCssClass")]
        public string ResizeIndicatorCssClass
        {
            get
            {
                // Empty string when unset.
                return GetValue(RESIZEINDICATORCSSCLASS, "");
            }
            set
            {
                SetValue(RESIZEINDICATORCSSCLASS, value);
            }
        }
        #endregion //ResizeIndicatorCssClass
        #endregion //Public Properties

        #region Base class overrides
        #region RegisterScripts

        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {            
            // Base scripts are registered first; the two added references follow them in the list.
            base.RegisterScripts(scriptReferences);
            scriptReferences.Add(ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igDragDrop.js"));
            scriptReferences.Add(ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "zenteToDataGridColumnResizing.js"));
        }

        #endregion // RegisterScripts
        #region AutoPostBackFlags
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_P_ColumnResizingAutoPostBackFlags")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ColumnResizingAutoPostBackFlags AutoPostBackFlags
        {

            get
            {
                // Created on demand with the behavior's tracking state at that moment, so flags
                // set after tracking begins are tracked.
                if (_columnResizingAutoPostBackFlags == null)
                {
                    _columnResizingAutoPostBackFlags = new ColumnResizingAutoPostBackFlags(this.IsTrackingViewState);
                }
                return _columnResizingAutoPostBackFlags;
            }
        }

        /// <summary>
        /// Indicates if AutoPostBackFlags property should be persisted.
        /// </summary>
        /// <returns>True if AutoPostBackFlags should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBackFlags()
        {
            // Persists the flags only when they exist and ColumnResized is true, since IsEmpty is
            // just the inverse of that flag.
            return _columnResizingAutoPostBackFlags != null &&
                  !_columnResizingAutoPostBackFlags.IsEmpty;
        }


        #endregion //AutoPostBackFlags
        #region ClientEvents
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")] 
        [NotifyParentProperty(true)]
        public ColumnResizingClientEvents ColumnResizingClientEvents
        {
            get
            {
                // The object comes from CreateClientEvents below; the as cast gives null for any
                // other event object type.
                return this.ClientEvents as ColumnResizingClientEvents;
            }
        }

        protected override ClientEventsBase CreateClientEvents()
        {
            // View state tracking is enabled from construction.
            return new ColumnResizingClientEvents(this.Grid, true);
        }
        #endregion // ClientEvents

        #region ColumnResized Event
        
        [LocalizedDescription("LD_WDG_COLUMNRESIZING_E_ColumnResized")]
        [Browsable(false)]
        public event ColumnResizedEventHandler ColumnResized
        {
            // Grid must be set before subscribing. OnColumnResized reads the handlers back from
            // the grid's event list.
            add
            {
                // this registers event handler through a grid since Grid supports events themselves
                this.Grid.ColumnResized += value;
            }

            remove
            {
                this.Grid.ColumnResized -= value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasColumnResizedHandled
        {
            get
            {
                // True when any handler is stored under the grid's column resized event key.
                return (Grid.GridEvents[WebDataGrid.EventColumnResizedID] != null) ? true : false;
            }
        }

        protected internal void OnColumnResized(ColumnResizingEventArgs e)
        {
     
            // Grid is checked first because HasColumnResizedHandled dereferences it; the handler
            // is invoked with this behavior as sender.
            if ((Grid != null) && (HasColumnResizedHandled))
            {           
                ColumnResizedEventHandler h = Grid.GridEvents[WebDataGrid.EventColumnResizedID] as ColumnResizedEventHandler;
                if (h != null)
                {
                    h(this, e);
                }
            }
        }
        #endregion // ColumnResized Event

        #region OnAction
        protected override void OnAction(string actionType, object id, object value, object tag)
        {
            base.OnAction(actionType, id, value, tag);
            
            #region Column Resized Action
            
            // Only the ColumnResized action is handled here; others are left to the base call
            // above. The value is a JSON object string with SourceColumn, ResizedColumns and
            // OriginalWidths entries and an optional hierarchical entry, whose presence alone
            // matters.
            if (actionType == "ColumnResized")
            {
                var jso = new System.Web.Script.Serialization.JavaScriptSerializer();
                var resizeInfo = jso.DeserializeObject((string)value) as Dictionary<string, object>;
                
                // Column keys from the payload are resolved against the grid's fields.
                GridField sourceColumn = Grid.Fields.FromKey((string)resizeInfo["SourceColumn"]) as GridField;
                object[] resizedCols = (object[])resizeInfo["ResizedColumns"];

                GridField[] resizedColumns = new GridField[resizedCols.Length];
                for (int i = 0; i < resizedCols.Length; i++)
                {
                    resizedColumns[i] = Grid.Fields.FromKey((string)resizedCols[i]) as GridField;
                    // In a child grid with the hierarchical entry, each resized column's new width
                    // is copied onto the main grid's column with the same key, when one is found.
                    if (resizeInfo.ContainsKey("hierarchical") && Grid is ContainerGrid)
                    {
                        GridField mainColumn = this.Grid.FindInternalColumn(((ContainerGrid)Grid).MainGrid.Columns, (string)resizedCols[i]) as GridField;
                        if (mainColumn != null)
                        {
                            mainColumn.Width = resizedColumns[i].Width;
                        }
                    }
                }

                // OriginalWidths parallels ResizedColumns by index. Each string goes through
                // Unit.Parse, so "120px" becomes a 120 pixel Unit.
                object[] originalWidths = (object[])resizeInfo["OriginalWidths"];
                Unit[] widths = new Unit[originalWidths.Length];
                for (int i = 0; i < originalWidths.Length; i++)
                {
                    widths[i] = Unit.Parse((string)originalWidths[i]);
                }

                // Example: ResizedColumns ["A","B"] with OriginalWidths ["100px","80px"] gives
                // args whose ColumnsResized[1] is field B and OriginalWidths[1] is 80px.
                ColumnResizingEventArgs args = new ColumnResizingEventArgs(sourceColumn, resizedColumns, widths);

                // Hierarchical resizes raise the event on the main grid with the main grid as
                // sender, so handlers attached there see child-grid resizes; otherwise this
                // behavior raises it itself.
                if (resizeInfo.ContainsKey("hierarchical") && Grid is ContainerGrid)
                {
                    ((ContainerGrid)Grid).MainGrid.OnColumnResized(((ContainerGrid)Grid).MainGrid, args);
                }
                else
                {
                    this.OnColumnResized(args);
                }
                
            }

            #endregion // Column Resized Action
            
        }
        #endregion // OnAction

        #region PropCount

        protected override int PropCount
        {
            get
            {
                return 3;
            }
        }

        #endregion // PropCount

        #region SaveClientProperties

        protected override void SaveClientProperties()
        {
            WriteClientOnlyProperty("ric", this.ResolveCssClass(this.ResizeIndicatorCssClass, 0));
            WriteClientOnlyProperty("apcr", this.AutoPostBackFlags.ColumnResized);
            if (this.Grid is ContainerGrid)
            {
                WriteClientOnlyProperty("agc", this.Grid.AutoGenerateColumns || ((ContainerGrid)this.Grid).Band == null  || this.Grid.Columns.Count != ((ContainerGrid)this.Grid).Band.Columns.Count);
                WriteClientOnlyProperty("imld", ((ContainerGrid)this.Grid).IsManualLoadOnDemand);
            }
            // Base client properties are written after the behavior's own.
            base.SaveClientProperties();
        }

        #endregion //SaveClientProperties

        #region SaveClientCollections

        protected override void SaveClientCollections(ArrayList collectionList)
        {
            base.SaveClientCollections(collectionList);
            // Appends the per-column settings after the base collections; the getter creates the
            // collection if needed.
            collectionList.Add(this.ColumnSettings);
        }

        #endregion //SaveClientCollections

        #region LoadClientCollection
        protected override void LoadClientCollections(object[] collections)
        {
            // The first element is a dictionary from column key to that setting's client property
            // array. A key with no existing setting gets a new one added before its properties
            // load. Reading ColumnSettings first ensures _columnResizeSettings is not null when
            // Add runs.
            foreach (KeyValuePair<string, object> kvp in collections[0] as Dictionary<string, object>)
            {
                ColumnResizeSetting setting = this.ColumnSettings[kvp.Key] as ColumnResizeSetting;
                if (setting == null)
                {
                    setting = new ColumnResizeSetting();
                    setting.ColumnKey = kvp.Key;
                    this._columnResizeSettings.Add(setting);
                }
                if (setting != null)
                {
                    ((IClientState)setting).LoadClientProperties(kvp.Value as object[]);
                }
            }
        }


        protected override void LoadClientCollectionsTransactionList(object[] collections)
        {
            base.LoadClientCollectionsTransactionList(collections);

            // Each entry holds an array of column key, positional property index and new value,
            // applied one property at a time. Unknown keys create a setting as above, and a null
            // or empty dictionary applies nothing.
            Dictionary<string, object> customData = collections[0] as Dictionary<string, object>;
            if (customData != null && customData.Count > 0)
            {
                foreach (KeyValuePair<string, object> kvp in customData)
                {

                    object[] prop = (object[])kvp.Value;
                    ColumnResizeSetting group = this.ColumnSettings[(string)prop[0]];
                    if (group == null)
                    {
                        group = new ColumnResizeSetting();
                        group.ColumnKey = (string)prop[0];
                        this._columnResizeSettings.Add(group);
                    }
                    if (group != null)
                    {
                        ((IClientState)group).LoadPositionalProperty((int)prop[1], prop[2] as object);
                    }
                }
            }
        }
        #endregion // LoadClientCollectionList

        #region GetRoleInfo

        protected override RoleInfo GetRoleInfo(int index)
        {
            // Only index 0 is valid since the count is 1; any other index returns null rather than
            // throwing.
            if (index < 0 || index >= this.GetRoleCount())
            {
                return null;
            }

            return _roleInfos[index];
        }

        #endregion // GetRoleInfo

        #region GetRoleCount

        protected override int GetRoleCount()
        {
            return 1; 
        }

        #endregion // GetRoleCount
        #endregion //Base class overrides

        #region IColumnSettings

        /// <summary>
        /// Exposes the typed collection through the untyped interface.
        /// </summary>
        ColumnSettingCollection IColumnSettings.ColumnSettings
        {
            get { return ColumnSettings; }
        }

        string IColumnSettings.ItemName
        {
            get
            {                
                // Localized display name for one item.
                return SR.GetString("ColumnResizingSettingName");
            }
        }

        #endregion //IColumnSettings

        #region TrackViewState
        /// <summary>
        /// Passes tracking to a collection that already exists; a collection created later starts
        /// tracking in the ColumnSettings getter.
        /// </summary>
        protected override void TrackViewState()
        {
            base.TrackViewState();
            if (((IStateManager)this).IsTrackingViewState && this._columnResizeSettings != null)
            {
                ((IStateManager)_columnResizeSettings).TrackViewState();
            }
        }
        #endregion //TrackViewState

        #region SaveViewState

        /// <summary>
        /// Saves a two-slot list: base state first, then the settings state, or null when the
        /// collection was never created, so saving does not create it. LoadViewState relies on this
        /// exact order.
        /// </summary>
        protected override object SaveViewState()
        {
            System.Collections.ArrayList nonNullItems = new System.Collections.ArrayList();
            nonNullItems.Add(base.SaveViewState());
            nonNullItems.Add(_columnResizeSettings == null ? null : ((IStateManager)this.ColumnSettings).SaveViewState());
            return nonNullItems;
        }

        #endregion //SaveViewState

        #region LoadViewState

        protected override void LoadViewState(object savedState)
        {
            // Casts without a check, so savedState must be the list built by SaveViewState; the
            // settings slot is loaded only when it is not null.
            System.Collections.ArrayList nonNullItems = (System.Collections.ArrayList)savedState;
            base.LoadViewState(nonNullItems[0]);
            if (nonNullItems[1] != null)
            {
                ((IStateManager)this.ColumnSettings).LoadViewState(nonNullItems[1]);
            }
        }

        #endregion //LoadViewState

        #region Inheritance

        private const string ENABLE_INHERITANCE = "P1";

        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WHDG_HB_P_EnableInheritance")]          
        public bool EnableInheritance
        {
            get
            {
                // False when unset.
                return GetValue<bool>(ENABLE_INHERITANCE,false);
            }
            set
            {
                SetValue<bool>(ENABLE_INHERITANCE, value);
            }
        }

        /// <summary>
        /// Copies a band's resize handlers into this grid's event list so the inherited behavior
        /// raises them. A Band's behavior events are checked before a hierarchical grid's view.
        /// </summary>
        void IInheritableBehavior.CopyBandEvents(IBand band)
        {
            if (Grid != null)
            {
                if (band is Band &&
                    ((Band)band).BehaviorEvents[Band.EventColumnResizedID] != null)
                {
                    Grid.GridEvents.AddHandler(WebDataGrid.EventColumnResizedID, ((Band)band).BehaviorEvents[Band.EventColumnResizedID]);
                }
                else if (band is WebHierarchicalDataGrid && ((WebHierarchicalDataGrid)band).GridView.GridEvents[WebDataGrid.EventColumnResizedID] != null)
                {
                    Grid.GridEvents.AddHandler(WebDataGrid.EventColumnResizedID, ((WebHierarchicalDataGrid)band).GridView.GridEvents[WebDataGrid.EventColumnResizedID]);
                }
            }
        }
        #endregion

        #region IClonable Members

        public override object Clone()
        {
            // Each setting is cloned into the copy's collection, which its getter creates; an
            // empty or absent collection is skipped.
            ColumnResizing obj = (ColumnResizing)base.Clone();
            if (this._columnResizeSettings != null && this._columnResizeSettings.Count > 0)
            {
                int count = this._columnResizeSettings.Count;
                for (int i = 0; i < count; i++)
                {
                    obj.ColumnSettings.Add((ColumnSetting)this._columnResizeSettings[i].Clone());
                }
            }
            if (this._columnResizingAutoPostBackFlags != null)
            {
                obj._columnResizingAutoPostBackFlags = this.AutoPostBackFlags;
            }
            return obj;
        }

        #endregion

        #region Implementation of ObjectBase

        public override void CopyTo(ObjectBase obj, bool deep)
        {
            // Settings are copied only on a deep copy. The grid's current resize handler is added
            // to the target grid's event list, and the flags are copied into the target's flags,
            // which its getter creates if needed.
            base.CopyTo(obj, deep);
            ColumnResizing columnResizing = (ColumnResizing)obj;
            if (deep && this._columnResizeSettings != null && this.ColumnSettings.Count > 0)
            {
                int count = this.ColumnSettings.Count;

                for (int i = 0; i < count; i++)
                {
                    columnResizing.ColumnSettings.Add((ColumnSetting)this.ColumnSettings[i].Clone());
                }
            }
            if (columnResizing.Grid != null && base.Grid != null && (this.HasColumnResizedHandled))
            {
                columnResizing.Grid.GridEvents.AddHandler(WebDataGrid.EventColumnResizedID, base.Grid.GridEvents[WebDataGrid.EventColumnResizedID]);
            }

            if (this._columnResizingAutoPostBackFlags != null)
            {
                this._columnResizingAutoPostBackFlags.CopyTo(columnResizing.AutoPostBackFlags);
            }
        }

        #endregion
    }
    #endregion //ColumnResizing Class

    #region ColumnResizingAutoPostBackFlags class

    /// <summary>
    /// Holds the single flag that makes a column resize post back to the server; an unset flag
    /// reads false.
    /// </summary>
    public class ColumnResizingAutoPostBackFlags : ObjectBase
    {
        #region Constants

        private const string ColumnResizedID = "columnResized";

        #endregion //Constants

        #region Constructor

        public ColumnResizingAutoPostBackFlags(bool trackViewState) : 
            base(trackViewState)
        {
        }

        #endregion //Constructor

        #region Public Properties

        #region ColumnResized

        /// <summary>
        /// Gets or sets a value indicating whether a postback should be performed when a column is resized.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// When this property is set to <b>true</b>&#46; you can use the{&#64;Link ColumnResizing.ColumnResized} event to handle postbacks after a grid column is resized.</p>
        /// </remarks>  
        [LocalizedDescription("LD_ColumnResizingAutoPostBackFlags_P_ColumnResized")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool ColumnResized
        {
            get
            {
                return base.GetValue<bool>(ColumnResizedID, false);
            }
            set
            {
                base.SetValue<bool>(ColumnResizedID, value);
            }
        }
        #endregion //ColumnResized

        #endregion //Public Properties

        #region Base class overrides

        #region IsEmpty

        /// <summary>
        /// Indicates if the object state is empty.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // Empty exactly when no postback is requested.
                return !this.ColumnResized;
            }
        }

        #endregion //IsEmpty

        #region ToString

        /// <summary>
        /// Return the object string representation.
        /// </summary>
        /// <returns>String representation of the object.</returns>
        public override string ToString()
        {
			// Returns empty for a cleared flag, else the localized has-data text, falling back to
			// a fixed string when the resource is missing or empty.
			if (this.IsEmpty)
				return string.Empty;

			string hasData = SR.GetString("LD_HasData");
			return string.IsNullOrEmpty(hasData) ? "(Has Data)" : hasData;
        }

        #endregion //ToString

        #endregion //Base class overrides
    }
	
	#endregion // ColumnResizingAutoPostBackFlags class
}
