// Stand-in (stubs/Infragistics.Web): the WebDataGrid's RunBot, renderer and data bot, written from
// what WebDataGrid, its subclasses (ContainerGridBot, ContainerGridRenderer) and its behaviors call.
// The renderer writes the grid as a plain HTML table: the header captions (with each field's key),
// the rows of the current page (with each row's id pair), check box cells as boxes, the
// footer and a pager, and the client state field that carries the behaviors' state (selection,
// activation, paging, edits) back on a postback. The client object of Scripts/ControlMain.js reads
// these attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    #region GridBot

    /// <summary>
    /// Client state of a WebDataGrid: its own positional properties (scroll positions at slots 2
    /// and 3) followed by the state of each enabled behavior, in the order of Behaviors.
    /// </summary>
    public class GridBot : RunBot
    {
        private readonly WebDataGrid _grid;

        public GridBot(IControlMain iControlMain)
            : base(iControlMain)
        {
            _grid = iControlMain as WebDataGrid;
        }

        protected override int PropCount
        {
            get { return 4; }
        }

        internal bool CopyVisibleIndex { get; set; }

        internal bool TreatEditorProvidersAsCallBack
        {
            get { return this.IsCallback; }
        }

        protected override StyleBot CreateStyleBot()
        {
            return new GridStyleBot(this.Control, this);
        }

        /// <summary>
        /// Roles of the grid's style set: 0 the control, 1 the header area, 2 a header caption,
        /// 3 the footer area, 4 a footer caption, 5 a group field's caption (BotCssClasses.Group).
        /// </summary>
        protected override AppStyleInfo AppStyleInfo()
        {
            RoleInfo[] roles = new RoleInfo[]
            {
                new RoleInfo("Control", -1),
                new RoleInfo("HeaderArea", -1),
                new RoleInfo("HeaderCaption", -1),
                new RoleInfo("FooterArea", -1),
                new RoleInfo("FooterCaption", -1),
                new RoleInfo("GroupField", -1)
            };
            return new AppStyleInfo("WebDataGrid", "ig_dataGrid.css", "igg_", roles);
        }

        protected override bool DeferLoadPostDataProcessing
        {
            get { return _grid != null && _grid.DeferLoadPostDataProcessing; }
        }

        private IEnumerable<GridBehavior> EnabledBehaviors
        {
            get
            {
                List<GridBehavior> behaviors = new List<GridBehavior>();
                if (_grid == null)
                    return behaviors;
                GridBehaviorCollection collection = _grid.BehaviorsInternal;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i].Enabled)
                        behaviors.Add(collection[i]);
                }
                return behaviors;
            }
        }

        /// <summary>
        /// The client finds a field's index (which selected cells carry) by its key in "fieldKeys".
        /// </summary>
        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();
            if (_grid == null)
                return;
            string[] keys = new string[_grid.Fields.Count];
            for (int i = 0; i < keys.Length; i++)
                keys[i] = _grid.Fields[i].Key;
            this.WriteClientOnlyProperty("fieldKeys", keys);
        }

        protected override void SaveClientObjects(ArrayList propertyObjectList)
        {
            base.SaveClientObjects(propertyObjectList);
            foreach (GridBehavior behavior in this.EnabledBehaviors)
                propertyObjectList.Add(behavior);
        }

        protected override int LoadClientObjects(object[] objects)
        {
            int index = base.LoadClientObjects(objects);
            foreach (GridBehavior behavior in this.EnabledBehaviors)
            {
                if (index >= objects.Length)
                    break;
                ((IClientState)behavior).LoadClientState(objects[index] as object[]);
                index++;
            }
            return index;
        }

        protected override void LoadClientObjectsTransactionList()
        {
            foreach (GridBehavior behavior in this.EnabledBehaviors)
                ((IClientState)behavior).LoadTransationList(false);
        }

        /// <summary>
        /// After the behaviors have taken the posted changes, each raises the server events the
        /// changes caused (selection, activation, paging ...).
        /// </summary>
        protected internal override void HandleRaisePostDataChangedEvent()
        {
            base.HandleRaisePostDataChangedEvent();
            foreach (GridBehavior behavior in this.EnabledBehaviors)
                RaiseServerEvents(behavior);
        }

        public override void LoadClientData()
        {
            base.LoadClientData();
            if (!this.DeferLoadPostDataProcessing)
            {
                foreach (GridBehavior behavior in this.EnabledBehaviors)
                    RaiseServerEvents(behavior);
            }
        }

        private static void RaiseServerEvents(GridBehavior behavior)
        {
            behavior.RaiseServerEvents();
            IGridBehaviorContainer container = behavior as IGridBehaviorContainer;
            if (container == null)
                return;
            for (int i = 0; i < container.Behaviors.Count; i++)
            {
                if (container.Behaviors[i].Enabled)
                    RaiseServerEvents(container.Behaviors[i]);
            }
        }

        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            scriptReferences.Add(this.ResolveScriptReference(WebDataGridAssemblyRef.WebDataGridScriptFolder, WebDataGridAssemblyRef.WebDataGridScriptFolder_release, WebDataGridAssemblyRef.WebDataGridScript));
            if (_grid != null)
                _grid.BehaviorEvents.OnRegisterScripts(scriptReferences);
        }

        protected internal override void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
        {
            base.PopulateScriptDescriptor(descriptor);
            descriptor.Type = WebDataGridAssemblyRef.WebDataGridTypeName;
        }
    }

    #endregion

    #region GridDataBot

    /// <summary>
    /// Binds a grid row to the data record at its position on the current page.
    /// </summary>
    public class GridDataBot
    {
        private readonly BaseGrid _grid;
        private DataSourceAdapter _adapter;
        private readonly List<DataRecord> _records = new List<DataRecord>();

        public GridDataBot(BaseGrid grid)
        {
            _grid = grid;
        }

        /// <summary>Compares two cell values as the data layer does (DataBot.Compare).</summary>
        public int Compare(object x, object y)
        {
            return Infragistics.Web.UI.Framework.Data.DataBot.Compare(x, y);
        }

        private List<DataRecord> Records(DataSourceAdapter adapter)
        {
            if (_adapter != adapter)
            {
                _adapter = adapter;
                _records.Clear();
                foreach (DataRecord record in adapter.Records)
                    _records.Add(record);
            }
            return _records;
        }

        public void BindRow(ControlDataRecord row, int index)
        {
            if (index == -1)
                index = row.Index;
            DataSourceObjectView view = _grid.GetDataView();
            if (view == null || !view.HasData || index < 0)
            {
                row.DataSourceRecord = null;
                return;
            }
            List<DataRecord> records = this.Records(view.DataAdapter);
            row.SetIndex(index);
            row.DataSourceRecord = index < records.Count ? records[index] : null;
        }
    }

    #endregion

    #region Renderers

    /// <summary>
    /// Writes a WebDataGrid as an HTML table.
    /// </summary>
    public class GridRenderer : RendererBase
    {
        private XmlTextWriter _xslWriter;

        protected internal WebDataGrid Grid
        {
            get { return this.Control as WebDataGrid; }
        }

        /// <summary>
        /// The writer the behaviors' rendering hooks write their fragments to.
        /// </summary>
        protected XmlTextWriter XslWriter
        {
            get
            {
                if (_xslWriter == null)
                    _xslWriter = new XmlTextWriter(new StringWriter(CultureInfo.InvariantCulture));
                return _xslWriter;
            }
        }

        /// <summary>
        /// The client data attributes of a row element.
        /// </summary>
        protected virtual string CreateRowId()
        {
            return this.Grid.RunBot.GetXAttributeString("adr", "{@adr}");
        }

        internal void FireBeforeHeaderCaptionsRenderEvent()
        {
            this.Grid.BehaviorEvents.OnBeforeHeaderCaptionsXslRender(this.XslWriter);
        }

        internal void FireAfterHeaderCaptionsRenderEvent()
        {
            this.Grid.BehaviorEvents.OnAfterHeaderCaptionsXslRender(this.XslWriter);
        }

        internal void FireBeforeFooterCaptionsRenderEvent()
        {
            this.Grid.BehaviorEvents.OnBeforeFooterCaptionsXslRender(this.XslWriter);
        }

        internal void CaptionSizeCellXsl()
        {
            this.XslWriter.WriteStartElement("td");
            this.XslWriter.WriteEndElement();
        }

        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            WebDataGrid grid = this.Grid;
            grid.IsRendering = true;
            try
            {
                this.AddAttributesToRender(writer);
                string css = grid.RunBot.StyleBot.GetStyleClassString(0, grid.CssClass ?? string.Empty).Trim();
                if (css.Length > 0)
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                grid.BehaviorEvents.OnBeforeGridRender(writer);
                if (grid.IsError && grid.HasErrorTemplate)
                    grid.ErrorTemplateContainer.RenderControl(writer);
                else
                    this.RenderTable(writer);
                grid.BehaviorEvents.OnContentTrailRender(writer);
                grid.BehaviorEvents.OnAfterGridRender(writer);
                base.RenderContents(writer);
                writer.RenderEndTag();
            }
            finally
            {
                grid.IsRendering = false;
            }
        }

        private List<ControlDataField> VisibleFields()
        {
            List<ControlDataField> fields = new List<ControlDataField>();
            VisibleItemsEnumerator visible = ((IVisibleItemsEnumerable)this.Grid.Fields).GetEnumerator();
            visible.Reset();
            while (visible.MoveNext())
            {
                ControlDataField field = visible.Current as ControlDataField;
                if (field != null && !field.Hidden)
                    fields.Add(field);
            }
            return fields;
        }

        private void RenderTable(HtmlTextWriter writer)
        {
            WebDataGrid grid = this.Grid;
            List<ControlDataField> fields = this.VisibleFields();
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, grid.CellSpacing.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute("role", "grid");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            if (grid.ShowHeader)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Thead);
                this.RenderCaptions(writer, fields, true);
                writer.RenderEndTag();
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            int count = grid.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                GridRecord row = grid.Rows[i];
                if (row != null)
                    this.RenderRow(writer, row, i, fields);
            }
            if (count <= 0 && grid.HasEmptyRowsTemplate)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Math.Max(1, fields.Count).ToString(CultureInfo.InvariantCulture));
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                grid.EmptyRowsTemplateContainer.RenderControl(writer);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            if (grid.ShowFooter)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tfoot);
                this.RenderCaptions(writer, fields, false);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            this.RenderPager(writer);
        }

        private void RenderCaptions(HtmlTextWriter writer, List<ControlDataField> fields, bool header)
        {
            WebDataGrid grid = this.Grid;
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (ControlDataField field in fields)
            {
                GridField gridField = field as GridField;
                GridFieldCaption caption = gridField == null ? null : header ? gridField.Header : (GridFieldCaption)gridField.Footer;
                string css = header ? grid.HeaderCaptionCssClass : grid.FooterCaptionCssClass;
                if (caption != null && !string.IsNullOrEmpty(caption.CssClass))
                    css = (css + " " + caption.CssClass).Trim();
                if (!string.IsNullOrEmpty(css))
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
                writer.AddAttribute("key", field.Key);
                writer.RenderBeginTag(header ? HtmlTextWriterTag.Th : HtmlTextWriterTag.Td);
                if (caption != null && ((ITemplatedObject)caption).HasTemplate)
                    caption.TemplateContainer.RenderControl(writer);
                else if (caption != null)
                    writer.Write(HttpUtility.HtmlEncode(caption.Text));
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderRow(HtmlTextWriter writer, GridRecord row, int index, List<ControlDataField> fields)
        {
            WebDataGrid grid = this.Grid;
            string css = index % 2 == 1 && grid.AltItemCssClass.Length > 0 ? grid.AltItemCssClass : grid.ItemCssClass;
            css = ((css ?? string.Empty) + " " + row.CssClass).Trim();
            if (!string.IsNullOrEmpty(css))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            writer.AddAttribute("adr", index.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute("idpair", ObjectBase.Serializer.Serialize(row.IDPair));
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (ControlDataField field in fields)
            {
                GridRecordItem item = row.Items[field.Index];
                this.RenderCell(writer, item);
            }
            writer.RenderEndTag();

            // In a hierarchical grid an expanded row shows its child grids (row islands) in a row
            // of their own below it.
            ContainerGridRecord containerRow = row as ContainerGridRecord;
            if (containerRow != null && containerRow.Expanded && containerRow.HasRowIslands)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Math.Max(1, fields.Count).ToString(CultureInfo.InvariantCulture));
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                foreach (ContainerGrid island in containerRow.RowIslands)
                    island.RenderControl(writer);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }

        private void RenderCell(HtmlTextWriter writer, GridRecordItem item)
        {
            if (item == null)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.RenderEndTag();
                return;
            }
            string css = item.Column == null ? item.CssClass : (item.Column.CssClass + " " + item.CssClass).Trim();
            if (!string.IsNullOrEmpty(css))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            if (!string.IsNullOrEmpty(item.Tooltip))
                writer.AddAttribute(HtmlTextWriterAttribute.Title, item.Tooltip);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            ICheckBoxField checkBoxField = item.Column as ICheckBoxField;
            if (((ITemplatedObject)item).HasTemplate)
                ((ITemplatedObject)item).TemplateContainer.RenderControl(writer);
            else if (checkBoxField != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                if (checkBoxField.CalculateState(item.Value) == CheckBoxState.Checked)
                    writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            else
                writer.Write(item.Text);
            writer.RenderEndTag();
        }

        /// <summary>
        /// The pages of a paged grid; the current one is marked.
        /// </summary>
        private void RenderPager(HtmlTextWriter writer)
        {
            Paging paging = this.Grid.Behaviors.Paging;
            if (paging == null || !paging.Enabled || paging.PageSize <= 0)
                return;
            int pageCount = paging.PageCount;
            if (pageCount <= 1)
                return;
            if (paging.PagerCssClass.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, paging.PagerCssClass);
            this.AddXAttribute(writer, ClientAttributeMarker, "pager");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            int first = 0;
            int last = pageCount - 1;
            if (paging.QuickPages > 0)
            {
                first = Math.Max(0, paging.PageIndex - paging.QuickPages);
                last = Math.Min(pageCount - 1, paging.PageIndex + paging.QuickPages);
            }
            for (int i = first; i <= last; i++)
            {
                if (i > first)
                    writer.Write(' ');
                string number = (i + 1).ToString(CultureInfo.InvariantCulture);
                if (i == paging.PageIndex)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Strong);
                    writer.Write(number);
                    writer.RenderEndTag();
                }
                else
                {
                    writer.AddAttribute("page", i.ToString(CultureInfo.InvariantCulture));
                    if (paging.PageLinkCssClass.Length > 0)
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, paging.PageLinkCssClass);
                    writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    writer.Write(number);
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }
    }

    /// <summary>
    /// The renderer used with EnableClientRendering; rows are written on the server as well, and
    /// a cell template is given for each field.
    /// </summary>
    public class GridClientRenderer : GridRenderer
    {
        private readonly WebDataGrid _grid;

        public GridClientRenderer(WebDataGrid grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// The HTML of a cell of the field, with the value as the ${key} placeholder.
        /// </summary>
        public string GenerateCellTemplate(ControlDataField field, string cssClass, object dimension)
        {
            StringBuilder template = new StringBuilder("<td");
            if (!string.IsNullOrEmpty(cssClass))
                template.Append(" class=\"").Append(HttpUtility.HtmlAttributeEncode(cssClass)).Append('"');
            template.Append(">${").Append(field.Key).Append("}</td>");
            return template.ToString();
        }
    }

    #endregion
}
