/// <summary>
/// Reference to the Infragistics assembly
/// </summary>
internal class AssemblyRef
{
	/// <summary>
	/// Every design-time type reference below uses this one string, so the referenced design
	/// assemblies must carry exactly this version and public key token to load.
	/// </summary>
	private const string AssemblyVersionString = "Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	/// <summary>
	/// Name of the designer for the panel
	/// </summary>
	public const string PanelDesigner = "Infragistics.WebUI.Misc.Design.PanelDesigner" + ", " + AssemblyRef.DesignerAssembly;

	/// <summary>
	/// Name of the designer for the WebCallBackPanel
	/// </summary>
	public const string WebCallBackPanelDesigner = "Infragistics.WebUI.Misc.Design.WebCallBackPanelDesigner" + ", " + AssemblyRef.DesignerAssembly;

	/// <summary>
	/// Name of the assembly containing this lib
	/// </summary>
	public const string DesignerAssembly = "Infragistics4.WebUI.Misc.v16.1.Design" + ", " + AssemblyVersionString;

	

	/// <summary>
	/// Name of the assembly which contains controls with design-time capabilities
	/// </summary>
	public const string Design = "Infragistics4.WebUI.Design.v16.1" + ", " + AssemblyVersionString;

	/// <summary>
	/// The resource name of the necessary strings.
	/// </summary>
	public const string BaseResourceName = "Infragistics.WebUI.Misc.Strings";

	/// <summary>
	/// Embedded resource names are the default namespace plus folder path joined by dots, so the
	/// trailing dot is needed before the file name.
	/// </summary>
	private const string WebPageResImageDirectory = @"Infragistics.WebUI.Misc.WebPage.img.";
	/// <summary>
	/// The embedded resource name of the image used by the WebPageStyler control
	/// </summary>
	internal const string WebPageResImage = WebPageResImageDirectory + "appStylingPage.jpg";
}
