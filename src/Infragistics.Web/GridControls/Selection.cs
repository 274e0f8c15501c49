/*
 * Server-side selection state for a grid: three lazily created collections hold the selected
 * cells, rows and columns. The state reaches the browser through positional slots 5, 6 and 7 of
 * the behavior, along with the resolved CSS class names. On postback it comes back the same way
 * and the collections are rebuilt. OnLoad subscribes to the grid's rendering, behaviors-loaded and
 * reset events and to the paging behavior's page change, and OnUnload detaches from them. When the
 * client changes the selection, the old and new collections are queued in EventList, and
 * RaiseServerEvents turns them into the three selection-changed events in queue order.
 * SaveSettings and LoadSettings persist the selection through row data keys and field keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Persistence;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
    /// Provides the ability for users to choose a single cell, a full column, 
    /// or a full row in the grid.
    /// </summary>
    [LocalizedDisplayName("BHVR_Selection")]
    [LocalizedDescription("BHVRD_Selection")]
    [BandLevelSupport(false)]
    public class Selection : GridBehavior, ISelectionBehavior, ISupportPersistence
    {
        #region Private Members
        /// <summary>
        /// Returned by Name and passed as the control name when SaveSettings asks the persistence
        /// manager for default data.
        /// </summary>
        internal const string BehaviorName = "Selection";
        /// <summary>
        /// These string keys address the string-keyed GetValue/SetValue storage used by the CSS
        /// class and flag properties. That storage is separate from the integer slots 1 to 7 that
        /// hold the click action, the select types and the serialized selection.
        /// </summary>
        private const string SELECTEDCELLCSSCLASS = "P0";
        private const string SELECTEDROWSELECTORIMGCSSCLASS = "P1";
        private const string SELECTEDROWSELECTORCSSCLASS = "P2";
        private const string SELECTEDHEADERCSSCLASS = "P3";
        private const string ENABLEHIDDENSELECTION = "P4";
        private const string ENABLECROSSPAGESELECTION = "P5";

        /// <summary>
        /// These fields are created only by the property getters below. SaveSettings reads the
        /// fields directly, so a collection that was never touched stays null and writes an empty
        /// array.
        /// </summary>
        private SelectedCellCollection _selectedCells;
        private SelectedColumnCollection _selectedColumns;
        private SelectedRowCollection _selectedRows;

        /// <summary>
        /// The handler is kept so that OnLoad can remove an earlier subscription before adding a
        /// new one, and so that OnUnload can detach exactly this delegate.
        /// </summary>
        private GridBehaviorEvents.RenderingContentHandler _gridPreRender;

        /// <summary>
        /// The array order is the role index used by GetRoleInfo and passed to ResolveCssClass: 0
        /// is the selected cell, 1 the row selector, 2 the row selector image and 3 the header.
        /// Only entry 0 has a selector, and OnLoad rewrites its name and selector.
        /// </summary>
        private RoleInfo[] _roleInfos = {
			new RoleInfo( 
				"SelectedCell",
				 7,
				String.Format("TBODY>TR>TD.{0}SelectedCell", "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder),
				300),
			new RoleInfo (
				"SelectedRowSelector",
				-1,
				null,
				200),
			new RoleInfo (
				"SelectedRowSelectorImage",
				-1,
				null,
				200),
			new RoleInfo (
				"SelectedHeader",
				-1,
				null,
				100),
        };

        private GridBehaviorEvents.BehaviorsLoadedHandler _behaviorsLoaded;
        /// <summary>
        /// This field stays null in design mode or when the owner collection has no IPaging
        /// behavior. In that case page changes never prune the selection.
        /// </summary>
        private IPaging _paging;
        private PageIndexChangedHandler _pageIndexChanged;
        /// <summary>
        /// Unlike the other two handlers, OnLoad creates and subscribes this one only while the
        /// field is null, so repeated loads keep a single subscription.
        /// </summary>
        private GridBehaviorEvents.ResetToDefaultHandler _resetToDefault = null;		
        /// <summary>
        /// Created on first read of AutoPostBackFlags. ShouldSerializeAutoPostBackFlags and CopyTo
        /// both treat null as "nothing set".
        /// </summary>
        private SelectionAutoPostBackFlags _selectionAutoPostBackFlags;
        #endregion Private Members

        #region Base Class Overrides
        #region OnLoad
        /// <summary>
        /// Called when the associated grid is loading.
        /// </summary>
        protected override void OnLoad()
        {
            // attach events for this object
			string ieSupport = this.Grid.RunBot.UserAgent.IsIE6 ? "IE6" : string.Empty;
            // When the user agent is IE6, the child combinator ">" becomes a plain space (the
            // descendant combinator). In that case the role name and selector also gain an "IE6"
            // suffix.
            string moreSpecificity = this.Grid.RunBot.UserAgent.IsIE6 ? " " : ">";

			string selectedRoleSelectorTemplate = "TBODY{2}TR{2}TD.{0}SelectedCell{1}";
			// The suffix is appended to the current role name, so the result depends on what
			// RoleName held before this call.
			this._roleInfos[0].RoleName += ieSupport;
			// In the template, {0} is the style-set prefix, {1} the browser suffix and {2} the
			// combinator. A non-IE6 agent gets "TBODY>TR>TD.igg_<placeholder>SelectedCell", and
			// IE6 gets "TBODY TR TD.igg_<placeholder>SelectedCellIE6".
			this._roleInfos[0].Selector = String.Format(selectedRoleSelectorTemplate, "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, ieSupport, moreSpecificity);

            // Removing the stored delegate first keeps a second OnLoad from subscribing twice. A
            // double subscription would make BehaviorEvents_PreRender append the selected classes
            // twice per render.
            if (_gridPreRender != null)
            {
                this.Grid.BehaviorEvents.RenderingContent -= _gridPreRender;

            }
            // The assignment inside the += stores the new delegate, so later removal uses the same
            // instance.
            this.Grid.BehaviorEvents.RenderingContent += _gridPreRender = 
                new GridBehaviorEvents.RenderingContentHandler(BehaviorEvents_PreRender);

            if (_behaviorsLoaded != null)
            {
                this.Grid.BehaviorEvents.BehaviorsLoaded -= _behaviorsLoaded;
            }
            this.Grid.BehaviorEvents.BehaviorsLoaded += _behaviorsLoaded = 
                new GridBehaviorEvents.BehaviorsLoadedHandler(BehaviorEvents_BehaviorsLoaded);

            if (_resetToDefault == null)
            {
                this._resetToDefault = 
                    new GridBehaviorEvents.ResetToDefaultHandler(this.BehaviorEvents_ResetToDefault);
                this.Grid.BehaviorEvents.ResetToDefault += _resetToDefault;
            }

            // The behaviors-loaded handler calls this again. The null check on _pageIndexChanged
            // keeps the second call from adding a second subscription.
            AttachToPaging();
        }

        /// <summary>
        /// Looks up the paging behavior on every call. It subscribes to PageIndexChanged only the
        /// first time a paging behavior is found, because later calls see a stored handler.
        /// </summary>
        private void AttachToPaging()
        {
            if (!Grid.RunBot.DesignMode)
            {
                // The field is reassigned on each call, even when the page-change handler is
                // already attached to an earlier result.
                this._paging = this.OwnerCollection.GetBehaviorByInterface<IPaging>();
                if (_paging != null && this._pageIndexChanged == null)
                {
                    this._pageIndexChanged = new PageIndexChangedHandler(Paging_PageIndexChanged);
                    this._paging.PageIndexChanged += this._pageIndexChanged;
                }
            }
        }

        #endregion
        #region OnUnload

        /// <summary>
        /// Called when the associated grid is unloading.
        /// </summary>
        protected override void OnUnload()
        {
            // detach from events
            if (_gridPreRender != null)
            {
                this.Grid.BehaviorEvents.RenderingContent -= _gridPreRender;
            }
            // Clearing the fields lets the next OnLoad start fresh, without trying to remove a
            // delegate that is already detached.
            _gridPreRender = null;

            if (_behaviorsLoaded != null)
            {
                this.Grid.BehaviorEvents.BehaviorsLoaded -= _behaviorsLoaded;
            }
            _behaviorsLoaded = null;

            if (this._resetToDefault != null)
            {
                this.Grid.BehaviorEvents.ResetToDefault -= this._resetToDefault;
                this._resetToDefault = null;
            }

            // Both references are required, because the paging behavior may exist even though no
            // handler was attached.
            if (this._paging != null && this._pageIndexChanged != null)
            {
                this._paging.PageIndexChanged -= this._pageIndexChanged;
                this._pageIndexChanged = null;
            }
        }

        #endregion OnUnload
        #region Name
        /// <summary>
        /// Gets the name of the behavior.
        /// </summary>
        public override string Name
        {
            get { return BehaviorName; }
        }
        #endregion Name
        #region Appearance: GetRoleCount, GetRoleInfo
        /// <summary>
        /// Gets the count of possible selectable roles
        /// </summary>
        /// <returns></returns>
        protected override int GetRoleCount()
        {
            // The count is 4, one per entry in _roleInfos.
            return this._roleInfos.Length;
        }
		
        /// <summary>
        /// Gets RoleInfo for selectable role by index.
        /// </summary>
        /// <param name="index">Index of selectable Role.</param>
        /// <returns>RoleInfo for the selectable role with specified index.</returns>
        protected override RoleInfo GetRoleInfo(int index)
        {
            // An out-of-range index yields null rather than an exception, so callers must handle a
            // missing role.
            if (index < 0 || index >= GetRoleCount())
                return null;

            return this._roleInfos[index];
        }
        #endregion Appearance: GetRoleCount, GetRoleInfo

        #region PropCount
        /// <summary>
        /// Gets the number of properties on the Backend object.
        /// </summary>
        protected override int PropCount
        {
            // Positional slots used in this class run from 1 to 7: four settings plus the
            // serialized cells, rows and columns.
            get { return 8; }
        }
        #endregion PropCount

        #region RegisterScripts
        /// <summary>
        /// Registers the client-side scripts that this behavior requires.
        /// </summary>
        /// <param name="scriptReferences">Collection of scripts.</param>
        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            base.RegisterScripts(scriptReferences);
            // The base scripts are added first, and the selection client script is appended after
            // them.
            scriptReferences.Add(this.ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridSelection.js"));
        }
        #endregion RegisterScripts

        #endregion Base Class Overrides

        #region Internal Event Handlers
        /// <summary>
        /// Set only by the reset handler; nothing in this class clears it. Once it is true,
        /// LoadClientPropsTransactionList and LoadPositionalProperty stop applying selection sent
        /// by the client.
        /// </summary>
        private bool _hasBeenReset;
        /// <summary>
        /// Empties the cell and row selection but keeps a selected column if its key still resolves
        /// in Grid.Fields. The loop runs backwards so RemoveAt never shifts an entry that is still
        /// to be checked. For example, with three columns and index 1 removed, index 0 is still
        /// visited next.
        /// </summary>
        private void BehaviorEvents_ResetToDefault(object sender, System.EventArgs e)
        {
            this._hasBeenReset = true;
            SelectedCells.Clear();
            SelectedRows.Clear();
            for (int i = SelectedColumns.Count - 1; i >= 0; i--)
            {
                if (this.Grid.Fields.FromKey(SelectedColumns[i].Key) == null)
                    SelectedColumns.RemoveAt(i);
            }
        }	

        /// <summary>
        /// Marks the selection in the rendered markup by appending CSS class names to each
        /// element's "class" attribute. The existing value is followed by a space, then the class.
        /// For example, "igg_Item" becomes "igg_Item sel", while a missing or empty attribute
        /// becomes just "sel". A cell covered by more than one collection gets the class once for
        /// each.
        /// </summary>
        private void BehaviorEvents_PreRender(object sender)
        {
            // Null when the grid has no row selectors behavior. In that case only the cells and
            // headers are marked.
            IRowSelectorsBehavior rowSelectors = this.OwnerCollection.GetBehaviorByInterface<IRowSelectorsBehavior>();
            // The second argument is the role index from _roleInfos, so each property resolves
            // against its own role: 1, 2 and 0 here, and 3 for headers further down.
            string selectedRowSelectorCssClass = ResolveCssClass(this.SelectedRowSelectorCssClass, 1);
            string selectedRowSelectorImageCssClass = ResolveCssClass(this.SelectedRowSelectorImageCssClass, 2);
            string selectedCellCssClass = ResolveCssClass(this.SelectedCellCssClass, 0);

            // A selected cell marks the cell itself and also the row selector of its record, so a
            // row with any selected cell shows a selected selector.
            foreach (GridRecordItem item in SelectedCells)
            {
                if (item != null)
                {
                    string itemClasses = item.XmlAttributes["class"] as string;
                    if (itemClasses != null && itemClasses.Length > 0) itemClasses += " ";
                    itemClasses += selectedCellCssClass;
                    item.XmlAttributes["class"] = itemClasses;

                    if (rowSelectors != null)
                    {
                        rowSelectors.AddSelectorClass(item.Record as GridRecord, selectedRowSelectorCssClass);
                        rowSelectors.AddSelectorImage(item.Record as GridRecord, selectedRowSelectorImageCssClass);
                    }
                }
            }

            // A selected row marks its selector and image, and then every non-null cell in that
            // row.
            foreach (GridRecord row in SelectedRows)
            {
                if (row != null)
                {
                    if (rowSelectors != null)
                    {
                        rowSelectors.AddSelectorClass(row, selectedRowSelectorCssClass);
                        rowSelectors.AddSelectorImage(row, selectedRowSelectorImageCssClass);
                    }

					for (int i = 0; i < row.Items.Count; i++)
                    {
                        GridRecordItem item = row.Items[i];
						if (item != null)
						{
                            string itemClasses = item.XmlAttributes["class"] as string;
                            if (itemClasses != null && itemClasses.Length > 0) itemClasses += " ";
                            itemClasses += selectedCellCssClass;
                            item.XmlAttributes["class"] = itemClasses;
						}
                    }
                }
            }

            string selectedHeaderCssClass = ResolveCssClass(this.SelectedHeaderCssClass, 3);
            // A selected column marks its header caption, then the cell at the column's index in
            // every row of Grid.Rows.
            foreach (ControlDataField column in SelectedColumns)
            {
                if (column != null)
                {
                    FieldCaption heading = column.HeaderCaption;
                    if (heading != null)
                    {
                        string headingClasses = heading.XmlAttributes["class"] as string;
                        if (!string.IsNullOrEmpty(headingClasses)) headingClasses += " ";
                        headingClasses += selectedHeaderCssClass;
                        heading.XmlAttributes["class"] = headingClasses;
                    }

                    for (int r = 0; r < this.Grid.Rows.Count; r++)
                    {
                        // The cell is found by the field's Index, so this relies on each row's
                        // Items being ordered like Grid.Fields.
                        GridRecordItem item = this.Grid.Rows[r].Items[column.Index];
                        if (item != null)
                        {
                            string itemClasses = item.XmlAttributes["class"] as string;
                            if (itemClasses != null && itemClasses.Length > 0) itemClasses += " ";
                            itemClasses += selectedCellCssClass;
                            item.XmlAttributes["class"] = itemClasses;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Retries the paging lookup once all behaviors are loaded, so a paging behavior created
        /// after this one is still found.
        /// </summary>
        private void BehaviorEvents_BehaviorsLoaded(object sender, EventArgs e)
        {
            this.AttachToPaging();
        }
        
        #endregion Internal Event Handlers
        #region External Event Handlers
        /// <summary>
        /// With cross-page selection off, a page change drops the cell and row entries that have no
        /// resolved item on the new page. Both loops run backwards so RemoveAt does not skip
        /// entries. With cross-page selection on, those entries stay and SaveClientProperties sends
        /// them through their stored ID pairs. Columns are never pruned here.
        /// </summary>
        private void Paging_PageIndexChanged(object sender, PagingEventArgs e)
        {
            if (! EnableCrossPageSelection)
            {
                // clean up previously selected items which are not on the current page anymore and cross-page selection is not enabled
                for (int i = this.SelectedCells.Count - 1; i >= 0; i--)
                {
                    if (this.SelectedCells[i] == null)
                        this.SelectedCells.RemoveAt(i);
                }
                for (int i = this.SelectedRows.Count - 1; i >= 0; i--)
                {
                    if (this.SelectedRows[i] == null)
                        this.SelectedRows.RemoveAt(i);
                }
            }
        }
        #endregion External Event Handlers

        #region Public Properties

        #region CellClickAction

        /// <summary>
        /// Gets or sets the cell click behavior.
        /// </summary>
        [DefaultValue(CellClickAction.Cell)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_CellClickAction")]
        [NotifyParentProperty(true)]
        public CellClickAction CellClickAction
        {
            // Integer slots 1 to 4 hold the click action and the three select types, each with its
            // own default. Slots 5 to 7 carry the serialized selection and must not be reused.
            get { return (CellClickAction)GetValue(1, CellClickAction.Cell); }
            set { this.SetValue(1, value); }
        }
        #endregion CellClickAction

        #region CellSelectType

        /// <summary>
        /// Gets or sets the type of selection you may perform in the grid for cells
        /// </summary>
        [DefaultValue(SelectType.Single)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_CellSelectType")]
        [NotifyParentProperty(true)]
        public SelectType CellSelectType
        {
            get { return (SelectType)GetValue(2, SelectType.Single); }
            set { this.SetValue(2, value); }
        }
        #endregion CellSelectType

        #region RowSelectType

        /// <summary>
        /// Gets or sets the type of selection you may perform in the grid for rows
        /// </summary>
        [DefaultValue(SelectType.None)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_RowSelectType")]
        [NotifyParentProperty(true)]
        public SelectType RowSelectType
        {
            get { return (SelectType)GetValue(3, SelectType.None); }
            set { this.SetValue(3, value); }
        }
        #endregion RowSelectType

        #region ColumnSelectType

        /// <summary>
        /// Gets or sets the type of selection you may perform in the grid for columns
        /// </summary>
        [DefaultValue(SelectType.None)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ColumnSelectType")]
        [NotifyParentProperty(true)]
        public SelectType ColumnSelectType
        {
            get { return (SelectType)GetValue(4, SelectType.None); }
            set { this.SetValue(4, value); }
        }
        #endregion ColumnSelectType

        #region SelectedCells

        /// <summary>
        /// Gets the collection of selected cells.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnore]
        public SelectedCellCollection SelectedCells
        {
            // The first read creates an empty collection bound to the grid. Every later read
            // returns the same instance, which the load methods clear and refill in place.
            get
            {
                if (this._selectedCells == null)
                    this._selectedCells = new SelectedCellCollection(this.Grid);
                
                return this._selectedCells;
            }
        }
        #endregion SelectedCells

        #region SelectedRows

        /// <summary>
        /// Gets the collection of selected rows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnore]
        public SelectedRowCollection SelectedRows
        {
            get
            {
                if (this._selectedRows == null)
                    this._selectedRows = new SelectedRowCollection(this.Grid);
                
                return this._selectedRows;
            }
        }
        #endregion SelectedRows

        #region SelectedColumns

        /// <summary>
        /// Gets the collection of selected columns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnore]
        public SelectedColumnCollection SelectedColumns
        {
            get
            {
                if (this._selectedColumns == null)
                    this._selectedColumns = new SelectedColumnCollection(this.Grid);
                
                return this._selectedColumns;
            }
        }
        #endregion SelectedColumns

        #region SelectedCellCssClass

        /// <summary>
        /// Gets or sets the cascading style sheet (CSS) class used to style 
        /// selected cells. 
        /// </summary>
        /// <value>
        /// A one or more CSS class selectors to apply to a SelectedCell.
        /// </value>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_SelectedCellCssClass")]
        [NotifyParentProperty(true)]
        public string SelectedCellCssClass
        {
            // Stored under the string key, and an empty string when unset. This is the explicit
            // value that ResolveCssClass combines with role 0 during rendering and client-state
            // saving.
            get { return this.GetValue(SELECTEDCELLCSSCLASS, ""); }
            set { this.SetValue(SELECTEDCELLCSSCLASS, value); }
        }
        #endregion SelectedCellCssClass

        #region SelectedHeaderCssClass

        /// <summary>
        /// Gets or sets the cascading style sheet (CSS) class used to style selected headers. 
        /// </summary>
        /// <value>
        /// A one or more CSS class selectors to apply to a SelectedHeader.
        /// </value>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_SelectedHeaderCssClass")]
        [NotifyParentProperty(true)]
        public string SelectedHeaderCssClass
        {
            get { return this.GetValue(SELECTEDHEADERCSSCLASS, ""); }
            set { this.SetValue(SELECTEDHEADERCSSCLASS, value); }
        }
        #endregion SelectedHeaderCssClass

        #region SelectedRowSelectorCssClass

        /// <summary>
        /// Gets or sets the cascading style sheet (CSS) class used to style selected row selectors.
        /// </summary>
        /// <value>
        /// A one or more CSS class selectors to apply to a SelectedRowSelector.
        /// </value>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_SelectedRowSelectorCssClass")]
        [NotifyParentProperty(true)]
        public string SelectedRowSelectorCssClass
        {
            get { return this.GetValue(SELECTEDROWSELECTORCSSCLASS, ""); }
            set { this.SetValue(SELECTEDROWSELECTORCSSCLASS, value); }
        }
        #endregion SelectedRowSelectorCssClass

        #region SelectedRowSelectorImageCssClass

        /// <summary>
        /// Gets or sets the cascading style sheet (CSS) class used to style selected row selector's images.
        /// </summary>
        /// <value>
        /// A one or more CSS class selectors to apply to a SelectedRowSelectorImage.
        /// </value>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_SelectedRowSelectorImageCssClass")]
        [NotifyParentProperty(true)]
        public string SelectedRowSelectorImageCssClass
        {
            get { return this.GetValue(SELECTEDROWSELECTORIMGCSSCLASS, ""); }
            set { this.SetValue(SELECTEDROWSELECTORIMGCSSCLASS, value); }
        }
        #endregion SelectedRowSelectorImageCssClass

        #region EnableCrossPageSelection

        /// <summary>
        /// Gets or sets a value indicating whether selection is maintained across pages.
        /// </summary>
        /// <value>
        /// <b>true</b> if the selection should be maintained across pages, otherwise <b>false</b>.
        /// </value>
        /// <remarks>
        /// <para class="body">
        /// When the user selects a page from a page list paging mode the list of page links is dynamically changed to sync with the selected page.
        /// When the enableCrossPageSelection setting is set to true the active page does not depend on the selected page from the page link list.
        /// Keep in mind that the maximum number of displayed page links must be set if page list paging mode is applied.
        /// Otherwise there will be one page link for each record.
        /// </para>
        /// </remarks>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_EnableCrossPageSelection")]
        [NotifyParentProperty(true)]
        public bool EnableCrossPageSelection
        {
            // Read by Paging_PageIndexChanged to decide whether unresolved cells and rows survive
            // a page change.
            get { return this.GetValue(ENABLECROSSPAGESELECTION, false); }
            set { this.SetValue(ENABLECROSSPAGESELECTION, value); }
        }
        #endregion EnableCrossPageSelection

        #region EnableHiddenSelection

        /// <summary>
        /// Gets or sets a value indicating whether hidden cells, rows and columns are selectable.
        /// </summary>
        /// <value>
        /// <b>true</b> if hidden columns are selectable, otherwise <b>false</b>.
        /// </value>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_EnableHiddenSelection")]
        [NotifyParentProperty(true)]
        public bool EnableHiddenSelection
        {
            // Sent to the client as "ehs" by SaveClientProperties; the server code in this class
            // does not otherwise consult it.
            get { return this.GetValue(ENABLEHIDDENSELECTION, false); }
            set { this.SetValue(ENABLEHIDDENSELECTION, value); }
        }
        #endregion EnableHiddenSelection
        #endregion Public Properties

        #region SaveClientState/LoadClientState
        /// <summary>
        /// Saves the Behavior's client state for the current response.
        /// </summary>
        protected override void SaveClientProperties()
        {
            // always send this one because it is client only and we need this alwasys.
            this.WriteClientOnlyProperty("sc", this.ResolveCssClass(this.SelectedCellCssClass, 0));
            // The row selector, row selector image and header classes use role indices 1, 2 and 3,
            // matching the _roleInfos order.
            this.WriteClientOnlyProperty("sr", this.ResolveCssClass(this.SelectedRowSelectorCssClass, 1));
            this.WriteClientOnlyProperty("si", this.ResolveCssClass(this.SelectedRowSelectorImageCssClass, 2));
            this.WriteClientOnlyProperty("sh", this.ResolveCssClass(this.SelectedHeaderCssClass, 3));
            this.WriteClientOnlyProperty("ehs", this.EnableHiddenSelection);
            // Each selected cell is encoded as [row ID pair, column index, field key] in slot 5.
            // When there are none, the slot is set to null so the client receives an empty
            // selection.
            if (this.SelectedCells.Count > 0)
            {
                int colls = this.SelectedCells.Count;
                ArrayList cellData = new ArrayList();
                for (int i = 0; i < colls; i++)
                {
                    GridRecordItem item = this.SelectedCells[i];
                    if (item != null)
                    {
                        GridRecord record = (GridRecord)item.Owner.Record;
                        // When the grid has date data keys, the row pair goes through
                        // FixIdPairForClient before it is sent; otherwise the pair is sent as is.
                        cellData.Add(new object[] { this.Grid.HasDateDataKey ? this.Grid.FixIdPairForClient(record.IDPair) as IDPair : record.IDPair, item.Index, this.Grid.Fields[item.Index].Key });
                    }

                    // An unresolved cell falls back to the ID pair stored at the same position.
                    // Its "rowIDPair" gives the row, and the "index" entry of its "columnIDPair"
                    // gives the column. The count check guards against fewer stored pairs than
                    // entries.
                    if (item == null &&
                        this.SelectedCells._idPairs.Count > i)
                    {
                        object[] cell = new object[3];
                        cell[0] = this.Grid.HasDateDataKey ? this.Grid.FixIdPairForClient(this.SelectedCells._idPairs[i]["rowIDPair"] as IDPair) as IDPair : this.SelectedCells._idPairs[i]["rowIDPair"] as IDPair;
                        cell[1] = (this.SelectedCells._idPairs[i]["columnIDPair"] as IDPair)["index"];
                        // The (int) cast requires "index" to be a boxed int. A cell whose field
                        // lookup returns null is left out of the data entirely.
                        ControlDataField field = this.Grid.Fields[(int)cell[1]];
                        if (field != null)
                        {
                            cell[2] = field.Key;
                            cellData.Add(cell);
                        }
                    }
                }
                this.SetValue(5, cellData.ToArray());
            }
            else
            {
                this.SetValue(5, null);
            }

            // Rows follow the same pattern as cells, but each entry is only the row's ID pair.
            // Unresolved rows use the stored pair at the same index.
            if (this.SelectedRows.Count > 0)
            {
                int colls = this.SelectedRows.Count;
                ArrayList rowData = new ArrayList();
                for (int i = 0; i < colls; i++)
                {
                    GridRecord record = this.SelectedRows[i];
                    if (record != null)
                    {
                        rowData.Add(this.Grid.HasDateDataKey ? this.Grid.FixIdPairForClient(record.IDPair) : record.IDPair);
                    }
                    if (record == null &&
                        this.SelectedRows._idPairs.Count > i)
                    {
                        rowData.Add(this.Grid.HasDateDataKey ? this.Grid.FixIdPairForClient(this.SelectedRows._idPairs[i]) as IDPair : this.SelectedRows._idPairs[i]);
                    }
                }
                this.SetValue(6, rowData.ToArray());
            }
            else
            {
                this.SetValue(6, null);
            }

            // Columns are sent only as field indices. On postback, LoadPositionalProperty resolves
            // them back against Grid.Fields by position.
            if (this.SelectedColumns.Count > 0)
            {
                int colls = this.SelectedColumns.Count;
                ArrayList columnData = new ArrayList();
                for (int i = 0; i < colls; i++)
                {
                    ControlDataField column = this.SelectedColumns[i];
                    if (column != null)
                    {
                        columnData.Add(column.Index);
                    }
                }
                this.SetValue(7, columnData.ToArray());
            }
            else
            {
                this.SetValue(7, null);
            }

            // The base call comes after slots 5 to 7 are set, so it works with the current
            // selection.
            base.SaveClientProperties();
        }
        /// <summary>
        /// Loads the Behavior's client state properties from the UI layer.
        /// </summary>
        /// <param name="list"></param>
        protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
        {
            // After a reset, the selection values left in slots 5 to 7 are ignored. The base
            // method still runs below in both cases.
            if (!this._hasBeenReset)
            {

                object defValue = null;

                // Each slot is read as an object array. Any other value, or null, leaves that
                // collection untouched.
                object[] cellSelected = GetValue(5, defValue) as object[];
                if (cellSelected != null)
                {
                    GetValue(5, (string)null);

                    foreach (object[] cell in cellSelected)
                    {
                        // Entries without a row pair are skipped, since the ItemIDPair cannot be
                        // built without one.
                        if (cell != null && cell[0] != null)
                        {
							IDPair rowIDPair = new IDPair(cell[0] as Dictionary<string, object>);
							if (this.Grid.HasDateDataKey) rowIDPair = this.Grid.FixIdPairFromClient(rowIDPair) as IDPair;

                            string fieldKey = "";
                            // With no fields, the key comes from the third element. Otherwise it
                            // is looked up by the index in the second element, which must be a
                            // boxed int for the cast.
                            if (this.Grid.Fields.Count == 0 && cell.Length > 2) // cell[1] can be -1 based on design mode                            
                                fieldKey = (string)cell[2];
                            else
                                fieldKey = this.Grid.Fields[(int)cell[1]].Key;

                            // The column part pairs a one-element key array with the index. The
                            // index is parsed from text, so any numeric box whose string is an
                            // integer works; a boxed long 3 gives "3" and then 3.
                            ItemIDPair item = new ItemIDPair(rowIDPair, new IDPair(new object[] { fieldKey },
                                int.Parse(cell[1].ToString())));
							
                            // The entry is added as its dictionary form, so the collection holds
                            // an ID pair rather than a resolved item.
                            this.SelectedCells.Add((Dictionary<string, object>)item);
                        }
                    }
                }

                object[] rowSelected = GetValue(6, defValue) as object[];
                if (rowSelected != null)
                {
                    foreach (object o in rowSelected)
                    {
                        if (o != null)
                        {
							//check the item's rowIdPair for a null key which has no value - preventing selection which we do not want
   	                       Dictionary<string, object> rowKeys = o as Dictionary<string, object>;
                            // Each row dictionary must contain a "key" entry, because the
                            // dictionary indexer throws when the key is missing.
                            if (rowKeys != null && rowKeys["key"] != null)
                            {
							    object[] keyValues = rowKeys["key"] as object[];
							    if (keyValues != null && keyValues.Length > 0)
							    {
								    // A row whose first key value is a string starting with
								    // "keyEmptyIG_" is skipped. For example, ["keyEmptyIG_0"] is
								    // dropped and ["A12"] is kept.
								    if ((keyValues[0] != null && keyValues[0] is string && ((string)keyValues[0]).StartsWith("keyEmptyIG_")))
									    continue;
							    }
						    }
						
						    IDPair item = new IDPair(o as Dictionary<string, object>);
                            // Date-keyed grids convert the client form back with
                            // FixIdPairFromClient before the row is stored.
                            if (this.Grid.HasDateDataKey) item = this.Grid.FixIdPairFromClient(item) as IDPair;
                            this.SelectedRows.Add((Dictionary<string, object>)item);
                        }
                    }
                }

                object[] colSelected = GetValue(7, defValue) as object[];
                if (colSelected != null)
                {
                    foreach (object col in colSelected)
                    {
                        // The column index is parsed from its text form and looked up directly in
                        // Grid.Fields; null results are ignored.
                        ControlDataField column = this.Grid.Fields[int.Parse(col.ToString())];
                        if (column != null)
                        {
                            this.SelectedColumns.Add(column);
                        }
                    }
                }
            }
            base.LoadClientPropsTransactionList(list);
        }

        /// <summary>
        /// Performs processing required to update property values
        /// that don't directly map from client to the server
        /// </summary>
        /// <param name="index">The numerical value identifying the property</param>
        /// <param name="value">The deseriazlied value of the property</param>
        protected override void LoadPositionalProperty(int index, object value)
        {
            // Slots 5, 6 and 7 are handled here only when no reset happened and the value is an
            // array. Each one snapshots the old collection, clears it, rebuilds it from the client
            // data, queues an event and returns without calling the base. A non-array value for
            // these slots is simply ignored. After a reset, or for any other slot, the base
            // handles the value.
            if (!this._hasBeenReset && index == 5)
            {
                if (value is object[])
                {
                    // The snapshot keeps each position. Resolved cells are copied as items, and
                    // unresolved ones as their stored ID pair at the same index, so the event sees
                    // the full old selection.
                    SelectedCellCollection oldSelectedCells = new SelectedCellCollection(this.Grid);
                    int index2 = 0;
                    foreach (GridRecordItem item in SelectedCells)
                    {
                        if (item != null)
                        {
                            oldSelectedCells.Add(item);
                        }
                        else
                        {
                            oldSelectedCells.Add((Dictionary<string, object>)SelectedCells.GetIDPair(index2));
                        }
                        // index2 runs in step with the foreach, because GetIDPair needs the
                        // entry's position, which the enumerator does not give.
                        index2++;
                    }

                    // The live collection is cleared only after the snapshot is complete; clearing
                    // first would leave nothing to compare against.
                    SelectedCells.Clear();
                    foreach(object[] cellData in value as object[])
                    {
						IDPair idPair = new IDPair(cellData[0] as Dictionary<string, object>);
                        if (this.Grid.HasDateDataKey) idPair = this.Grid.FixIdPairFromClient(idPair) as IDPair;

                        string fieldKey = "";
                        if (this.Grid.Fields.Count == 0 && cellData.Length > 2) // cell[1] can be -1 based on design mode 
                            fieldKey = (string)cellData[2];
                        else
                            fieldKey = this.Grid.Fields[(int)cellData[1]].Key;

						ItemIDPair iIdPair = new ItemIDPair(idPair, new IDPair(new object[] { fieldKey },
								int.Parse(cellData[1].ToString())));

						//check the item's rowIdPair for a null key which has no value - preventing selection which we do not want
						if (iIdPair != null && iIdPair.RecordIDPair != null)
						{
							object[] keyValues = iIdPair.RecordIDPair.Key;
							if (keyValues != null && keyValues.Length > 0)
							{
								if ((keyValues[0] != null && keyValues[0] is string && ((string)keyValues[0]).StartsWith("keyEmptyIG_")))
									continue;
							}
						}
						
						this.SelectedCells.Add((Dictionary<string, object>)iIdPair);
                    }

                    // An event is queued whenever either side is non-empty, even if both hold the
                    // same cells. For example, old {A} and new {A} still queue a pair, while empty
                    // and empty queue nothing.
                    if (oldSelectedCells.Count > 0 || this.SelectedCells.Count > 0)
                        this.EventList.Add(new Pair(GridSelectionProps.SelectedCells, new Pair(oldSelectedCells, this.SelectedCells)));
                    return;

                }

            }
            else if (!this._hasBeenReset && index == 6)
            {
                if (value is object[])
                {
                    // Rows get the same snapshot, clear and rebuild as cells. Unresolved rows are
                    // copied through GetIDPair at their position.
                    SelectedRowCollection oldSelectedRows = new SelectedRowCollection(this.Grid);
                    int index2 = 0;
                    foreach (GridRecord record in SelectedRows)
                    {
                        if (record != null)
                        {
                            oldSelectedRows.Add(record);
                        }
                        else
                        {
                            oldSelectedRows.Add((Dictionary<string, object>)SelectedRows.GetIDPair(index2));
                        }
                        index2++;
                    }

                    SelectedRows.Clear();
                    foreach (object rowData in value as object[])
                    {
						//check the item's rowIdPair for a null key which has no value - preventing selection which we do not want
   	                   Dictionary<string, object> rowKeys = rowData as Dictionary<string, object>;
                        if (rowKeys != null && rowKeys["key"] != null)
                        {
							object[] keyValues = rowKeys["key"] as object[];
							if (keyValues != null && keyValues.Length > 0)
							{
								if ((keyValues[0] != null && keyValues[0] is string && ((string)keyValues[0]).StartsWith("keyEmptyIG_")))
									continue;
							}
						}
						
						IDPair idPair = new IDPair(rowData as Dictionary<string, object>);
                        if (this.Grid.HasDateDataKey) idPair = this.Grid.FixIdPairFromClient(idPair) as IDPair;
                        this.SelectedRows.Add((Dictionary<string, object>)idPair);
                    }

                    if (oldSelectedRows.Count > 0 || this.SelectedRows.Count > 0)
                        this.EventList.Add(new Pair(GridSelectionProps.SelectedRows, new Pair(oldSelectedRows, this.SelectedRows)));
                    return;
                }
            }
            else if (!this._hasBeenReset && index == 7)
            {
                if (value is object[])
                {
                    // The column snapshot copies each entry directly, because columns are always
                    // held as field objects.
                    SelectedColumnCollection oldSelectedColumns = new SelectedColumnCollection(this.Grid);
                    foreach (ControlDataField column in this.SelectedColumns)
                    {
                        oldSelectedColumns.Add(column);
                    }

                    SelectedColumns.Clear();
                    foreach (object columnIndex in value as object[])
                    {
                        int index2 = int.Parse(columnIndex.ToString());
                        // Indices outside Grid.Fields are ignored. With four fields, for example,
                        // -1 and 4 are skipped while 0 to 3 are kept.
                        if (index2 >= 0 && index2 < this.Grid.Fields.Count)
                        {
                            ControlDataField column = this.Grid.Fields[index2];
                            if (column != null)
                                this.SelectedColumns.Add(column);
                        }
                    }

                    if (oldSelectedColumns.Count > 0 || this.SelectedColumns.Count > 0)
                        this.EventList.Add(new Pair(GridSelectionProps.SelectedColumns, new Pair(oldSelectedColumns, this.SelectedColumns)));

                    return;
                }
            }
            else
            {
                // for anything not applicable for this type, just pass off to the base 
                base.LoadPositionalProperty(index, value);
            }
        }
        #endregion SaveClientState/LoadClientState

        #region ClientEvents
        /// <summary>
        /// Gets the client-side event handlers that are specific to the Selection behavior.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")]
        [NotifyParentProperty(true)]
        public SelectionClientEvents SelectionClientEvents
        {
            // This is null if the base ClientEvents is not a SelectionClientEvents;
            // CreateClientEvents below supplies that type.
            get { return base.ClientEvents as SelectionClientEvents; }
        }
        #endregion ClientEvents

        #region ChildProperties
        /// <summary>
        /// Gets the client side auto postback properties for the WebDataGrid behavior.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_P_SelectionAutoPostBackFlags")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SelectionAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                // Created with the behavior's current tracking state, so changes made after this
                // point are tracked when tracking is on.
                if (this._selectionAutoPostBackFlags == null)
                    this._selectionAutoPostBackFlags = new SelectionAutoPostBackFlags(this.IsTrackingViewState);
                return this._selectionAutoPostBackFlags;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBackFlags()
        {
            // The flags are serialized only if they were created and hold at least one non-default
            // value.
            return this._selectionAutoPostBackFlags != null ? (!this._selectionAutoPostBackFlags.IsEmpty) : false;
        }

        #endregion
        #region CreateClientEvents
        /// <summary>
        /// Called to create the client events object.
        /// </summary>
        /// <returns></returns>
        protected override ClientEventsBase CreateClientEvents()
        {
            // Passes the grid, this behavior and the tracking state to the client events object.
            return new SelectionClientEvents(this.Grid, this, this.IsTrackingViewState);
        }
        #endregion CreateClientEvents

        #region Public Events
        #region CellSelectionChanged

        /// <summary>
        /// Occurs when a cell is selected or deselected.
        /// </summary>
        public event SelectedCellEventHandler CellSelectionChanged
        {
            // The handlers are stored on the grid, not on this behavior. That is why CopyTo copies
            // the grid's handler lists explicitly.
            add { this.Grid.CellSelectionChanged += value; }
            remove { this.Grid.CellSelectionChanged -= value; }
        }
        #endregion CellSelectionChanged
        #region RowSelectionChanged

        /// <summary>
        /// Occurs when a row is selected or deselected.
        /// </summary>
        public event SelectedRowEventHandler RowSelectionChanged
        {
            add { this.Grid.RowSelectionChanged += value; }
            remove { this.Grid.RowSelectionChanged -= value; }
        }
        #endregion RowSelectionChanged
        #region ColumnSelectionChanged

        /// <summary>
        /// Occurs when a column is selected or deselected.
        /// </summary>
        public event SelectedColumnEventHandler ColumnSelectionChanged
        {
            add { this.Grid.ColumnSelectionChanged += value; }
            remove { this.Grid.ColumnSelectionChanged -= value; }
        }
        #endregion ColumnSelectionChanged
        #endregion Public Events

        #region FireEvents
        #region OnCellSelectionChanged

        /// <summary>
        /// Raises the CellSelectionChanged event.
        /// </summary>
        /// <param name="e">A SelectedCellEventArgs that contains the event data.</param>
        protected internal virtual void OnCellSelectionChanged(SelectedCellEventArgs e)
        {
            // Reads the handler from the grid's event list by ID and raises it with the grid as
            // sender, not the behavior.
            SelectedCellEventHandler handler = this.Grid.GridEvents[WebDataGrid.EventCellSelectionChangedID] as SelectedCellEventHandler;

            if (handler != null)
            {
                handler(this.Grid, e);
            }
        }
        #endregion OnCellSelectionChanged
        #region OnRowSelectionChanged

        /// <summary>
        /// Raises the RowSelectionChanged event.
        /// </summary>
        /// <param name="e">A SelectedRowEventArgs that contains the event data.</param>
        protected internal virtual void OnRowSelectionChanged(SelectedRowEventArgs e)
        {
            SelectedRowEventHandler handler = this.Grid.GridEvents[WebDataGrid.EventRowSelectionChangedID] as SelectedRowEventHandler;

            if (handler != null)
            {
                handler(this.Grid, e);
            }
        }
        #endregion OnRowSelectionChanged
        #region OnColumnSelectionChanged

        /// <summary>
        /// Raises the ColumnSelectionChanged event.
        /// </summary>
        /// <param name="e">A SelectedColumnEventArgs that contains the event data.</param>
        protected internal virtual void OnColumnSelectionChanged(SelectedColumnEventArgs e)
        {
            SelectedColumnEventHandler handler = this.Grid.GridEvents[WebDataGrid.EventColumnSelectionChangedID] as SelectedColumnEventHandler;

            if (handler != null)
            {
                handler(this.Grid, e);
            }
        }
        #endregion OnColumnSelectionChanged
        #region RaiseServerEvents
        /// <summary>
        /// Raises server-side events on the associated grid based on events
        /// the behavior has cached on an event list.
        /// </summary>
        protected internal override void RaiseServerEvents()
        {
            // After the base events, each queued pair raises one event in the order
            // LoadPositionalProperty added them. Each pair's First is the GridSelectionProps kind
            // and its Second is Pair(old collection, new collection).
            base.RaiseServerEvents();
            foreach (Pair p in EventList)
            {
                GridSelectionProps selectionProp = (GridSelectionProps)p.First;
                switch (selectionProp)
                {
                    case GridSelectionProps.SelectedCells:
                        Pair cellCollections = (Pair)p.Second;
                        this.OnCellSelectionChanged(new SelectedCellEventArgs(cellCollections.First as SelectedCellCollection, cellCollections.Second as SelectedCellCollection));
                        break;
                    case GridSelectionProps.SelectedRows:
                        Pair rowCollections = (Pair)p.Second;
                        this.OnRowSelectionChanged(new SelectedRowEventArgs(rowCollections.First as SelectedRowCollection, rowCollections.Second as SelectedRowCollection));
                        break;
                    case GridSelectionProps.SelectedColumns:
                        Pair columnCollections = (Pair)p.Second;
                        this.OnColumnSelectionChanged(new SelectedColumnEventArgs(columnCollections.First as SelectedColumnCollection, columnCollections.Second as SelectedColumnCollection));
                        break;
                }
            }
        }
        #endregion RaiseServerEvents
        #endregion FireEvents

        #region CopyTo
        /// <summary>
        /// Copy the contents of the Behavior into the passed in object.
        /// </summary>
        /// <param name="obj">Object to copy to</param>
        public override void CopyTo(ObjectBase obj)
        {
            base.CopyTo(obj);

            // The target must be a Selection; any other ObjectBase makes this cast throw
            // InvalidCastException.
            Selection selection = (Selection)obj;
            // Handlers are copied only when both grids exist. AddHandler adds to whatever the
            // target grid already holds rather than replacing it.
            if (selection.Grid != null && this.Grid != null)
            {
                if (this.Grid.GridEvents[WebDataGrid.EventCellSelectionChangedID] != null)
                {
                    selection.Grid.GridEvents.AddHandler(WebDataGrid.EventCellSelectionChangedID, this.Grid.GridEvents[WebDataGrid.EventCellSelectionChangedID]);
                }
                if (this.Grid.GridEvents[WebDataGrid.EventRowSelectionChangedID] != null)
                {
                    selection.Grid.GridEvents.AddHandler(WebDataGrid.EventRowSelectionChangedID, this.Grid.GridEvents[WebDataGrid.EventRowSelectionChangedID]);
                }
                if (this.Grid.GridEvents[WebDataGrid.EventColumnSelectionChangedID] != null)
                {
                    selection.Grid.GridEvents.AddHandler(WebDataGrid.EventColumnSelectionChangedID, this.Grid.GridEvents[WebDataGrid.EventColumnSelectionChangedID]);
                }
            }
                        
            // Flags that were never created here are not copied. The target's getter creates its
            // own flags only when there is something to copy.
            if (this._selectionAutoPostBackFlags != null)
                this._selectionAutoPostBackFlags.CopyTo(selection.AutoPostBackFlags);

        }
        #endregion CopyTo

        #region Persistence

        /// <summary>
        /// Saves the current behavior state.
        /// </summary>
        /// <returns>The persistent data of the behavior. If not implemented by the behavior - null.</returns>
        public ControlData SaveSettings()
        {
            // Builds on the default persisted data and adds three properties. SelectedCells holds
            // [field key, row data key] pairs, SelectedColumns holds field keys as a string array,
            // and SelectedRows holds row data keys. Unresolved entries are left out, and empty
            // arrays are still written. Returns null when the default save yields null.
            ControlData data = PersistenceManager.GetInstance().SaveControlByDefault(this, Selection.BehaviorName);
            if (data != null)
            {
                // Add the selectedCellItems
                ArrayList selectedCellKeys = new ArrayList();
                if (this._selectedCells != null)
                {
                    foreach (GridRecordItem item in this._selectedCells)
                    {
                        if (item != null)
                        {
                            object[] cellData = new object[] { item.Column.Key, item.Row.DataKey };
                            selectedCellKeys.Add(cellData);
                        }
                    }
                }
                PropertyData propData = new PropertyData();
                propData.Name = "SelectedCells";
                propData.Value = selectedCellKeys.ToArray();
                data.Properties.Add(propData);

                // Add the selectedColumns
                ArrayList columnKeys = new ArrayList();
                if (this._selectedColumns != null)
                {
                    foreach (GridField field in this._selectedColumns)
                    {
                        if (field != null)
                        {
                            columnKeys.Add(field.Key);
                        }
                    }
                }
                propData = new PropertyData();
                propData.Name = "SelectedColumns";
                // This is stored as a string array because LoadSettings reads this property back
                // with "as string[]".
                propData.Value = columnKeys.ToArray(typeof(string)) as String[];
                data.Properties.Add(propData);

                // Add the selectedRows
                ArrayList rowKeys = new ArrayList();
                if (this._selectedRows != null)
                {
                    foreach (GridRecord record in this._selectedRows)
                    {
                        if (record != null)
                        {
                            rowKeys.Add(record.DataKey);
                        }
                    }
                }
                propData = new PropertyData();
                propData.Name = "SelectedRows";
                propData.Value = rowKeys.ToArray();
                data.Properties.Add(propData);

                return data;
            }

            return null;
        }

        /// <summary>
        /// Loads the behavior state from a record.
        /// </summary>
        /// <param name="data">The control persistent data.</param>
        public void LoadSettings(ControlData data)
        {
            // If there is no data, keep existing values
            if (data == null)
                return;

            // Default properties load first. Each of the three selections is then cleared and
            // rebuilt only if its property is present, so a missing property keeps the current
            // selection.
            PersistenceManager.GetInstance().LoadControl(this, data);
            PropertyData prop = data.Properties.Find(propData => propData.Name == "SelectedRows");
            if (prop != null)
            {
                this.SelectedRows.Clear();
                var rowKeys = prop.Value as object[];
                if (rowKeys != null && rowKeys.Length > 0)
                {
                    foreach (var keys in rowKeys)
                    {
                        var rowKeyValues = keys as object[];
                        // Rows are resolved by data key against Grid.Rows. A key with no matching
                        // row is dropped; for example, three saved keys with one row deleted
                        // restore two rows.
                        var record = this.Grid.Rows.FromKey(rowKeyValues);
                        if (record != null)
                        {
                            this.SelectedRows.Add(record);
                        }
                    }
                }
            }

            prop = data.Properties.Find(propData => propData.Name == "SelectedCells");
            if (prop != null)
            {
                this.SelectedCells.Clear();
                var cellKeys = prop.Value as object[];
                if (cellKeys != null && cellKeys.Length > 0)
                {
                    // Find the items, based on record datakeys and field keys.
                    foreach (object[] cellData in cellKeys)
                    {
                        // The element casts assume the [string, object[]] shape that SaveSettings
                        // writes. Any other shape throws InvalidCastException.
                        var fieldKey = (string)cellData[0];
                        var rowKeyValues = (object[])cellData[1];
                        var record = this.Grid.Rows.FromKey(rowKeyValues);
                        if (record != null)
                        {
                            // A cell is restored only when both its row and its field key still
                            // resolve.
                            var item = record.Items.FindItemByKey(fieldKey);
                            if (item != null)
                            {
                                this.SelectedCells.Add(item);
                            }
                        }
                    }
                }
            }

            prop = data.Properties.Find(propData => propData.Name == "SelectedColumns");
            if (prop != null)
            {
                this.SelectedColumns.Clear();
                var colKeys = prop.Value as string[];
                if (colKeys != null && colKeys.Length > 0)
                {
                    // Find the columns, based on keys.
                    foreach (var key in colKeys)
                    {
                        // Fields that do not resolve, or are not GridField instances, are skipped.
                        var field = this.Grid.Fields.FromKey(key) as GridField;
                        if (field != null)
                        {
                            this.SelectedColumns.Add(field);
                        }
                    }
                }
            }
        }

        #endregion Persistence
    }
}
