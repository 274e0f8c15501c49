using System.ComponentModel;
using System.Web.UI.Design;


namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Enumerates all Ultimate UI product types.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ProductType
    {
        /// <summary>
        /// Controls for WinForms.
        /// </summary>
        WinFormsComponent,

        /// <summary>
        /// Controls for ASP.NET.
        /// </summary>
        WebFormsComponent
    }

    /// <summary>
    /// Interface defines features of components that 
    /// implement Ultimate UI license scheme.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IUltraLicensedComponent
    {
        /// <summary>
        /// Gets the Ultimate UI license.
        /// </summary>
        UltraLicense License { get; }
    }
}
