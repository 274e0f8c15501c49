namespace Infragistics.Web.UI.DesignerFx
{
    /// <summary>
    /// Represents a delegate for implementation a different folder validation.
    /// </summary>
    /// <param name="destPath">The path that is generated based on the folder specified.</param>
    /// <returns>A value indicating whether the folder exists or not.</returns>
    public delegate bool ConfirmMethod(string destPath);
}
