// Stand-in for the outside Crystal Reports web viewer (part of a report renderer no registry serves),
// written from the pages that use it (033, 044). It shows the report it is given as plain HTML tables
// (see ReportDocument), with a Refresh button that posts the page back and, when HasExportButton is set, an
// Export link that saves the same HTML. The other display settings are kept and not used.
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Web
{
    public enum PrintMode
    {
        ActiveX
    }

    public class CrystalReportViewer : WebControl
    {
        private Style groupTreeStyle = new Style();

        public CrystalReportViewer() : base(HtmlTextWriterTag.Div)
        {
        }

        public object ReportSource { get; set; }

        public string SelectionFormula { get; set; }

        public bool AutoDataBind { get; set; }

        public PrintMode PrintMode { get; set; }

        public Style GroupTreeStyle
        {
            get { return groupTreeStyle; }
        }

        public bool HasCrystalLogo { get; set; }

        public bool DisplayPage { get; set; }

        public bool BestFitPage { get; set; }

        public bool HasRefreshButton { get; set; }

        public bool HasExportButton { get; set; }

        public bool HasZoomFactorList { get; set; }

        public bool SeparatePages { get; set; }

        /// <summary>The report shows the data set it was given, or runs its own query each time it is shown: there is nothing to fetch here.</summary>
        public void RefreshReport()
        {
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            ReportDocument report = ReportSource as ReportDocument;
            if (report == null)
            {
                return;
            }
            string html = report.ToHtml();
            if (HasRefreshButton)
            {
                writer.Write("<input type=\"submit\" name=\"" + UniqueID + "$Refresh\" value=\"Refresh\" />");
            }
            if (HasExportButton)
            {
                string file = "<html><body>" + html + "</body></html>";
                writer.Write("<a download=\"" + System.Web.HttpUtility.HtmlAttributeEncode(report.Name) + ".html\" href=\"data:text/html;base64," +
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(file)) + "\">Export</a>");
            }
            writer.Write(html);
        }
    }
}
