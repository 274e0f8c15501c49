namespace ASP
{
    /// <summary>
    /// The control class ASP.NET builds for ~/UserControls/VerticalHeader.ascx, which the master page
    /// creates. UserControls_VerticalHeader builds and renders everything itself; this class adds
    /// only its own assembly, whose Win32 resource holds the markup its WriteUTF8ResourceString
    /// calls read (VerticalHeader.ascx.resource.txt).
    /// </summary>
    public class usercontrols_verticalheader_ascx : global::UserControls_VerticalHeader
    {
    }
}
