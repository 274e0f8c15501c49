/// <summary>
/// This class is for SampleView for Explorer
/// </summary>
public partial class LWExpMain : System.Web.UI.Page
{
    #region Members
    /// <summary>
    /// Static, so every request and user shares one value; the page script renders it.
    /// </summary>
    public static string strWebReportPath;
    #endregion
}
