/*
 * Holds the dropdown's client script file name and two folder names for it, the second marked for
 * release builds.
 */
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// A helper class listing all required assemblyres
    /// </summary>
    internal class DropDownAssemblyRef
    {
        internal const string DropDownScript = "igWebDropDown.js";
        internal const string DropDownFolder = "Infragistics.Web.UI.ListControls.WebDropDown.js";
        /// <summary>
        /// Same folder name with a release suffix.
        /// </summary>
        internal const string DropDownFolder_release = "Infragistics.Web.UI.ListControls.WebDropDown.js_obf";
    }
}
