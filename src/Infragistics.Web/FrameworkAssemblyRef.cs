/*
 * Holds compile-time names that the rest of the code shares: the embedded string-resource base
 * names, the folders and file names of the core and shared client scripts, one assembly-qualified
 * editor type name, and a request-dependent debug flag. SR splits BaseResourceName on ';' and
 * builds one ResourceManager per non-empty entry, in the listed order. ScriptManagerHelper does
 * not read the script constants. It writes the same folder-plus-file names as its own literals, so
 * changing a constant here leaves that list unchanged.
 */
using System;
using System.Web;


namespace Infragistics.Web.UI
{
    /// <summary>
    /// Only constants and one static property, so nothing here needs an instance.
    /// </summary>
    internal class FrameworkAssemblyRef
    {
        // the following constant lists the namespace qualified base names of the
        // resources embedded into this assembly, separated by semicolons.
        public const string BaseResourceName = "Infragistics.Web.UI.Resources.DialogWindowStrings;Infragistics.Web.UI.Resources.ImageViewerStrings;Infragistics.Web.UI.Resources.SplitterStrings;Infragistics.Web.UI.Resources.DataTreeStrings;Infragistics.Web.UI.Resources.DataMenuStrings;Infragistics.Web.UI.Resources.DropDownStrings;Infragistics.Web.UI.Resources.WebDataGridStrings;Infragistics.Web.UI.Resources.SliderStrings;Infragistics.Web.UI.Resources.ProgressBarStrings;Infragistics.Web.UI.Resources.TextEditorStrings;Infragistics.Web.UI.Resources.MonthCalendarStrings;Infragistics.Web.UI.Resources.HierarchicalDataSourceStrings;Infragistics.Web.UI.Resources.HierarchicalDataBoundControlMainString;Infragistics.Web.UI.Resources.NavItem;Infragistics.Web.UI.Resources.FxStrings;Infragistics.Web.UI.Resources.FxStrings_runtime;Infragistics.Web.UI.Resources.TextEditorStrings_runtime;Infragistics.Web.UI.Resources.MonthCalendarStrings_runtime;Infragistics.Web.UI.Resources.WebDataGridStrings_runtime;Infragistics.Web.UI.Resources.WebHierarchicalDataGridsStrings_runtime;Infragistics.Web.UI.Resources.ExplorerBarStrings;Infragistics.Web.UI.Resources.ExporterStrings;Infragistics.Web.UI.Resources.TabStrings;Infragistics.Web.UI.Resources.WebHierarchicalDataGridsStrings;Infragistics.Web.UI.Resources.RatingStrings;Infragistics.Web.UI.Resources.RatingStrings_runtime;Infragistics.Web.UI.Resources.WebCaptchaStrings;";
        
        // Constant representing the folder of the core script files
        internal const string CoreScriptFolder = "Infragistics.Web.UI.Scripts";
        internal const string CoreScriptFolder_release = "Infragistics.Web.UI.Scripts_obf";
        /// <summary>
        /// The numeric prefixes are not the registration order. ScriptManagerHelper adds 0, 2, 3,
        /// 4, 5, 7, 8 and 9, then the shared scripts, and only then 1 and 6.
        /// </summary>
        internal const string ControlMain = "0_igControlMain.js";
        internal const string Collections = "2_igCollections.js";
        internal const string UIBehaviors = "3_igUIBehaviors.js";
        internal const string Enums = "4_igEnums.js";
        internal const string Objects = "5_igObjects.js";
        internal const string ClientStateManager = "7_igClientStateManager.js";
        internal const string Callback = "8_igCallback.js";
        internal const string PropertyManagers = "9_igPropertyManagers.js";
        /// <summary>
        /// The two client-binding files, 1_ and 6_, come last in ScriptManagerHelper's core list,
        /// after the shared scripts.
        /// </summary>
        internal const string ControlMainClientBinding = "1_igControlMainClientBinding.js";
        internal const string ObjectsClientBinding = "6_igObjectsClientBinding.js";
        internal const string Core = "igCore.js";

        // Constant representing the folder of the shared script files
        internal const string SharedScriptFolder = "Infragistics.Web.UI.SharedScripts";
        internal const string SharedScriptFolder_release = "Infragistics.Web.UI.SharedScripts_obf";
        /// <summary>
        /// A full manifest name is the folder and the file joined by a dot, for example
        /// SharedScriptFolder + "." + LayoutPane.
        /// </summary>
        internal const string LayoutPane = "igLayoutPane.js";
        internal const string Animation = "igAnimation.js";
        internal const string ResizeBehavior = "igResizeBehavior.js";
        internal const string DragDrop = "igDragDrop.js";
        internal const string DropDown = "igDropDown.js";
		public const string naKeyString = "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR4x";
        /// <summary>
        /// The three literals are joined at compile time into one assembly-qualified type name: the
        /// type, then the assembly display name with its culture and token. This is the form that
        /// Type.GetType and editor attributes take as a string.
        /// </summary>
        public const string ClientSideEventEditor = "Infragistics.Web.UI.Design.ClientSideEventEditor, " +
                                                     "Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, " +
                                                     "PublicKeyToken=7dd5c3163f2cd0cb";

        /// <summary>
        /// Reads the live request context on each get, so the value can differ between requests and
        /// threads.
        /// </summary>
        public static bool IsDebug
        {
            get
            {
                // With no current HttpContext, such as at design time or on a background thread,
                // this is false. Otherwise it follows HttpContext.IsDebuggingEnabled, which
                // mirrors the debug setting of the application's compilation configuration.
                return HttpContext.Current == null ? false : HttpContext.Current.IsDebuggingEnabled;
            }
        }   
    }
}
