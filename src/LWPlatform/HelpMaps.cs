namespace LWPlatform
{
    /// <summary>
    /// Help topics of the web pages. The master page shows the link in its menu and replaces the
    /// link text with the localised "Help".
    /// </summary>
    public class HelpMaps
    {
        /// <summary>
        /// One topic per page; the name is the topic's file name under Help/.
        /// </summary>
        public enum HelpMapIds
        {
            CHG_PWD,
            CONFIGURATION,
            Explorer_LWExpOption_Options_Help,
            help_emailconnector_serverconfig_aspx,
            LOGINTEMPLATE,
            MultiSampleLogin,
            Reports,
            RESULTTEMPLATESETUP,
            ResultEntry,
            RS_ResultsEntryScreen,
            SAMPLE_LOGIN_HELPID,
            WEBEXP_PRODEXP_SAMPRESULTS,
            WEBEXPLORER
        }

        /// <summary>
        /// Menu link that opens the topic in a new window.
        /// </summary>
        public static string GetHtmlHelpLink(HelpMapIds helpMapId)
        {
            return "<a href='../Help/" + helpMapId + ".htm' target='_blank'><SPAN class='LMMenuItemReg'>Contents and Index</SPAN></a>";
        }
    }
}
