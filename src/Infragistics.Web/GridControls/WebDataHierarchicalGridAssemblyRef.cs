namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Identifies the location to access WebHierarchicalData resources
    /// </summary>
    internal class WebDataHierarchicalGridAssemblyRef
    {
        /// <summary>
        /// WebHierarchicalDataGrid script file name
        /// </summary>
        internal const string WebHierarchicalDataGridScript = "igWebHierarchicalDataGrid.js";

        /// <summary>
        /// Resource location for WebHierarchicalDataGrid script file
        /// </summary>
        internal const string WebHierarchicalDataGridFolder = "Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid.js";


        /// <summary>
        /// Resource location for WebHierarchicalDataGrid release script file
        /// </summary>
        internal const string WebHierarchicalDataGridFolder_release = "Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid.js_obf";
    }
}
