/// <summary>
/// Holds assembly-qualified name strings built by appending one shared version, culture and key
/// suffix, so attributes elsewhere can name design-time editor types and the string resource base
/// by text.
/// </summary>
internal class AssemblyRef
{
    private const string AssemblyVersionString = "Version=16.1.20161.1000" +
		", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    public const string Design                = "Infragistics4.WebUI.Design.v16.1, " + AssemblyVersionString;
	public const string DesignDLL             = "Infragistics4.WebUI.WebDataInput.v16.1.Design, " + AssemblyVersionString;
	public const string ImageButtonDesigner   = "Infragistics.WebUI.WebDataInput.Design.WebImageButtonDesigner, " + DesignDLL;
    public const string BaseResourceName      = "Infragistics.WebUI.WebDataInput.Strings";
}
