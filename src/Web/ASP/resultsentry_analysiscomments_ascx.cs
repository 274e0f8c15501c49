namespace ASP
{
    /// <summary>
    /// The control class ASP.NET builds for ~/ResultsEntry/AnalysisComments.ascx, which MultiComponent
    /// and DetailResultEntry create. ResultsEntry_AnalysisComments builds its control tree itself.
    /// </summary>
    public class resultsentry_analysiscomments_ascx : global::ResultsEntry_AnalysisComments
    {
        public resultsentry_analysiscomments_ascx()
        {
            AppRelativeVirtualPath = "~/ResultsEntry/AnalysisComments.ascx";
        }
    }
}
