using System.Web.UI;

using Infragistics.Web.UI.Framework;
namespace Infragistics.Web.UI.DataSourceControls
{
    #region WebDataSourceRenderer
    /// <summary>
    /// Manages the rendering of the <see cref="WebHierarchicalDataSource"/> component.
    /// </summary>
    internal class WebHierarchicalDataSourceRenderer : RendererBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="WebHierarchicalDataSourceRenderer"/> class.
        /// </summary>
        public WebHierarchicalDataSourceRenderer()
            : base()
        {
        }
        #endregion //Constructor
    }
    #endregion //WebDataSourceRenderer
}
