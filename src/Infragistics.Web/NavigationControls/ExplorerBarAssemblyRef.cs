namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// A class representing the external assemblies that must be referenced on the client side.
	/// </summary>
	public class ExplorerBarAssemblyRef
	{
		/// <summary>
		/// Contains the name of the ExplorerBar ScriptReference.
		/// </summary>
		internal const string ExplorerBar = "igExplorerBar.js";
		/// <summary>
		/// Contains the name of the embedded script to be loaded.
		/// </summary>
		internal const string ExplorerBarFolder = "Infragistics.Web.UI.NavigationControls.WebExplorerBar.js";
		/// <summary>
		/// Contains the name of the embedded script to be loaded.
		/// </summary>
		internal const string ExplorerBarFolder_release = "Infragistics.Web.UI.NavigationControls.WebExplorerBar.js_obf";
	}
}
