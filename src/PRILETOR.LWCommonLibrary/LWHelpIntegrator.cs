using System;
using System.Diagnostics;
using System.IO;

namespace PRILETOR.LWCommonLibrary
{
    /// <summary>
    /// Help topics of the desktop windows; the name is the topic's file name under Help/.
    /// </summary>
    public enum LWHelpMapEnumerator
    {
        LW_REPLICATEMGMT_FORM
    }

    /// <summary>
    /// Opens a help topic, Help/&lt;topic&gt;.htm beside the program, with the program the system
    /// opens such files with.
    /// </summary>
    public static class LWHelpIntegrator
    {
        public static void ShowHelp(LWHelpMapEnumerator helpMapId)
        {
            Process.Start(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help"), helpMapId + ".htm"));
        }
    }
}
