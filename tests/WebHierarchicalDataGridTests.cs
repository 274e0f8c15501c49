// WebHierarchicalDataGrid (stand-in in stubs/Infragistics.Web over 063's ContainerGrid): bound to
// a DataSet, it shows the rows of the root table in its grid view, processed in-process as ASP.NET
// does (AspNetHost).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.GridControls;
using Xunit;

namespace LWWeb.Tests
{
    public class WebHierarchicalDataGridTests
    {
        [Fact]
        public void GridBoundToDataSetShowsTheRootRowsAndTheChildRowsOfAnExpandedRow()
        {
            // RenderDataSet runs inside the ASP.NET domain and returns the grid view's row count
            // as its first element, followed by every rendered cell text.
            string[] result = (string[])AspNetHost.Run(typeof(HierarchicalGridScenarios), "RenderDataSet");
            // result: rows of the grid view, then the rendered cells
            Assert.Equal("3", result[0]);
            // Contains searches the whole array, so the expected cells may appear anywhere after
            // the row count.
            Assert.Contains("Sample0", result);
            Assert.Contains("Sample2", result);
            // Row 0 is expanded: its child rows (the related Results rows) show below it.
            Assert.Contains("Result0a", result);
            Assert.Contains("Result0b", result);
        }
    }

    internal static class HierarchicalGridScenarios
    {
        public static string[] RenderDataSet()
        {
            DataSet data = new DataSet();
            DataTable samples = data.Tables.Add("Samples");
            samples.Columns.Add("Sample No", typeof(int));
            samples.Columns.Add("Name", typeof(string));
            for (int i = 0; i < 3; i++)
                samples.Rows.Add(i, "Sample" + i);
            // The key on "Sample No" lets each Samples row be identified by that column, matching
            // the grid's DataKeyFields.
            samples.PrimaryKey = new DataColumn[] { samples.Columns["Sample No"] };
            DataTable results = data.Tables.Add("Results");
            results.Columns.Add("Sample No", typeof(int));
            results.Columns.Add("Result", typeof(string));
            // Only sample 0 gets Results rows; samples 1 and 2 have no children.
            results.Rows.Add(0, "Result0a");
            results.Rows.Add(0, "Result0b");
            // The relation links Samples to Results by "Sample No", parent to child, so each
            // sample row's children are the Results rows carrying the same number.
            data.Relations.Add("SampleResults", samples.Columns["Sample No"], results.Columns["Sample No"]);
            HierarchicalGridPage page = new HierarchicalGridPage(data);
            string html = AspNetHost.ProcessPage(page, null);
            List<string> result = new List<string>();
            // The count is read after ProcessPage has run the whole page life cycle, so it
            // reflects the rows bound in OnLoad; three are expected.
            result.Add(page.Grid.GridView.Rows.Count.ToString());
            // The pattern runs over the whole response rather than one tbody, so the expanded
            // row's child cells are collected along with the root rows.
            foreach (Match cell in Regex.Matches(html, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline))
                result.Add(cell.Groups[1].Value);
            return result.ToArray();
        }
    }

    internal class HierarchicalGridPage : Page
    {
        private readonly DataSet _data;

        public HierarchicalGridPage(DataSet data)
        {
            _data = data;
        }

        public WebHierarchicalDataGrid Grid { get; private set; }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            HtmlForm form = new HtmlForm();
            form.ID = "form1";
            this.Controls.Add(form);
            ScriptManager scriptManager = new ScriptManager();
            scriptManager.ID = "sm";
            form.Controls.Add(scriptManager);
            this.Grid = new WebHierarchicalDataGrid();
            this.Grid.ID = "grid";
            form.Controls.Add(this.Grid);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Grid.DataKeyFields = "Sample No";
            this.Grid.DataSource = _data;
            // Unlike GridPage, this page binds on every request with no IsPostBack check.
            this.Grid.DataBind();
            // Rows[0] exists only after DataBind has filled the grid view, so the expansion has to
            // follow the bind.
            this.Grid.GridView.Rows[0].Expanded = true;
        }
    }
}
