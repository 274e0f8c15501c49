namespace ASP
{
    /// <summary>
    /// The control class ASP.NET builds for ~/ResultsEntry/SampleComments.ascx, which MultiComponent
    /// and SampleInfo create. ResultsEntry_SampleComments builds its control tree itself.
    /// </summary>
    public class resultsentry_samplecomments_ascx : global::ResultsEntry_SampleComments
    {
        public resultsentry_samplecomments_ascx()
        {
            AppRelativeVirtualPath = "~/ResultsEntry/SampleComments.ascx";
        }
    }
}
