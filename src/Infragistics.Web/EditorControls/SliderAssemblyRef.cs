/*
 * Declares string constants for the slider's client script: a type name, a script file name and
 * two folder names, the second derived from the first.
 */
using Infragistics.Web.UI.Framework;
using System.Web.UI;

namespace Infragistics.Web.UI.EditorControls
{
	internal class SliderAssemblyRef
    {
        #region Script Registration

        internal const string SliderTypeName = "Infragistics.Web.UI.WebSlider";
        //Script File names
        internal const string SliderBehavior = "igSlider.js"; // Part of Resource Name

        internal const string SliderFolder = "Infragistics.Web.UI.EditorControls.WebSlider.js";
        /// <summary>
        /// Built by appending a suffix to SliderFolder, so any change to SliderFolder also changes
        /// this value.
        /// </summary>
        internal const string SliderFolder_release = SliderFolder + "_obf";

        #endregion //Script Registration
    }
}
