/// <summary>
/// The report viewer page's control field that the code uses, filled from the markup's control of that ID.
/// </summary>
public partial class SampleLogin_Reports_RptViewer
{
    protected global::CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
}
