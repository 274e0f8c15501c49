// WebDataGrid (part 063 with the stubs/Infragistics.Web core): a grid bound to a DataTable renders
// its rows, and what a postback carries in the grid's client state field (paging, an edited cell,
// a selected row) reaches the grid. The pages run in-process as ASP.NET runs them (AspNetHost).
//
// The client state field (<grid ClientID>_clientState) holds the grid's state as JSON: the grid's
// properties, then one entry per enabled behavior, in order. A change the browser made goes into
// the last element of the behavior's entry, {"<property slot>": value}: Paging slot 1 is the page
// index; Selection slot 6 the selected rows, each {"key":[data key values],"index":row index};
// EditingCore slot 1 the edited cells, each [row, column key, new value].
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.GridControls;
using Xunit;

namespace LWWeb.Tests
{
    public class WebDataGridTests
    {
        [Fact]
        public void BoundGridRendersItsRows()
        {
            string[] cells = (string[])AspNetHost.Run(typeof(GridScenarios), "RenderCells", false);
            Assert.Equal(25 * 2, cells.Length);
            Assert.Equal(new[] { "0", "Name0", "1", "Name1" }, new[] { cells[0], cells[1], cells[2], cells[3] });
            Assert.Equal("Name24", cells[49]);
        }

        [Fact]
        public void PagingToPageTwoShowsTheNextRows()
        {
            string[] cells = (string[])AspNetHost.Run(typeof(GridScenarios), "RenderCells", true);
            Assert.Equal(10 * 2, cells.Length);
            Assert.Equal("Name0", cells[1]);

            string[] result = (string[])AspNetHost.Run(typeof(GridScenarios), "PostPageChange", 1);
            // result: page index, event fired with, then the rendered cells
            Assert.Equal("1", result[0]);
            Assert.Equal("1", result[1]);
            Assert.Equal(new[] { "10", "Name10" }, new[] { result[2], result[3] });
            Assert.Equal("Name19", result[result.Length - 1]);
            Assert.DoesNotContain("Name0", result);
        }

        [Fact]
        public void EditedCellValueReachesTheRowItem()
        {
            string[] result = (string[])AspNetHost.Run(typeof(GridScenarios), "PostCellEdit", 2, "Name", "Edited");
            // result: Rows[2].Items[1].Value, the bound table's value, RowUpdating seen, rendered cell
            Assert.Equal("Edited", result[0]);
            Assert.Equal("Edited", result[1]);
            Assert.Equal("True", result[2]);
            Assert.Equal("Edited", result[3]);
        }

        [Fact]
        public void SelectedRowReachesTheSelectionBehavior()
        {
            string[] result = (string[])AspNetHost.Run(typeof(GridScenarios), "PostRowSelection", 3);
            // result: selected row count, the selected row's Name, rows in RowSelectionChanged
            Assert.Equal("1", result[0]);
            Assert.Equal("Name3", result[1]);
            Assert.Equal("1", result[2]);
        }
        [Fact]
        public void GridDeclaredInMarkupRendersItsColumnsAndRows()
        {
            string html = (string)AspNetHost.Run(typeof(GridScenarios), "RenderMarkupPage");
            // The page's markup (columns, behaviors, templates) is parsed and compiled by ASP.NET.
            Assert.Contains("<th key=\"Name\">Name</th>", html);
            Assert.Contains("<td>Name0</td>", html);
            Assert.Contains("<td>Name1</td>", html);
            Assert.DoesNotContain("<td>Name2</td>", html);
            Assert.Contains("<span class=\"info\">i</span>", html);
            Assert.Contains("class=\"pager\"", html);
        }
    }

    /// <summary>Scenarios run inside the ASP.NET domain (see AspNetHost).</summary>
    internal static class GridScenarios
    {
        private static DataTable CreateTable()
        {
            DataTable table = new DataTable("Items");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            for (int i = 0; i < 25; i++)
                table.Rows.Add(i, "Name" + i);
            return table;
        }

        /// <summary>The cells of the grid's body, in order.</summary>
        private static string[] Cells(string html)
        {
            Match body = Regex.Match(html, "<div id=\"grid\".*?<tbody>(.*?)</tbody>", RegexOptions.Singleline);
            List<string> cells = new List<string>();
            foreach (Match cell in Regex.Matches(body.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline))
                cells.Add(cell.Groups[1].Value);
            return cells.ToArray();
        }

        private const string MarkupPage = @"<%@ Page Language=""C#"" %>
<%@ Register Assembly=""Infragistics.Web"" Namespace=""Infragistics.Web.UI.GridControls"" TagPrefix=""ig"" %>
<script runat=""server"">
    protected void Page_Load(object sender, EventArgs e)
    {
        System.Data.DataTable table = new System.Data.DataTable();
        table.Columns.Add(""Id"", typeof(int));
        table.Columns.Add(""Name"", typeof(string));
        for (int i = 0; i < 3; i++)
            table.Rows.Add(i, ""Name"" + i);
        grid.DataSource = table;
        grid.DataBind();
    }
</script>
<html><body><form id=""form1"" runat=""server""><asp:ScriptManager ID=""sm"" runat=""server"" />
<ig:WebDataGrid ID=""grid"" runat=""server"" DataKeyFields=""Id"" AutoGenerateColumns=""False"" ItemCssClass=""row"" EnableDataViewState=""True"">
    <Columns>
        <ig:UnboundCheckBoxField Key=""Select"" HeaderChecked=""False"" HeaderCheckBoxMode=""Off"" />
        <ig:BoundDataField DataFieldName=""Name"" Key=""Name""><Header Text=""Name"" /></ig:BoundDataField>
        <ig:TemplateDataField Key=""Info""><ItemTemplate><span class=""info"">i</span></ItemTemplate></ig:TemplateDataField>
    </Columns>
    <Behaviors>
        <ig:Activation Enabled=""true"" />
        <ig:Selection CellClickAction=""Row"" RowSelectType=""Single"" />
        <ig:Paging PageSize=""2"" PagerCssClass=""pager"" />
        <ig:EditingCore>
            <Behaviors>
                <ig:CellEditing>
                    <ColumnSettings><ig:EditingColumnSetting ColumnKey=""Name"" ReadOnly=""true"" /></ColumnSettings>
                </ig:CellEditing>
            </Behaviors>
        </ig:EditingCore>
        <ig:Sorting />
    </Behaviors>
</ig:WebDataGrid>
</form></body></html>
";

        public static string RenderMarkupPage()
        {
            return AspNetHost.ProcessFile("GridMarkup.aspx", MarkupPage);
        }

        public static string[] RenderCells(bool paging)
        {
            GridPage page = new GridPage(CreateTable(), paging);
            return Cells(AspNetHost.ProcessPage(page, null));
        }

        /// <summary>
        /// Renders the grid, then posts its client state back with the change put into the entry of
        /// the behavior at behaviorIndex; returns the page that processed the postback and its
        /// response.
        /// </summary>
        private static GridPage PostBack(DataTable table, bool paging, int behaviorIndex, string slot, object value, out string html)
        {
            string first = AspNetHost.ProcessPage(new GridPage(table, paging), null);
            string fieldName = "grid_clientState";
            JavaScriptSerializer json = new JavaScriptSerializer();
            object[] state = (object[])json.DeserializeObject(AspNetHost.HiddenField(first, fieldName));
            object[] behaviors = (object[])state[1];
            object[] behavior = (object[])behaviors[behaviorIndex];
            Dictionary<string, object> changes = new Dictionary<string, object>();
            changes[slot] = value;
            behavior[4] = changes;

            GridPage page = new GridPage(table, paging);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields[fieldName] = json.Serialize(state);
            html = AspNetHost.ProcessPage(page, AspNetHost.PostBody(first, fields));
            return page;
        }

        public static string[] PostPageChange(int pageIndex)
        {
            string html;
            GridPage page = PostBack(CreateTable(), true, GridPage.PagingIndex, "1", pageIndex, out html);
            List<string> result = new List<string>();
            result.Add(page.Grid.Behaviors.Paging.PageIndex.ToString());
            result.Add(page.PageChangedTo.ToString());
            result.AddRange(Cells(html));
            return result.ToArray();
        }

        public static string[] PostCellEdit(int rowIndex, string columnKey, string value)
        {
            DataTable table = CreateTable();
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["key"] = new object[] { rowIndex };
            row["index"] = rowIndex;
            object[] edits = new object[] { new object[] { row, columnKey, value } };
            string html;
            GridPage page = PostBack(table, false, GridPage.EditingIndex, "1", edits, out html);
            string[] cells = Cells(html);
            return new string[]
            {
                Convert.ToString(page.Grid.Rows[rowIndex].Items[1].Value),
                Convert.ToString(table.Rows[rowIndex]["Name"]),
                page.RowUpdatingSeen.ToString(),
                cells[rowIndex * 2 + 1]
            };
        }

        public static string[] PostRowSelection(int rowIndex)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["key"] = new object[] { rowIndex };
            row["index"] = rowIndex;
            string html;
            GridPage page = PostBack(CreateTable(), false, GridPage.SelectionIndex, "6", new object[] { row }, out html);
            SelectedRowCollection selected = page.Grid.Behaviors.Selection.SelectedRows;
            return new string[]
            {
                selected.Count.ToString(),
                selected.Count > 0 ? Convert.ToString(selected[0].Items[1].Value) : null,
                page.SelectionEventRows.ToString()
            };
        }
    }

    /// <summary>
    /// A page with a form, a ScriptManager and a WebDataGrid "grid" with paging (when asked),
    /// selection and editing. As most of the site's pages do, Page_Load gives the grid its data
    /// source on every request and binds it on the first.
    /// </summary>
    internal class GridPage : Page
    {
        // Entries of the behaviors in the client state: Paging (when on) comes first.
        public const int PagingIndex = 0;
        public const int SelectionIndex = 0;
        public const int EditingIndex = 1;

        private readonly DataTable _table;
        private readonly bool _paging;

        public GridPage(DataTable table, bool paging)
        {
            _table = table;
            _paging = paging;
        }

        public WebDataGrid Grid { get; private set; }
        public int PageChangedTo { get; private set; } = -1;
        public bool RowUpdatingSeen { get; private set; }
        public int SelectionEventRows { get; private set; } = -1;

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            HtmlForm form = new HtmlForm();
            form.ID = "form1";
            this.Controls.Add(form);
            ScriptManager scriptManager = new ScriptManager();
            scriptManager.ID = "sm";
            form.Controls.Add(scriptManager);

            this.Grid = new WebDataGrid();
            this.Grid.ID = "grid";
            this.Grid.DataKeyFields = "Id";
            if (_paging)
                this.Grid.Behaviors.CreateBehavior<Paging>().PageSize = 10;
            Selection selection = this.Grid.Behaviors.CreateBehavior<Selection>();
            selection.RowSelectType = SelectType.Single;
            this.Grid.Behaviors.CreateBehavior<EditingCore>();
            this.Grid.PageIndexChanged += delegate(object sender, PagingEventArgs e) { this.PageChangedTo = e.NewPageIndex; };
            this.Grid.RowUpdating += delegate(object sender, RowUpdatingEventArgs e) { this.RowUpdatingSeen = true; };
            this.Grid.RowSelectionChanged += delegate(object sender, SelectedRowEventArgs e) { this.SelectionEventRows = e.CurrentSelectedRows.Count; };
            form.Controls.Add(this.Grid);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Grid.DataSource = _table;
            if (!this.IsPostBack)
                this.Grid.DataBind();
        }
    }
}
