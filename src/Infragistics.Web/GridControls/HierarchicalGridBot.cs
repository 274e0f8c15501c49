/*
 * Drives the server side of the hierarchical data grid: styling roles, client script registration,
 * view state, and the client state exchanged with the browser. SaveClientObjects writes a fixed
 * sequence of grouping settings, a column count, the columns, a band count and the bands.
 * LoadClientObjects must walk that same sequence. It stores the band data in _bandsObjectData
 * until LoadClientStateForBands applies it. Callback actions sent by the client are processed in
 * two passes: PreLoadAdditionalClientState through the grid, then LoadAdditionalClientState
 * through the grouping settings. The second pass records the result that SaveClientProperties
 * sends back as "cbAct" and "cbBnd".
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Collections;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// An immutable pair made of an action code and the address of the band it applies to. It is
    /// produced by the grouping settings' callback processing and written to the client by
    /// SaveClientProperties.
    /// </summary>
    internal class WHDG_CallBackAction
    {
        private int _action;
        private string _bandAddress;

        public WHDG_CallBackAction(int action, string bandAddress)
        {
            _bandAddress = bandAddress;
            _action = action;
        }

        public int Action
        {
            get { return _action; }
        }

        public string BandAddress
        {
            get { return _bandAddress; }
        }
    }

    /// <summary>
    /// Marks a class as having hierarchical behaviour or not. Default and Yes both carry true, so
    /// IsDefaultAttribute reports true exactly when IsHierarchical is true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class HierarchicalBehaviorAttribute : Attribute
    {
       private bool isHierarchical = true;
       public static readonly HierarchicalBehaviorAttribute Default = new HierarchicalBehaviorAttribute(true);
       public static readonly HierarchicalBehaviorAttribute No = new HierarchicalBehaviorAttribute(false);
       public static readonly HierarchicalBehaviorAttribute Yes = new HierarchicalBehaviorAttribute(true);

       public HierarchicalBehaviorAttribute(bool isHierarchical)
       {
           this.isHierarchical = isHierarchical;
       }

       public bool IsHierarchical
       {
           get
           {
               return isHierarchical;
           }
       }

        
        public override bool IsDefaultAttribute()
        {
            return Equals(Default);
        }

        /// <summary>
        /// Equality is by value. Any two instances with the same IsHierarchical flag compare equal,
        /// which is what lets the Default comparison above work.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }
            HierarchicalBehaviorAttribute other = obj as HierarchicalBehaviorAttribute;
            return (other != null) && (other.IsHierarchical == isHierarchical);
        }
    }

    internal class HierarchicalGridBot : RunBot
    {
        protected internal const string CssFileName = "ig_hierarchicalDataGrid.css";
        protected internal const string CssStylePrefix = "ighg_";

        WebHierarchicalDataGrid _grid;
        WHDG_CallBackAction _callbackAction;

        public HierarchicalGridBot( IControlMain controlMain ) : base( controlMain )
        {
            _grid = controlMain as WebHierarchicalDataGrid;
        }

        public WebHierarchicalDataGrid Grid
        {
            get { return _grid; }
        }

        /// <summary>
        /// Defines the 25 style roles of the hierarchical grid. Each role fills its own array slot,
        /// so a new role means enlarging the array and using the next index.
        /// </summary>
        protected override AppStyleInfo AppStyleInfo()
        {
            RoleInfo[] roles = new RoleInfo[25];

            //this role will be used to target the main data grid
            roles[0] = new RoleInfo( "Control", 0 );

            roles[1] = new RoleInfo("ExpandButton", -1);

            // The selector is built from the prefix "ighg_" followed by the style-set placeholder.
            // For example, it becomes "TBODY>TR>TD.ighg_" plus the placeholder plus
            // "ExpandableArea", to be filled with the style set name later.
            roles[2] = new RoleInfo("ExpandableArea", -1, 
                                    string.Format("TBODY>TR>TD.{0}ExpandableArea", CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 1000);

            roles[3] = new RoleInfo("ExpansionColumnHeader");

            roles[4] = new RoleInfo("ExpansionColumn");

            roles[5] = new RoleInfo("ExpansionColumnFooter");

            roles[6] = new RoleInfo("GroupArea");

            roles[7] = new RoleInfo("GroupIndentHeaderCell");

            roles[8] = new RoleInfo("GroupIndentFooterCell");

            roles[9] = new RoleInfo("GroupIndentAddNewRowCell");

            roles[10] = new RoleInfo("GroupIndentCell", -1,
                                    string.Format("TBODY>TR>TD.{0}GroupIndentCell", CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 1200);

            roles[11] = new RoleInfo("GroupedRow", -1,
                                    string.Format("TBODY>TR.{0}GroupedRow>TD", CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 1100);

            roles[12] = new RoleInfo("GroupedColumn");

            roles[13] = new RoleInfo("GroupedColumnRightEdge");

            roles[14] = new RoleInfo("GroupedColumnRightEdgeEnd");

            roles[15] = new RoleInfo("GroupedBand");

            roles[16] = new RoleInfo("GroupedBandRightEdge");

            roles[17] = new RoleInfo("ColumnGroupingTopDragIndicator");

            roles[18] = new RoleInfo("ColumnGroupingMiddleDragIndicator");

            roles[19] = new RoleInfo("ColumnGroupingBottomDragIndicator");

            roles[20] = new RoleInfo("GroupedColumnLeftEdge");

            roles[21] = new RoleInfo("MergedCell", -1,
                                    string.Format("TBODY>TR>TD.{0}MergedCell", CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder));

            roles[22] = new RoleInfo("MergedCellTop", -1,
                                    string.Format("TBODY>TR>TD.{0}MergedCellTop", CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder));

            roles[23] = new RoleInfo("MergedCellBottom", -1,
                                    string.Format("TBODY>TR>TD.{0}MergedCellBottom", CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder));

            roles[24] = new RoleInfo("MergedCellExpanded", -1, 
                                    string.Format("TBODY>TR>TD.{0}MergedCellExpanded", CssStylePrefix + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder));

            return new AppStyleInfo( "WebHierarchicalDataGrid", CssFileName, CssStylePrefix, roles );
        }

        protected override StyleBot CreateStyleBot()
        {
            return new HierarchicalGridStyleBot(this.Control, this);
        }

        protected internal override void PopulateScriptDescriptor(System.Web.UI.ScriptBehaviorDescriptor descriptor)
        {
            base.PopulateScriptDescriptor(descriptor);
            descriptor.Name = Grid.ID;
            descriptor.Type = "Infragistics.Web.UI.WebHierarchicalDataGrid";

        }

        /// <summary>
        /// During a callback, scripts of nested ContainerGrids are skipped. Only the grid's own
        /// GridView still registers its script.
        /// </summary>
        protected override void RegisterIScriptControlScript(System.Web.UI.Control c, ArrayList scripts)
        {
            if (c is ContainerGrid && this.IsCallback && c != Grid.GridView)
                return;

            base.RegisterIScriptControlScript(c, scripts);
        }

        public override void RegisterScriptDescriptors()
        {
            base.RegisterScriptDescriptors();

            // The nested GridView keeps its own run bot, so its descriptors have to be registered
            // explicitly after the hierarchical grid's.
            Grid.GridView.RunBot.RegisterScriptDescriptors();
        }

       
        protected override void SaveClientProperties()
        {
            this.WriteClientOnlyProperty("gvId", Grid.GridView.ClientID);
            this.WriteClientOnlyProperty("anim", Grid.ExpandCollapseAnimation.SaveToClient());
            this.WriteClientOnlyProperty("dataMem", Grid.DataMember);
            this.WriteClientOnlyProperty("key", Grid.Key);
            this.WriteClientOnlyProperty("idxAdr", ((IBand)Grid).BandIndexAddress);

            // A grid without columns reports 0 instead of touching the Columns collection.
            this.WriteClientOnlyProperty("colNum", ((IBand)Grid).HasColumns ? ((IBand)Grid).Columns.Count : 0);

            // _callbackAction is set only by LoadAdditionalClientState. The callback keys are
            // therefore sent only after the grouping settings have processed a client action in
            // this request.
            if (_callbackAction != null)
            {
                this.WriteClientOnlyProperty("cbAct", _callbackAction.Action);
                this.WriteClientOnlyProperty("cbBnd", _callbackAction.BandAddress);
            }

            base.SaveClientProperties();
        }


        /// <summary>
        /// The saved state is the four-slot list built by SaveViewState: base state, expand button,
        /// collapse button, grouping settings. The button slots are null when those buttons were
        /// never created, so they are skipped here.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            ArrayList ret = (ArrayList)savedState;
            base.LoadViewState( ret[0] );
            if (ret[1] != null) 
            {
                System.Web.UI.IStateManager stateMgr = Grid.ExpandButton;
                stateMgr.LoadViewState(ret[1]);
            }
            if (ret[2] != null) 
            {
                System.Web.UI.IStateManager stateMgr = Grid.CollapseButton;
                stateMgr.LoadViewState(ret[2]);
            }
            if (ret[3] != null)
            {
                (Grid.GroupingSettings as System.Web.UI.IStateManager).LoadViewState(ret[3]);
            }
        }

        /// <summary>
        /// The order of this list must match LoadViewState. Calling the HasExpandButton and
        /// HasCollapseButton checks first avoids creating the buttons only to save empty state.
        /// </summary>
        protected override object SaveViewState()
        {
            return new ArrayList{ base.SaveViewState(),
                                  Grid.HasExpandButton ? (Grid.ExpandButton as System.Web.UI.IStateManager).SaveViewState() : null,
                                  Grid.HasCollapseButton ? (Grid.CollapseButton as System.Web.UI.IStateManager).SaveViewState() : null,
                                  (Grid.GroupingSettings as System.Web.UI.IStateManager).SaveViewState()
                                };
        }

        protected override bool SupportsAjaxIndicator
        {
            get { return true; }
        }

        /// <summary>
        /// The objects are appended in this order: base objects, grouping settings, column count,
        /// each column, band count, each band. LoadClientObjects reads back by position, so any
        /// change here must be mirrored there.
        /// </summary>
        protected override void SaveClientObjects(System.Collections.ArrayList propertyObjectList)
        {
            base.SaveClientObjects(propertyObjectList);

            propertyObjectList.Add(Grid.GroupingSettings);

            

            BehaviorCount b = new BehaviorCount(((IBand)Grid).HasColumns ? ((IBand)Grid).Columns.Count : 0);
            propertyObjectList.Add(b);

            if (((IBand)Grid).HasColumns)
            {
                foreach (GridField column in ((IBand)Grid).Columns)
                {
                    propertyObjectList.Add(column);
                }
            }

            BandsCountObj bCount = new BandsCountObj();
            bCount.Count = Grid.Bands.Count;
            propertyObjectList.Add(bCount);

            foreach (Band band in Grid.Bands)
            {
                propertyObjectList.Add(band);
            }
        }


        /// <summary>
        /// Walks the sequence written by SaveClientObjects and returns the index just past the
        /// bands. For example, if base returns 3: grouping settings are at 3, the column count is
        /// at 4 (say 2), columns are at 5 and 6, the band count is at 7, and bands start at 8. With
        /// two current bands it returns 10. Band data is only stored here, and
        /// LoadClientStateForBands applies it later.
        /// </summary>
        protected override int LoadClientObjects(object[] objects)
        {
            int stateIndex = base.LoadClientObjects(objects);

            (Grid.GroupingSettings as IClientState).LoadClientState(objects[stateIndex] as object[]);
            stateIndex += 1;

            BehaviorCount b = new BehaviorCount(0);
            (b as IClientState).LoadClientState(objects[stateIndex] as object[]);
            stateIndex += 1;

            // The column entries are skipped by count rather than loaded here.
            stateIndex += b.Count;

            BandsCountObj bCount = new BandsCountObj();
            (bCount as IClientState).LoadClientState(objects[stateIndex] as object[]);
            stateIndex += 1;

            // With a band count of zero, _bandsObjectData keeps its previous value and nothing is
            // stored.
            if (bCount.Count > 0)
            {
                _bandsObjectData = new object[bCount.Count];

                for (int i = 0; i < _bandsObjectData.Length; i++)
                {
                    _bandsObjectData[i] = objects[stateIndex + i] as object[];
                }
            }

            // The returned index uses the grid's current band count, not the count that was read
            // back.
            return stateIndex + Grid.Bands.Count;
        }

        object[] _bandsObjectData;

        /// <summary>
        /// Post-data processing is deferred when the grid asks for it, or when view state has not
        /// been loaded yet.
        /// </summary>
        protected override bool DeferLoadPostDataProcessing
        {
            get
            {
                return Grid.DeferLoadPostDataProcessing || !LoadViewStateCalled;
            }
        }

        /// <summary>
        /// Applies the band state stashed by LoadClientObjects to the grid's bands, by position.
        /// </summary>
        internal void LoadClientStateForBands()
        {
            if (!Grid.Visible)
                return;

            if (_bandsObjectData == null || _bandsObjectData.Length == 0)
                return;

            // When fewer entries were stored than the grid now has bands, no band gets state.
            // Extra stored entries beyond the band count are ignored.
            if (_bandsObjectData.Length < Grid.Bands.Count)
                return;

            for (int i = 0; i < Grid.Bands.Count; i++)
            {
                (Grid.Bands[i] as IClientState).LoadClientState(_bandsObjectData[i] as object[]);
            }
        }

        /// <summary>
        /// Each action item is a dictionary with a "type" string and an optional "value"
        /// dictionary. Items without a type are skipped, and the rest go to the grid's own callback
        /// processing.
        /// </summary>
        protected override void PreLoadAdditionalClientState(object state)
        {
            try
            {
                foreach (object actionData in state as object[])
                {
                    Dictionary<string, object> c = actionData as Dictionary<string, object>;
                    Dictionary<string, object> v = null;
                    if (c.ContainsKey("value"))
                    {
                        v = c["value"] as Dictionary<string, object>;
                    }

                    string t = null;
                    if (c.ContainsKey("type"))
                    {
                        t = c["type"] as string;
                    }

                    if (t != null)
                    {
                        if (c != null)
                            Grid.ProcessCallBack(t, v);
                    }
                }
            }
            catch (Exception)
            {
                //serious error
                if (Grid.GridView.HasErrorTemplate && !Grid.EnableAjax)
                {
                    // With an error template and Ajax off, the failure is recorded on the GridView
                    // and swallowed. Otherwise the exception is rethrown unchanged.
                    Grid.GridView.IsError = true;
                }
                else
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// Runs the base load first, then passes each typed action to the grouping settings. Each
        /// call overwrites _callbackAction, so the last processed action is the one
        /// SaveClientProperties sends.
        /// </summary>
        protected override void LoadAdditionalClientState(object state)
        {
            base.LoadAdditionalClientState(state);

            try
            {
                foreach (object actionData in state as object[])
                {
                    Dictionary<string, object> c = actionData as Dictionary<string, object>;
                    Dictionary<string, object> v = null;
                    if (c.ContainsKey("value"))
                    {
                        v = c["value"] as Dictionary<string, object>;
                    }

                    string t = null;
                    if (c.ContainsKey("type"))
                    {
                        t = c["type"] as string;
                    }

                    // The error handling below is the same as in PreLoadAdditionalClientState: the
                    // error is flagged only when an error template exists and Ajax is disabled.
                    if (t != null)
                    {
                        if (c != null)
                            _callbackAction = Grid.GroupingSettings.ProcessCallBack(this.Grid, t, v);
                    }
                }
            }
            catch (Exception)
            {
                //serious error
                if (Grid.GridView.HasErrorTemplate && !Grid.EnableAjax)
                {
                    Grid.GridView.IsError = true;
                }
                else
                {
                    throw;
                }
                
            }
        }

        /// <summary>
        /// Mirrors IsCallback, so editor providers are handled as part of a callback exactly when
        /// the current request is one.
        /// </summary>
        internal bool TreatEditorProvidersAsCallBack
        {
            get { return this.IsCallback; }
        }
    }
}
