/*
 * Holds internal string constants naming the dialog window's type, its client script file and two
 * script folder names.
 */
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Security.Permissions;

using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.LayoutControls;

namespace Infragistics.Web.UI.LayoutControls
{
    internal class DialogWindowAssemblyRef
    {
        internal const string DialogWindowTypeName = "Infragistics.Web.UI.WebDialogWindow";
        internal const string DialogWindowBehavior = "igDialogWindow.js";
        /// <summary>
        /// These two folder names are identical except for the suffix on the value of the second,
        /// DialogWindowFolder_release.
        /// </summary>
        internal const string DialogWindowFolder = "Infragistics.Web.UI.LayoutControls.WebDialogWindow.js";
        internal const string DialogWindowFolder_release = "Infragistics.Web.UI.LayoutControls.WebDialogWindow.js_obf";
    }
}
